/*
 * Event data for a change of the current tree kind: it carries the kind shown before the change,
 * fixed at construction, and a settable flag for whether a user action caused it.
 */
using System;
using DaliControl.Core.StructureTrees;

namespace DaliControl.Controls
{
    public class CurrentTreeTypeChangedEventArgs : EventArgs
    {
        private TreeType previousTreeType;

        public CurrentTreeTypeChangedEventArgs(TreeType previousTreeType)
        {
            this.previousTreeType = previousTreeType;
        }

        public TreeType PreviousTreeType
        {
            get 
            {
                return this.previousTreeType;
            }
        }

        public bool TreeChangeByUserAction
        {
            get;
            set;
        }
    }
}
