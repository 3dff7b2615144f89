/*
 * A group node that holds PPItems. It keeps each item's Parent pointing at the group as items are
 * added or removed, and gives condition code a view counting its enabled and visible items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.ParameterConditions;
using DaliControl.Core.Collections;

namespace DaliControl.Core.Attributes.PP
{
    public class PPGroup : PPBase
    {
        /// <summary>
        /// Adding an item through Items sets its Parent to this group, and removing it clears
        /// Parent. The list events subscribed in the constructor do this.
        /// </summary>
        private ListWithEvents<PPItem> items = new ListWithEvents<PPItem>();

        public PPGroup()
        {
            items.Added += new EventHandler<ListWithEventsAddedEventArg<PPItem>>(items_Added);
            items.Removed += new EventHandler<ListWithEventsEventArg<PPItem>>(items_Removed);
        }

        private void items_Added(object sender, ListWithEventsAddedEventArg<PPItem> e)
        {
            e.Value.Parent = this;
        }

        private void items_Removed(object sender, ListWithEventsEventArg<PPItem> e)
        {
            e.Value.Parent = null;
        }

        /// <summary>
        /// Each call makes a new wrapper that reads Items live, so the counts reflect the flags at
        /// the moment a condition asks.
        /// </summary>
        public Expressions.IParameterPresentationBaseItem GetIParameterPresentationBaseItem()
        {
            return new ParameterPresentationBaseItemImpl(this);
        }

        public IList<PPItem> Items
        {
            get { return items; }
        }

        public IParameterDefCondition Condition { get; set; }

        public PPLayoutInfo LayoutInfo { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Null for the group that PPCreator builds for unmapped parameters.
        /// </summary>
        public XmlLibraryMappingFunctions.IParameterGroup ParameterGroup { get; set; }

        private class ParameterPresentationBaseItemImpl : Expressions.IParameterPresentationBaseItem
        {
            private PPGroup _ppGroup;

            public ParameterPresentationBaseItemImpl(PPGroup ppGroup)
            {
                _ppGroup = ppGroup;
            }

            public int GetNumEnabledChildren()
            {
                return _ppGroup.Items.Count(item => item.Enabled);
            }

            public int GetNumVisibleChildren()
            {
                return _ppGroup.Items.Count(item => item.Visible);
            }
        }
    }
}
