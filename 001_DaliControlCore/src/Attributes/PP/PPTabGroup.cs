/*
 * Root of the layout tree: a set of tab pages whose Parent is kept pointing here, a default page,
 * and a view that lets the group's condition count its enabled and visible pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.ParameterConditions;
using DaliControl.Core.Collections;
using DaliControl.Core.Expressions;

namespace DaliControl.Core.Attributes.PP
{
    public class PPTabGroup : PPBase
    {
        /// <summary>
        /// Added and Removed set and clear each page's Parent, so pages must go through TabPages to
        /// be linked.
        /// </summary>
        private ListWithEvents<PPTabPage> _tabPages = new ListWithEvents<PPTabPage>();

        public PPTabGroup()
        {
            _tabPages.Added += new EventHandler<ListWithEventsAddedEventArg<PPTabPage>>(tabPages_Added);
            _tabPages.Removed += new EventHandler<ListWithEventsEventArg<PPTabPage>>(tabPages_Removed);
        }

        private void tabPages_Added(object sender, ListWithEventsAddedEventArg<PPTabPage> e)
        {
            e.Value.Parent = this;
        }

        private void tabPages_Removed(object sender, ListWithEventsEventArg<PPTabPage> e)
        {
            e.Value.Parent = null;
        }

        public Expressions.IParameterPresentationBaseItem GetIParameterPresentationBaseItem()
        {
            return new ParameterPresentationBaseItemImpl(this);
        }

        public IList<PPTabPage> TabPages
        {
            get { return _tabPages; }
        }

        public IParameterDefCondition Condition { get; set; }

        public PPLayoutInfo LayoutInfo { get; set; }

        /// <summary>
        /// Null when the group was built without a definition, when the definition has no pages, or
        /// when the named id is not a tab page.
        /// </summary>
        public PPTabPage DefaultPage { get; set; }

        private class ParameterPresentationBaseItemImpl : Expressions.IParameterPresentationBaseItem
        {
            private PPTabGroup _ppTabGroup;

            public ParameterPresentationBaseItemImpl(PPTabGroup ppTabGroup)
            {
                _ppTabGroup = ppTabGroup;
            }

            /// <summary>
            /// Counts the pages as they are at call time; during condition evaluation, these are
            /// their flags right after their own conditions ran.
            /// </summary>
            public int GetNumEnabledChildren()
            {
                return _ppTabGroup.TabPages.Count(tabPage => tabPage.Enabled);
            }

            public int GetNumVisibleChildren()
            {
                return _ppTabGroup.TabPages.Count(tabPage => tabPage.Visible);
            }
        }
    }
}
