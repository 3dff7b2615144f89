/*
 * Builds device groups from every groupable virtual device by sending group commands through the
 * shared CommandManager instance. It first makes one group that holds all groupables. It then
 * makes one group per port device, labelled A to G, then fixed-size groups of five, and
 * finally sets a command marker. Every group is created on the first building from the template
 * named by GroupTemplateId, which must be set before use.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

#endregion

namespace DaliControl.Core.FastConfigUtils
{
    /// <summary>
    ///     Create groups for every groupable
    /// </summary>
    public class GroupCreator
    {
        /// <summary>
        ///     Gets or sets the group template id.
        /// </summary>
        /// <value>The group template id.</value>
        public string GroupTemplateId { get; set; }

        /// <summary>
        /// At least one building must exist, because First throws on an empty repository. NewGroup
        /// is read after the command has been passed to CommandManager.Instance.Add.
        /// </summary>
        private IGroup CreteNewGroup(string groupName)
        {
            var addCommand = new AddGroupCommand();
            addCommand.Building = RepositoryService.GetBuildingRepository().First();
            addCommand.GroupTemplate = TemplateManager.TemplateManager.GetGroupTemplateById(GroupTemplateId);
            addCommand.DefaultName = groupName;
            CommandManager.Instance.Add(addCommand);
            return addCommand.NewGroup;
        }

        private void AddDevicesToGroup(IGroup group, IVirtualDevice[] groupables)
        {
            var addElementCmd = new AddElementsToGroupCommand();
            addElementCmd.GroupCommon = group;
            foreach (var element in groupables)
            {
                addElementCmd.AddGroupElement(element);
            }
            // If the command reports that it cannot run, the whole grouping stops with an
            // exception, and commands added earlier are not rolled back here.
            if (!addElementCmd.CanExecute(CommandManager.Instance.Environment))
            {
                throw new Exception("internal error");
            }
            CommandManager.Instance.Add(addElementCmd);
        }

        /// <summary>
        ///     Groups all devices(groupable).
        /// </summary>
        /// <param name="deviceCountPerGroup">The device count per group.</param>
        /// <param name="groupables">The groupables.</param>
        /// <param name="groupBaseName">Name of the group base.</param>
        private List<IGroup> CreateGroupAndAddDevices(int deviceCountPerGroup, IEnumerable<IVirtualDevice> groupables,
            string groupBaseName)
        {
            // deviceCountPerGroup must be at least 1. With 0, the first store into the empty array
            // throws.
            var deviceList = new IVirtualDevice[deviceCountPerGroup];
            var retList = new List<IGroup>();
            var posInList = 0;
            var groupCount = 0;
            foreach (var groupable in groupables)
            {
                deviceList[posInList++] = groupable;
                // Only full batches become groups. With 12 devices and a size of 5, this yields
                // two groups of five, and the last two devices join no group.
                if (posInList >= deviceCountPerGroup)
                {
                    // The count is right-aligned to a width of two, so the base name Group gives
                    // "Group 0" for count 0 and "Group10" for count 10.
                    var group = CreteNewGroup(string.Format("{0}{1,2}", groupBaseName, groupCount));
                    AddDevicesToGroup(group, deviceList);
                    retList.Add(group);
                    posInList = 0;
                    groupCount++;
                    deviceList = new IVirtualDevice[deviceCountPerGroup];
                }
            }
            return retList;
        }

        /// <summary>
        /// Climbs the device tree two levels at a time and returns the first ancestor whose template
        /// GroupId differs from the device's own. If it reaches the top without one, it logs an
        /// error and throws.
        /// </summary>
        private IVirtualDevice GetParentWithDifferentGroupId(IVirtualDevice device)
        {
            var currentGroupId = device.VirtualDeviceTemplate.GroupId;
            var retVal = device;
            do
            {
                if (retVal.Parent == null || retVal.Parent.Parent == null)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error,  "no parent found {0}", device);
                    throw new Exception("no parent found");
                }
                retVal = retVal.Parent.Parent;
                if (retVal.VirtualDeviceTemplate.GroupId != currentGroupId)
                {
                    return retVal;
                }
            } while (retVal.Parent != null);
            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error,  "no parent found {0}", device);
            throw new Exception("no parent found");
        }

        /// <summary>
        ///     Create Groups for every Port
        /// </summary>
        /// <param name="groupables"></param>
        /// <param name="groupBaseName"></param>
        /// <returns></returns>
        private List<IGroup> CreateGroupForEveryPort(IEnumerable<IVirtualDevice> groupables, string groupBaseName)
        {
            var retList = new List<IGroup>();
            var parentMap = new Dictionary<string, List<IVirtualDevice>>();
            foreach (var groupable in groupables)
            {
                var device = GetParentWithDifferentGroupId(groupable);
                // Devices are keyed by the Id of the port device itself, so ports built from the
                // same template still get a group each.
                var key = device.Id;
                if (!parentMap.ContainsKey(key))
                {
                    parentMap.Add(key, new List<IVirtualDevice>());
                }
                parentMap[key].Add(groupable);
            }
            // Each distinct key takes one label. More than seven keys run past the end of labels
            // and throw IndexOutOfRangeException.
            var labels = "ABCDEFG";
            var labelCount = 0;
            foreach (var item in parentMap)
            {
                var group = CreteNewGroup(string.Format("{0} {1}", groupBaseName, labels[labelCount]));
                AddDevicesToGroup(group, item.Value.ToArray());
                retList.Add(group);
                labelCount++;
            }
            return retList;
        }

        /// <summary>
        ///     Create groups for all groupables.
        /// </summary>
        public void CreateGroupsForAllGroupables(out CreateGroupsForAllGroupablesResult result)
        {
            result = new CreateGroupsForAllGroupablesResult();
            // This is a deferred LINQ query, so it is evaluated again against the repository each
            // time it is enumerated below.
            var groupables =
                RepositoryService.GetVirtualDeviceRepository().Where(device => device.VirtualDeviceTemplate.IsGroupable);
            var allDevices = CreteNewGroup("AllDevices");
            result.AllDevices = allDevices;
            AddDevicesToGroup(allDevices, groupables.ToArray());
            result.Groups = CreateGroupForEveryPort(groupables, "Group Port");
            result.Groups.AddRange(CreateGroupAndAddDevices(5, groupables, "Group"));

            CommandManager.Instance.SetMarker(DaliControl.Core.Resources.FastConfigUtils.MarkerCreateGroupsForAllGroupables);
        }
    }
}
