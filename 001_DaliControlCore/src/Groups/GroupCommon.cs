/*
 * Base for groups and subgroups. It holds a group's member devices, building, connected function
 * stubs, current role and name. Two lists carry events: adding or removing a member updates the
 * device's Groups, and adding or removing a function stub link updates the stub's Groups with the
 * role that was passed along. IsDeviceConnectable walks up from an end device to its groupable
 * ancestor and checks it against the connection point sets allowed by the group template, or by
 * the parent group's template for a subgroup. Setting Name raises DisplayNameChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Buildings;
using DaliControl.Core.Collections;
using DaliControl.Core.Common;
using DaliControl.Core.Selections;
using DaliControl.Core.Util;
using DaliControl.Core.Functions;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.TemplateManager;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Attributes;

namespace DaliControl.Core.Groups
{
    public abstract class GroupCommon : Common.Common, IGroupCommon
    {
        #region private member

        /// <summary>
        /// The building the group is associated with
        /// </summary>
        private IBuilding _building;

        /// <summary>
        /// Written by FunctionStub when a link is made, and set to null when the last link is
        /// removed. There is no check here that it matches the stubs the group is connected to.
        /// </summary>
        private IRoleTemplate _currentRole;

        private GroupType _groupType;

        /// <summary>
        /// Created once in the constructor with this group, so it lives as long as the group.
        /// </summary>
        private GroupDeviceParamProxy _groupDeviceParamProxy;

        /// <summary>
        /// A collection of connected FunctionStubs
        /// </summary>
        private IListWithEventsAndParameter<IFunctionStub, IRoleTemplate> _functionConnections =
            new ListWithEventsAndParameter<IFunctionStub, IRoleTemplate>();

        /// <summary>
        /// The list of the virtual devices, that belong to the group.
        /// </summary>
        private ListWithEvents<IVirtualDevice> _children = new ListWithEvents<IVirtualDevice>();
        
        #endregion

        #region ctor

        /// <summary>
        /// The type is fixed here and never changes. The handlers make both the member list and the
        /// stub list update the other side of each link.
        /// </summary>
        public GroupCommon(GroupType type)
        {
            _groupType = type;
            _children.Added += new EventHandler<ListWithEventsAddedEventArg<IVirtualDevice>>(_children_Added);
            _children.Removed += new EventHandler<ListWithEventsEventArg<IVirtualDevice>>(_children_Removed);
            _functionConnections.Added += new EventHandler<ListWithEventsAndParameterAddedEventArg<IFunctionStub, IRoleTemplate>>(_functionConnections_Added);
            _functionConnections.Removed += new EventHandler<ListWithEventsEventArg<IFunctionStub>>(_functionConnections_Removed);
            _groupDeviceParamProxy = new GroupDeviceParamProxy(this);
        }

        /// <summary>
        /// Mirrors a new stub link into the stub's Groups with the same role. The stub's own Added
        /// handler then records this group's role. The Contains guard stops the link being added
        /// twice when both sides react.
        /// </summary>
        private void _functionConnections_Added(object sender, ListWithEventsAndParameterAddedEventArg<IFunctionStub, IRoleTemplate> e)
        {
            if(!e.Value.Groups.Contains(this))
            {
                e.Value.Groups.Add(this, e.Parameter);
            }
        }

        private void _functionConnections_Removed(object sender, ListWithEventsEventArg<IFunctionStub> e)
        {
            if (e.Value.Groups.Contains(this))
            {
                e.Value.Groups.Remove(this);
            }
        }

        /// <summary>
        /// A device leaving Children is also taken out of its own Groups list, so
        /// IsDeviceConnectable will accept it for a group again.
        /// </summary>
        private void _children_Removed(object sender, ListWithEventsEventArg<IVirtualDevice> e)
        {
            if (e.Value.Groups.Contains(this))
            {
                e.Value.Groups.Remove(this);
            }
        }
        /// <summary>
        /// Members are recorded on the device without a role, since device group membership carries
        /// no parameter.
        /// </summary>
        private void _children_Added(object sender, ListWithEventsAddedEventArg<IVirtualDevice> e)
        {
            if(!e.Value.Groups.Contains(this))
            {
                e.Value.Groups.Add(this);
            }
        }

        #endregion

        #region IGroupCommon Members

        public abstract XmlLibraryMappingFunctions.IGroupTemplateCommon GroupTemplateCommon { get; }

        public abstract bool Equals(ISelectable other);

        /// <summary>
        /// Interface for virtual devices and groups. For subgroups, the name of the 
        /// corresponding group template is returned.
        /// </summary>
        public abstract string SortText { get; }

        public abstract bool HasSubGroups { get; }

        public abstract XmlLibraryMappingFunctions.IGroupableTemplate ActiveGroupable { get;}


        /// <summary>
        /// Holds the building the device is mounted.
        /// </summary>
        public IBuilding Building
        {
            get
            {
                return _building;
            }
            set
            {
                // IsDirty is set only on an actual change, so assigning the same building leaves
                // it unchanged.
                if (_building != value)
                {
                    _building = value;

                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// The list of the virtual devices, that belong to the group.
        /// </summary>
        public ListWithEvents<IVirtualDevice> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Determines whether or not a given end device is conectable with this group.
        /// Conditions are:
        /// 1. A group can be connected to one of the lower devices OF ITS PARENT
        /// 2. The element is not yet a member of this group.
        /// 3. The element has already a connection point set.
        /// 4. The elements connection
        ///
        /// </summary>
        /// <param name="virtualEndDevice">The element to check for conectivity</param>
        /// <param name="deviceToConnect">The device, that has to be connected with this group</param>
        /// <returns>None if the element can be connected with the group, otherwise the ProblemReason enum value</returns>
        public ProblemReason IsDeviceConnectable(IVirtualDevice virtualEndDevice, out IVirtualDevice deviceToConnect)
        {
            // deviceToConnect stays null on the subgroup-holding refusal and is the groupable
            // ancestor on every later outcome.
            deviceToConnect = null;
            // A top-level group that already has subgroups cannot take devices directly. Subgroups
            // skip this check.
            if (GroupType == Groups.GroupType.Group)
            {
                if(HasSubGroups)
                {
                    return ProblemReason.ThisGroupIsNotAbleToGetChildren;
                }
            }
            // Walks upward from the end device and takes the first groupable device found. With
            // none, the element cannot join a group.
            deviceToConnect = virtualEndDevice.GetVirtualDeviceGroup(VirtualDevices.TraverseGroupTreeDirection.OnlyUp).FirstOrDefault(a => a.VirtualDeviceTemplate.IsGroupable);

            if (deviceToConnect == null)
            {
                return ProblemReason.ElementNotGroupable;
            }
            // the element has already a connection point set.
            if (deviceToConnect.VirtualDeviceTemplate.ConnectionPointSet == null)
            {
                return ProblemReason.ElementHasNoConnectionPointSet;
            }
            // The element is not yet a member of this group.
            if (Children.Contains(deviceToConnect))
            {
                return ProblemReason.ElementAlreadyInThisGroup;
            }
            // The element is not yet a member of another group.
            if (deviceToConnect.Groups.Count > 0)
            {
                // A device that is already in any group is refused, so each device belongs to at
                // most one group.
                return ProblemReason.ElementAlreadyInAGroup;
            }
            IConnectionPointSetTemplate[] connectableConnectionPointSets;

            // A plain group uses its own template's allowed connection point sets, and a subgroup
            // uses its parent group's. The casts assume a Group is an IGroup and every other type
            // is an ISubGroup.
            if (GroupType == DaliControl.Core.Groups.GroupType.Group)
            {
                connectableConnectionPointSets = ((IGroup)this).GroupTemplate.Groupable.ConnectableConnectionPointSets;
            }
            else
            {
                connectableConnectionPointSets = ((ISubGroup)this).Parent.GroupTemplate.Groupable.ConnectableConnectionPointSets;
            }
                // Groups are always groups. There connection point sets always addables with 
            // The cpset ids of the groupable
            foreach (var cpset in connectableConnectionPointSets)
            {
                // Sets are compared by id. Example: allowed sets {A, B} and a device with set B
                // give None, while a device with set C falls through to
                // ElementHasIncompatibleConnectionPointSet.
                if (cpset.Id == deviceToConnect.VirtualDeviceTemplate.ConnectionPointSet.Id)
                {
                    return ProblemReason.None;
                }
            }
            return ProblemReason.ElementHasIncompatibleConnectionPointSet;
        }

        /// <summary>
        /// A collection of connected FunctionStubs
        /// </summary>
        public IListWithEventsAndParameter<IFunctionStub, IRoleTemplate> FunctionConnections
        {
            get { return _functionConnections; }
        }

        /// <summary>
        /// The role of the group. Set if connected with FunctionStub
        /// </summary>
        public IRoleTemplate CurrentRole
        {
            get
            {
                return _currentRole;
            }
            set
            {
                _currentRole = value;
            }
        }

        /// <summary>
        /// Returns the type of the group
        /// </summary>
        public GroupType GroupType
        {
            get { return _groupType; }
        }

        /// <summary>
        /// This is a proxy for all devices in a group. Read/Write inside of 
        /// the devices and on changes, the enclosing rectangle of the group in the
        /// graphic
        /// </summary>
        public GroupDeviceParamProxy GroupDeviceParamProxy
        {
            get { return _groupDeviceParamProxy; }
        }

        #endregion
        #region IDisplayName

        public event EventHandler DisplayNameChanged;

        public string DisplayName
        {
            // The display name is always the current Name, so DisplayNameChanged and Name changes
            // go together.
            get { return Name; }
        }
        /// <summary>
        /// The Name of the group.
        /// </summary>
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // The event fires only when the value really changes, and the null check skips it
                // when nobody is subscribed.
                if (base.Name != value)
                {
                    base.Name = value;

                    if (DisplayNameChanged != null)
                    {
                        DisplayNameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
	    #endregion 

    }
}
