/*
 * Decides whether a virtual device or a group can be linked to one input of a function, and with
 * which role, and keeps those links in step on both sides. The CanConnect overloads run a fixed
 * chain of checks and hand back either None with a role or the first reason that blocks the link.
 * The CanPotentiallyConnect overloads run a looser check that only asks whether some role mapping
 * could ever pair this stub's roles with the element's connection point set. Adding or removing an
 * element in Groups or VirtualDevices fires handlers that mirror the link into the element's
 * FunctionConnections and keep its CurrentRole up to date.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using DaliControl.Core.Interfaces;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Common;
using DaliControl.Core.Collections;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Buildings;
using DaliControl.Core.Util;

namespace DaliControl.Core.Functions
{
    // Has one output and can have more than one input
    public class FunctionStub : IFunctionStub
    {
        /// <summary>
        /// The stubs function template
        /// </summary>
        private IFunctionTemplateStub _functionTemplate;
        /// <summary>
        /// The parent function
        /// </summary>
        private IFunction _parent;

        /// <summary>
        /// The stubs id
        /// </summary>
        private string _id = "";

        /// <summary>
        /// The connected group commas
        /// </summary>
        private IListWithEventsAndParameter<IGroupCommon, IRoleTemplate> _groups =
            new ListWithEventsAndParameter<IGroupCommon, IRoleTemplate>();

        /// <summary>
        /// The connected virtual devices
        /// </summary>
        private IListWithEventsAndParameter<IVirtualDevice, IRoleTemplate> _virtualDevices =
            new ListWithEventsAndParameter<IVirtualDevice, IRoleTemplate>();

        /// <summary>
        /// Shows if the stubs is visible if used in a visual element (e.g. in a treeview)
        /// </summary>
        private Boolean _isVisible = true;

        #region ctor

        /// <summary>
        /// The stub keeps the template and parent it is given and gets a new id from IDCreator. It
        /// subscribes to its own two lists, so any Add or Remove on Groups or VirtualDevices also
        /// updates the connected element.
        /// </summary>
        public FunctionStub(IFunctionTemplateStub template, IFunction parent)
        {
            _functionTemplate = template;
            _parent = parent;
            _id = IDCreator.CreateId();
            // Without these subscriptions the stub would list an element whose FunctionConnections
            // and CurrentRole know nothing of the link, and the CanConnect checks that read those
            // values would give wrong answers.
            _groups.Added += new EventHandler<ListWithEventsAndParameterAddedEventArg<IGroupCommon,IRoleTemplate>>(_groups_Added);
            _groups.Removed += new EventHandler<ListWithEventsEventArg<IGroupCommon>>(_groups_Removed);
            _virtualDevices.Added += new EventHandler<ListWithEventsAndParameterAddedEventArg<IVirtualDevice,IRoleTemplate>>(_virtualDevices_Added);
            _virtualDevices.Removed += new EventHandler<ListWithEventsEventArg<IVirtualDevice>>(_virtualDevices_Removed);
        }



        /// <summary>
        /// Mirrors a new device link into the device's FunctionConnections, carrying the role that
        /// was passed with the Add. The Contains guard stops a link being recorded twice when the
        /// device's side also reacts to the change.
        /// </summary>
        private void _virtualDevices_Added(object sender, ListWithEventsAndParameterAddedEventArg<IVirtualDevice, IRoleTemplate> e)
        {
            if(!e.Value.FunctionConnections.Contains(this))
            {
                e.Value.FunctionConnections.Add(this, e.Parameter);
                // An element holds one role across all of its stubs. The assert fails if a
                // different role is passed while the device already has one, and the next line
                // then overwrites CurrentRole with the new role anyway.
                Trace.Assert(e.Value.CurrentRole == null || e.Value.CurrentRole == e.Parameter);
                e.Value.CurrentRole = e.Parameter;
            }
        }
        /// <summary>
        /// Does the same for groups as the device handler: records the link on the group, checks
        /// that the role matches any existing one, and sets it as the group's CurrentRole.
        /// </summary>
        private void _groups_Added(object sender, ListWithEventsAndParameterAddedEventArg<IGroupCommon, IRoleTemplate> e)
        {
            if (!e.Value.FunctionConnections.Contains(this))
            {
                e.Value.FunctionConnections.Add(this, e.Parameter);
                Trace.Assert(e.Value.CurrentRole == null || e.Value.CurrentRole == e.Parameter);
                e.Value.CurrentRole = e.Parameter;
            }
        }

        /// <summary>
        /// Removes the reverse link. CurrentRole is cleared only when the device's last connection
        /// goes, so a device still linked elsewhere keeps its role and any later link must use that
        /// same role.
        /// </summary>
        private void _virtualDevices_Removed(object sender, ListWithEventsEventArg<IVirtualDevice> e)
        {
            if (e.Value.FunctionConnections.Contains(this))
            {
                e.Value.FunctionConnections.Remove(this);
                // With zero connections the role is reset to null, so the next CanConnect can pick
                // any matching role again.
                if (e.Value.FunctionConnections.Count == 0)
                {
                    e.Value.CurrentRole = null;
                }
            }
        }

        private void _groups_Removed(object sender, ListWithEventsEventArg<IGroupCommon> e)
        {
            if (e.Value.FunctionConnections.Contains(this))
            {
                e.Value.FunctionConnections.Remove(this);
                if (e.Value.FunctionConnections.Count == 0)
                {
                    e.Value.CurrentRole = null;
                }
            }
        }

        #endregion

        #region IFunction Members

        /// <summary>
        /// The name of the FunctionStub.
        /// </summary>
        public string Name
        {
            get
            {
                return _functionTemplate.Name;
            }
        }

        public string SortText
        {
            get 
            {
                return _functionTemplate.SortText; 
            }
        }

        /// <summary>
        /// Unique functiontemplate id
        /// </summary>
        public string SymbolId 
        {
            get
            {
                return _functionTemplate.SymbolId;
            }
        }

        /// <summary>
        /// Returns the corresponding function template
        /// </summary>
        public IFunctionTemplateStub StubTemplate
        {
            get { return _functionTemplate; }
        }

        /// <summary>
        /// Parent function of the FunctionStub.
        /// </summary>
        public IFunction Parent
        {

            get { return _parent; }
        }

        /// <summary>
        /// A collection of attached groups.
        /// </summary>
        public IListWithEventsAndParameter<IGroupCommon, IRoleTemplate> Groups
        {

            get { return _groups; }
        }

        /// <summary>
        /// A collection of attached virtual devices.
        /// </summary>
        public IListWithEventsAndParameter<IVirtualDevice, IRoleTemplate> VirtualDevices
        {
            get { return _virtualDevices; }
        }

        /// <summary>
        /// Return, if a given virtual device, group or subgroup can be connected to 
        /// this FunctionStub
        /// </summary>
        /// <param name="connectable">The virtual device, group or subgroup</param>
        /// <param name="role">Possible role</param>
        /// <returns>
        /// None - Can be connected
        /// </returns>
        public FunctionConnectProblemReason CanConnect(IFunctionConnectable connectable, out IRoleTemplate role)
        {
            // Any connectable that is not an IGroupCommon is cast to IVirtualDevice, so an object
            // that is neither type throws InvalidCastException here.
            IGroupCommon groupCommon = connectable as IGroupCommon;
            if (groupCommon != null)
            {
                return CanConnect(groupCommon, out role);
            }
            else
            {
                return CanConnect((IVirtualDevice)connectable, out role);
            }
        }

        /// <summary>
        /// Internal helper function to get all functiontemplateroles with single use, where the connected
        /// IFunctionStub has the same roletemplate as the parameter currentRole
        /// </summary>
        /// <param name="currentRole">The IFunctionStub links to this roletemplate</param>
        /// <param name="functionConnections">A collection of already linked IFunctionStubs</param>
        /// <returns>All possible IFunctionTemplateRole (could be maximal one)</returns>
        private IEnumerable<IFunctionTemplateRole> GetAllConnectedDevicesWithSingleUse(IRoleTemplate currentRole, IEnumerable<IFunctionStub> functionConnections)
        {
            // An element with no role has no connections, so there is nothing to check and an
            // empty sequence is returned.
            if (currentRole == null)
            {
                return new IFunctionTemplateRole[] { };
            }
            else
            {
                // Pairs every stub the element is already linked to with every role of that stub's
                // template. For example, two stubs whose templates have two roles each give four
                // pairs.
                var rolesWithFunctionTemplate
                    = from stub in functionConnections.Cast<IFunctionStub>()
                      from ftRole in stub.StubTemplate.Roles.Cast<IFunctionTemplateRole>()
                      select new { stub, ftRole };
                // Keeps only the pairs whose role id equals the element's current role and whose
                // role allows one stub only. Any result means the element already holds a
                // single-stub role. The query is lazy and runs again each time the caller
                // enumerates it.
                var roleswithRouleTemplateAndWithSingleStubUse
                    = from a in rolesWithFunctionTemplate
                      where a.ftRole.Role.Id == currentRole.Id && !a.ftRole.MultipleStubUse
                      select a.ftRole;
                return roleswithRouleTemplateAndWithSingleStubUse;
            }
        }


        /// <summary>
        /// Return, if a given virtual device can be connected to 
        /// this FunctionStub
        /// </summary>
        /// <param name="device">The virtual device</param>
        /// <param name="role">Possible role</param>
        /// <returns>
        /// None - Can be connected
        /// </returns>
        public FunctionConnectProblemReason CanConnect(IVirtualDevice device, out IRoleTemplate role)
        {
            // Every early return leaves role null. Only the path that reaches the final None, and
            // the NoExclusiveConnectionPossible refusal, leave a role set.
            role = null;
            // Stubs can only be conected, if the  device isn't groupable
            if (device.VirtualDeviceTemplate.IsGroupable)
            {
                return FunctionConnectProblemReason.VirtualDeviceIsNotGroupable;
            }

            // Stubs can only be connected with devices which has a parent device
            if (device.Parent == null)
            {
                return FunctionConnectProblemReason.VirtualDeviceHasNoParentStub;
            }

            // A device can't be connected twice
            if (VirtualDevices.Contains(device))
            {
                return FunctionConnectProblemReason.ElementIsAlreadyConnected;
            }

            // A device must have a connection point set (mandatory)
            if (device.VirtualDeviceTemplate.ConnectionPointSet == null)
            {
                return FunctionConnectProblemReason.DeviceHasNoConnectionPointSet;
            }

            // Only "multiple use" devices can have more than one connection,
            // and only if the the new connection uses the same role as the previous one(s)
            var multipleUsePreviousDevices = GetAllConnectedDevicesWithSingleUse(device.CurrentRole, device.FunctionConnections);
            // Example: a device with role R is linked to a stub whose template lists R with
            // MultipleStubUse false. The query yields that role, so the device is refused before
            // any role mapping is looked up. If R allowed more than one stub, the result is empty
            // and the checks go on.
            if (multipleUsePreviousDevices.Count() > 0)
            {
                return FunctionConnectProblemReason.VirtualDeviceIsConnectedWithSingleStubUseFunctionStub;
            }

            // Check, if function has already virtual devices, and if a device is connected to the predefined stub
            // If not, search for an available role
            var matchingRoleMappings = (IEnumerable<IRoleMappingTemplate>)null;
            // When the new device is linked elsewhere, only mappings for the device's current
            // role are searched. In every other case, any mapping of its connection point set to
            // one of this stub's roles is accepted.
            if (VirtualDevices.Count() > 0 || device.FunctionConnections.Count > 0)
            {
                if (device.FunctionConnections.Count > 0)
                {
                    // This reads device.CurrentRole.Id. It relies on CurrentRole being set
                    // whenever FunctionConnections is not empty, which the Added handlers provide.
                    matchingRoleMappings = ConnectionLibrary.GetMatchingRoleMappingsWithPredefinedRoleAndMultipleStubUse(
                                                device.CurrentRole.Id, device.VirtualDeviceTemplate.ConnectionPointSet.Id, StubTemplate);
                }
                else
                {
                    matchingRoleMappings = ConnectionLibrary.GetMatchingRoleMappings(device.VirtualDeviceTemplate.ConnectionPointSet.Id, StubTemplate);
                }
            }
            else
            {
                // Otherwise search all functiontemplateroles and check if a role and a cpset can be matched
                // If yes -> there is a valid role
                matchingRoleMappings = ConnectionLibrary.GetMatchingRoleMappings(device.VirtualDeviceTemplate.ConnectionPointSet.Id, StubTemplate);
            }

            // An empty result means no role of this stub template is mapped to the device's
            // connection point set, given the constraint chosen above.
            if(matchingRoleMappings.Count() == 0)
            {
                return FunctionConnectProblemReason.NoPossibleRoleFound;
            }

            // Check for max connections is reached
            if (StubTemplate.MaxConnections <= VirtualDevices.Count)
            {
                // Example: MaxConnections 2 with two devices already linked gives 2 <= 2, so the
                // link is refused. Groups do not count toward this limit.
                return FunctionConnectProblemReason.MaxConnectionCountIsReached;
            }

            // Only the first matching mapping's role is offered. Which one that is depends on the
            // order ConnectionLibrary returns.
            role = matchingRoleMappings.First().Role;

            // If the new connection isn't the first one, the roletemplate of the current connection must be able to have
            // multiple connections. 
            IFunctionTemplateRole functionTemplateRole = ConnectionLibrary.GetFunctionTemplateRole(role, StubTemplate);

            // A role that allows only one stub cannot be used by a device that already has a link
            // elsewhere. role is left set when this refusal is returned.
            if (!functionTemplateRole.MultipleStubUse)
            {
                if (device.FunctionConnections.Count > 0)
                {
                    return FunctionConnectProblemReason.NoExclusiveConnectionPossible;
                }
            }
            
            // The device is connectable, if there is at least on possible role
            return FunctionConnectProblemReason.None;
        }
    
        /// <summary>
        /// Return, if a given group or sub group can be connected to 
        /// this FunctionStub
        /// </summary>
        /// <param name="groupCommon">The group or sub group</param>
        /// <param name="role">Possible role</param>
        /// <returns>
        /// None - Can be connected
        /// </returns>
        public FunctionConnectProblemReason CanConnect(IGroupCommon groupCommon, out IRoleTemplate role)
        {
            // Checks less than the device overload. Groups are not tested for groupability,
            // parent, connection point set presence, the stub's maximum connections, or whether
            // the chosen role allows more than one stub.
            role = null;
            // A device can't be connected twice
            if(Groups.Contains(groupCommon))
            {
                return FunctionConnectProblemReason.ElementIsAlreadyConnected;
            }

            // Only "multiple use" devices can have more than one connection,
            // and only if the the new connection uses the same role as the previous one(s)
            var multipleUsePreviousDevices = GetAllConnectedDevicesWithSingleUse(groupCommon.CurrentRole, groupCommon.FunctionConnections);
            if (multipleUsePreviousDevices.Count() > 0)
            {
                return FunctionConnectProblemReason.VirtualDeviceIsConnectedWithSingleStubUseFunctionStub;
            }

            // Check, if function has already virtual devices, and if a device is connected to the predefined stub
            // !! GROUPS ARE ALWAYS SINGLE USE!!
            // If not, search for an available role
            var matchingRoleMappings = (IEnumerable<IRoleMappingTemplate>)null;
            if (Groups.Count() > 0 || groupCommon.FunctionConnections.Count > 0)
            {
                if (groupCommon.FunctionConnections.Count > 0)
                {
                    // Groups are matched on the common connection point set of their active
                    // groupable, not on a device template's set. CurrentRole.Id relies on the
                    // group's role being set while it has connections.
                    matchingRoleMappings = 
                        ConnectionLibrary.GetMatchingRoleMappingsWithPredefinedRoleAndMultipleStubUse(
                            groupCommon.CurrentRole.Id, 
                            groupCommon.ActiveGroupable.CommonConnectionPointSet.Id,                            
                            this.StubTemplate);
                }
                else
                {
                    matchingRoleMappings = ConnectionLibrary.GetMatchingRoleMappings(
                                                groupCommon.ActiveGroupable.CommonConnectionPointSet.Id, StubTemplate);
                }
            }
            else
            {
                // Otherwise search all functiontemplateroles and check if a role and a cpset can be matched
                // If yes -> there is a valid role
                matchingRoleMappings = ConnectionLibrary.GetMatchingRoleMappings(groupCommon.ActiveGroupable.CommonConnectionPointSet.Id, this.StubTemplate);
            }

            if (matchingRoleMappings.Count() > 0)
            {
                // As for devices, the first mapping returned decides the role.
                role = matchingRoleMappings.First().Role;
                return FunctionConnectProblemReason.None;
            }
            else
            { 
                return FunctionConnectProblemReason.NoPossibleRoleFound;
            }
        }

        
        /// <summary>
        /// Return's true, if the device can connect to one of the rolemapping roles.
        /// If no roletemplate has a cpset match, this function will return false.
        /// In this case, it is impossible that this device will be accepted as a function
        /// stub input
        /// </summary>
        /// <param name="connectable">The device or group to check for attaching to this inpout stub</param>
        /// <returns>See above</returns>
        public Boolean CanPotentiallyConnect(IFunctionConnectable connectable)
        {
            // Dispatches the other way round from CanConnect: anything that is not an
            // IVirtualDevice is cast to IGroupCommon.
            IVirtualDevice device = connectable as IVirtualDevice;

            if (device != null)
            {
                return CanPotentiallyConnect(device);
            }
            else
            {
                return CanPotentiallyConnect((IGroupCommon)connectable);
            }
        }

        /// <summary>
        /// Determine, if the device is connectable to this function. 
        /// The algorithm is: Run over all roleMappings, which is:
        /// FunctionTemplateRole 
        ///     |-RoleMapping
        ///         |-Role
        ///         |-ConnectionPointSet
        /// Only if at least one role can be connected to the device (this means
        /// the device CPSId and the roletemplate are referenced in the rolemapping)
        /// the device can potentially connected to this function.
        /// </summary>
        /// <param name="device">The device to connect</param>
        /// <returns>See above</returns>
        public Boolean CanPotentiallyConnect(IVirtualDevice device)
        {
            // A hidden stub accepts nothing, so it never shows up as a target.
            if (!IsVisible)
            {
                return false;
            }

            if (device.VirtualDeviceTemplate.IsGroupable)
            {
                return false;
            }

            // For templates that ask for it, a match on the connection point set of any child of
            // any of the device's stubs returns true at once. That skips the existing-connection,
            // duplicate and maximum-connection checks below.
            if(device.VirtualDeviceTemplate.CheckChildrenForPotentionallyConnect)
            {
                foreach(IVirtualDeviceStub stub in device.Stubs)
                {
                    foreach(IVirtualDevice child in stub.Children)
                    {
                        if(CanPotentiallyConnect(child.VirtualDeviceTemplate.ConnectionPointSet.GetId()))
                            return true;
                    }
                }
            }

            if(device.FunctionConnections.Count > 0)
            {
                // Only the first connected stub's template is inspected. The device passes if its
                // current role appears there with MultipleStubUse set.
                bool roleWithMoreThanOneStubIsAssociated = false;
                // If a virtual device/group is associated with a function stub at least once, all
                // further assoctiations must be with the same role, which can be associated with more than one stub
                foreach(var role in device.FunctionConnections[0].StubTemplate.Roles)
                {
                    if(role.MultipleStubUse)
                    {
                        // Compares role ids, not role objects, so two template instances of the
                        // same role count as a match.
                        if(device.CurrentRole.Id == role.Role.Id)
                        {
                            roleWithMoreThanOneStubIsAssociated = true;
                        }
                    }
                }
                if(!roleWithMoreThanOneStubIsAssociated)
                    return false;
            }

            // If the device is already connected to the functionstub, we can't
            // connect twice
            if(this.VirtualDevices.Contains(device))
            {
                return false;
            }
            // Check for max connections is reached
            if(StubTemplate.MaxConnections <= VirtualDevices.Count)
            {
                // The maximum-connection check uses this stub instance's device count. Groups
                // never add to it.
                return false;
            }

            // Having passed the state checks, the device is judged only on whether its connection
            // point set can map to one of this stub's roles.
            return CanPotentiallyConnect(device.VirtualDeviceTemplate.ConnectionPointSet.GetId());

        }
        /// <summary>
        /// Groups are checked only for visibility, subgroup type and role mapping. Existing
        /// connections, duplicates and limits are left to CanConnect.
        /// </summary>
        public Boolean CanPotentiallyConnect(IGroupCommon group)
        {
            if (!IsVisible)
            {
                return false;
            }

            // Only groups can't have subgroups
            if (group.GroupType == DaliControl.Core.Groups.GroupType.SubGroup)
            {
                return false;
            }

            // The group's common connection point set id, taken from its active groupable, stands
            // in for a device's own set.
            return CanPotentiallyConnect(group.ActiveGroupable.CommonConnectionPointSet.Id);
        }

        /// <summary>
        /// Determine, if the device is connectable to this function. 
        /// The algorithm is: Run over all roleMappings, which is:
        /// FunctionTemplateRole 
        ///     |-RoleMapping
        ///         |-Role
        ///         |-ConnectionPointSet
        /// Only if at least one role can be connected to the device (this means
        /// the device CPSId and the roletemplate are referenced in the rolemapping)
        /// the device can potentially connected to this function.
        /// Please note: At this point we don't test, if the functiontemplates maximum
        /// connection limit is reached and if the functiontemplateroles maximum
        /// connection limit for that role is reached. This is necessary, because
        /// we only get a template and dont't know, which functiontemplaterole and 
        /// function instance is affected.
        /// </summary>
        /// <param name="sCPSId"></param>
        /// <returns>True, if the device is in principle connectable</returns>
        private Boolean CanPotentiallyConnect(String sCPSId)
        {
            // Cross joins this stub template's roles with every role mapping the TemplateManager
            // provides. Example: stub roles {R1, R2} and mappings {(R2, A)} give true for set A
            // and false for set B.
            var matchedRuleMappings = from functionTemplateRole in this.StubTemplate.Roles
                                      from mapping in TemplateManager.TemplateManager.GetAvailableRoleMappings()
                                      where mapping.Role.Id == functionTemplateRole.Role.Id &&
                                            mapping.ConnectionPointSet.Id == sCPSId              
                                      select mapping;

            // Any single match is enough. Connection limits are not considered here.
            if (matchedRuleMappings.Count() > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns or sets the id of the function stub.
        /// </summary>
        public string Id
        {
            get { return _id; }
            // Setting the id replaces the one generated in the constructor.
            set { _id = value; }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            // Gives the display name, this stub's id and the template id, for example for trace
            // output.
            sb.AppendFormat("FunctionStub name({0}) id({1}) templateId({2})",
                Name,
                Id,
                StubTemplate.Id);
            return sb.ToString();
        }

        /// <summary>
        /// Only read by the CanPotentiallyConnect overloads, which refuse everything while this is
        /// false.
        /// </summary>
        public Boolean IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
            }
        }

        #endregion
    }
}
