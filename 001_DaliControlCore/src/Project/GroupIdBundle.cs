/*
 * Holds a parent identifier string with one ISubGroup reference as a single mutable object.
 */
using DaliControl.Core.Groups;

namespace DaliControl.Core.Project
{
    public class GroupIdBundle
    {
        /// <summary>
        /// Stores both arguments unchanged and does no null or format checks.
        /// </summary>
        public GroupIdBundle(string parent, ISubGroup subGroup)
        {
            Parent = parent;
            SubGroup = subGroup;
        }

        public string Parent { get; set; }
        public ISubGroup SubGroup { get; set; }
    }
}
