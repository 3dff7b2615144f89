/*
 * Holds one tab of a property page as an ordered list of groups and keeps each group's Parent
 * pointing at the tab it sits in. The list's Added and Removed events drive that link, so groups
 * must be put in or taken out through Groups rather than by setting Parent.
 * GetIParameterPresentationBaseItem wraps the tab in an adapter that counts its enabled and
 * visible groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Collections;
using DaliControl.Core.Expressions;
using DaliControl.Core.ParameterConditions;
using DaliControl.Core.Project;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Common;

namespace DaliControl.Core.Attributes.PP
{
    public class PPTabPage : PPBase
    {
        /// <summary>
        /// The constructor wires its handlers to this instance once, so it must stay the same list
        /// for the Parent upkeep to keep working.
        /// </summary>
        private ListWithEvents<PPGroup> _groups = new ListWithEvents<PPGroup>();

        public PPTabPage()
        {
            _groups.Added += new EventHandler<ListWithEventsAddedEventArg<PPGroup>>(groups_Added);
            _groups.Removed += new EventHandler<ListWithEventsEventArg<PPGroup>>(groups_Removed);
        }

        void groups_Added(object sender, ListWithEventsAddedEventArg<PPGroup> e)
        {
            e.Value.Parent = this;
        }

        void groups_Removed(object sender, ListWithEventsEventArg<PPGroup> e)
        {
            e.Value.Parent = null;
        }

        /// <summary>
        /// Each call builds a new adapter over this tab, and the adapter takes its counts live from
        /// Groups at every call instead of caching them.
        /// </summary>
        public IParameterPresentationBaseItem GetIParameterPresentationBaseItem()
        {
            return new ParameterPresentationBaseItemImpl(this);
        }

        private class ParameterPresentationBaseItemImpl : IParameterPresentationBaseItem
        {
            private PPTabPage _ppTabPage;

            public ParameterPresentationBaseItemImpl(PPTabPage ppTabPage)
            {
                _ppTabPage = ppTabPage;
            }

            public int GetNumEnabledChildren()
            {
                return _ppTabPage.Groups.Count(group => group.Enabled);
            }

            public int GetNumVisibleChildren()
            {
                return _ppTabPage.Groups.Count(group => group.Visible);
            }
        }

        public IList<PPGroup> Groups
        {
            get { return _groups; }
        }

        /// <summary>
        /// Auswahlbedingung: Wenn die dort ausgewählte Bedingung positiv true zurückliefert,
        /// dann ist die TabPage sichtbar
        /// </summary>
        public IParameterDefCondition Condition { get; set; }

        public string Text { get; set; }

    }

}
