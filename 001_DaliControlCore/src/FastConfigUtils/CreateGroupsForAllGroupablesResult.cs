#region

using System.Collections.Generic;
using DaliControl.Core.Groups;

#endregion

namespace DaliControl.Core.FastConfigUtils
{
    /// <summary>
    ///     Groups creates for all groupables
    /// </summary>
    public class CreateGroupsForAllGroupablesResult
    {
        /// <summary>
        ///     Gets or sets the group holding all devices.
        /// </summary>
        /// <value>The group holding all devices.</value>
        public IGroup AllDevices { get; set; }

        /// <summary>
        ///     Gets or sets the groups.
        /// </summary>
        /// <value>The groups.</value>
        public List<IGroup> Groups { get; set; }
    }
}
