/*
 * Models a physical bus device as a tree in which each device owns stubs built from its template's
 * stub types, and each stub holds child devices. The tree therefore alternates device, stub,
 * device. CreateDevice picks the class by bus type, registers the device in the device repository
 * and fills mandatory stub slots with sub devices. A device also stores attribute values, links to
 * an optional virtual device, and keeps a DeviceState whose flags feed the drawing state. It
 * collects the devices of one group by walking the tree up and down.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DaliControl.Core.Common;
using DaliControl.Core.Attributes;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Interfaces;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.Collections;
using DaliControl.Core.VirtualDevices;
using System.Linq;
using DaliControl.Core.Repository;


namespace DaliControl.Core.Devices
{
	public class Device : Common.Common, IDevice
	{
		IVirtualDeviceTemplate _virtualDeviceTemplate;
		IVirtualDevice _virtualDevice;
        IDeviceStub _parent;

		private Device (IVirtualDeviceTemplate virDevTempl) : this(virDevTempl, true)
		{
		}
		public Device(IVirtualDeviceTemplate virDevTempl, bool bInitStubs)
		{
			// The default name is generated within NamespaceID, which this class fixes to
			// "Device".
			this.Name = Names.NamingService.CreateNewName(virDevTempl.DefaultDeviceName, NamespaceID);

			this._virtualDeviceTemplate = virDevTempl;
            if (bInitStubs)
            {
                this.InitStubs();
            }
			// The handlers are attached after InitStubs, so they react only to stubs added or
			// removed later. From then on they keep each stub's Parent in step with the list.
			_stubs.Added += new EventHandler<ListWithEventsAddedEventArg<IDeviceStub>>(_stubs_Added);
			_stubs.Removed += new EventHandler<ListWithEventsEventArg<IDeviceStub>>(_stubs_Removed);

			// Attribute definitions come from the template's parameters, while the values live in
			// _attributeValues, which starts empty.
			_attributes = new AttributeList
				(virDevTempl.VirtualDeviceTemplateParameter, _attributeValues, this);

			PPCreator.CreatePPHierarchy(this, virDevTempl.ParameterPresentationDefinition);

		}

		/// <summary>
		/// Builds the tree for a template recursively. Example: a dali template with one stub class
		/// of MinStubCount 2 yields a DaliDevice, then two sub devices made from the matching
		/// stub's first sub-device template. Each sub device is itself registered and filled the
		/// same way, then placed by AddDevice.
		/// </summary>
		public static IDevice CreateDevice(IVirtualDeviceTemplate virDevTempl, bool bInitStubs)
		{
			IDevice device = null;

			switch (virDevTempl.BusDeviceType)
			{
                case BusDeviceType.DaliDevice:
					device = new DaliDevice(virDevTempl, bInitStubs);
					break;

                case BusDeviceType.Other:
					device = new Device(virDevTempl, bInitStubs);
					break;

				default:
					// Only the dali and auxiliary bus types are accepted. Any other value throws
					// before anything is registered.
					throw new ArgumentOutOfRangeException(
						"unexpected BusDeviceType " + virDevTempl.BusDeviceType);

			}
            //Repository aktualisieren
            RepositoryService.GetDeviceRepository().Add(device);
			
			// Stub classes with a minimum of zero get no children here. For the others, only the
			// first stub whose class matches is filled, because of the break.
			foreach (IVirtualDeviceTemplateStubClass stubCl in device.VirtualDeviceTemplate.StubClasses)
			{
				if (stubCl.MinStubCount != 0)
				{
					foreach (IDeviceStub stub in device.Stubs)
					{
						// WICHTIG: Hier muss stubCl.Id verglichen werden und nicht stubCl.Name
						if (stub.VirtualDeviceStubTemplate.StubClass.Id == stubCl.Id)
						{
							for (int i = 0; i < stubCl.MinStubCount; i++)
							{
								IVirtualDeviceTemplate cardStubDevTemp
									= stub.VirtualDeviceStubTemplate.SubDeviceTemplates[0];

								IDevice cardStubDev = Device.CreateDevice(cardStubDevTemp, bInitStubs);
								device.AddDevice(cardStubDev);
							}
							break;
						}
					}
				}
			}
			return device;
		}
		/// <summary>
		/// With no template, every existing stub is emptied and removed. Removing index 0 until the
		/// count reaches zero avoids changing the list while enumerating it.
		/// </summary>
		private void InitStubs()
		{
			if (_virtualDeviceTemplate == null)
			{
				while (this.Stubs.Count != 0)
				{
					this.Stubs[0].Children.Clear();
					this.Stubs.Remove(this.Stubs[0]);
				}
				return;
			}

			IDeviceStub stub;
			foreach (IVirtualDeviceTemplateStubType st in _virtualDeviceTemplate.StubTypes)
			{
				stub = new DeviceStub(this, st);
				this.Stubs.Add(stub);
			}
		}


        /// <summary>
        /// Depth-first search for a slot that accepts the device's template Id. Each stub is tested
        /// directly before its existing children are searched, and earlier stubs, with their whole
        /// subtrees, win over later ones. Returns the stub that took the device, or null if no slot
        /// in this subtree accepts it.
        /// </summary>
        public IDeviceStub AddDevice(IDevice device)
        {
            foreach (IDeviceStub stub in _stubs)
            {
                foreach (IVirtualDeviceTemplate subDevice in stub.VirtualDeviceStubTemplate.SubDeviceTemplates)
                {
                    if (device.VirtualDeviceTemplate.Id == subDevice.Id)
                    {
                        stub.Children.Add(device);
                        return stub;
                    }
                }

                foreach (IDevice sub in stub.Children)
                {
                    IDeviceStub ret = sub.AddDevice(device);
                    if (ret != null)
                        return ret;
                }
            }
            return null;
        }    

		/// <summary>
		/// Keeps the stub's back-reference in step: it is cleared when the stub leaves the list and
		/// set to this device when a stub joins.
		/// </summary>
		void _stubs_Removed(object sender, ListWithEventsEventArg<IDeviceStub> e)
		{
			e.Value.Parent = null;
		}

		void _stubs_Added(object sender, ListWithEventsAddedEventArg<IDeviceStub> e)
		{
			e.Value.Parent = this;
		}
		#region IDevice Member
        public virtual string IndividualAddress
        {
            get { return "undefined"; }
        }

        public IVirtualDevice VirtualDevice
		{
			get { return _virtualDevice; }
			// Keeps a two-way link between this device and its virtual device. The field is
			// cleared before tmp.Device = null. If the virtual device's setter then calls back
			// into this one with null, the reference check returns at once and the loop ends.
			// Projected mirrors whether a link exists.
			set 
			{
				if (object.ReferenceEquals(value, _virtualDevice))
					return;
				if (_virtualDevice != null)
				{
					IVirtualDevice tmp = _virtualDevice;
					_virtualDevice = null;
					tmp.Device = null;
				}
				_virtualDevice = value;
				if (value != null)
				{
					_virtualDevice.Device = this;
				}
				_deviceState.Projected = !object.ReferenceEquals(value, null);
				
			}
		}

        private DeviceState _deviceState = new DeviceState(false);

        private string _sortText = "";
        public string SortText
        {
            get { return _sortText; }
            set { _sortText = value; }
        }
		public IVirtualDeviceTemplate VirtualDeviceTemplate
		{
			get { return _virtualDeviceTemplate; }
		}

		public IDeviceStub Parent
		{
			get { return _parent; }
			set 
			{
				// Moves the device between stub child lists. It leaves the old list, and it joins
				// the new one only when absent, so a new parent that already lists it gets no
				// duplicate.
				if (Object.ReferenceEquals(this.Parent, value))
					return;

				if (_parent != null)
				{
					_parent.Children.Remove(this);
				}
				if ((value != null) && (!value.Children.Contains(this)))
				{
					value.Children.Add(this);
				}
				_parent = value;
			}
		}
		ListWithEvents<IDeviceStub> _stubs = new ListWithEvents<IDeviceStub>();
		public ListWithEvents<IDeviceStub> Stubs
		{
			get { return _stubs; }
		}
		#endregion
		#region INameNameSpace
		/// <summary>
		/// Falls back to an empty string when the device has no template.
		/// </summary>
		public override string SymbolId
		{
            get
            {
                if (VirtualDeviceTemplate == null)
                    return "";
                else
                    return VirtualDeviceTemplate.SymbolId;
            }
		}
		#endregion

		#region IDevice Member
        /// <summary>
        /// The parent device is two steps up, through the owning stub. A top-level device gets
        /// null.
        /// </summary>
        public IDevice GetParentDevice()
		{
			if (this.Parent != null)
				return this.Parent.Parent;
			return null;
		}

		#endregion

		#region ICommon Member
        public XmlLibraryMappingFunctions.DeviceClass DeviceClass
        {
            get { return _virtualDeviceTemplate.DeviceClass; }
        }


		#endregion
		#region IDisplayName Member

		public override sealed string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				// Only a real change is stored and raises DisplayNameChanged; assigning the same
				// name is silent.
				if (value != base.Name)
				{
					base.Name = value;
					if (DisplayNameChanged != null)
						DisplayNameChanged(this, EventArgs.Empty);
				}
			}
		}

		public string DisplayName
		{
            get { return Name; }
		}

		#endregion
		#region IAttributed Members

		public AttributeList GetAttributes()
		{
            return this._attributes;
		}

        Attributes.AttributeValues _attributeValues = new AttributeValues();
		protected AttributeList _attributes;

		public object GetAttributeValue(IAttribute attribute)
		{
			return _attributeValues.GetValue(attribute);
		}

		/// <summary>
		/// Read-only parameters throw. Attributes not in this device's list, compared with
		/// AttributeEqualityComparer, are ignored silently. Only a value the store reports as
		/// changed raises AttributeValueChanged and marks the device dirty.
		/// </summary>
		public void SetAttributeValue(IAttribute attribute, object value) 
		{
			if (attribute.ParameterTemplate.ParameterType.IsReadOnly)
				throw new InvalidOperationException("Cannot set the value of a read-only attribute");

			if(!GetAttributes().Contains(attribute, AttributeEqualityComparer.Instance))
                return;

			if (_attributeValues.SetValue(attribute, value))
			{
				OnAttributeValueChanged(this, attribute);
                IsDirty = true;
			}

			return;
		}

        /// <summary>
        /// Drops the stored value without raising AttributeValueChanged or touching IsDirty.
        /// </summary>
        public void RemoveAttributeValue(IAttribute attribute)
        {
            _attributeValues.RemoveValue(attribute);
        }
		public event EventHandler<AttributeValueChangedEventArgs> AttributeValueChanged;

		protected virtual void OnAttributeValueChanged(IAttributed attributed, IAttribute attribute)
		{
			if (AttributeValueChanged != null)
				AttributeValueChanged(this, new AttributeValueChangedEventArgs(attributed, attribute));
		}

		/// <summary>
		/// Returns the change as a command instead of applying it, so a caller can run it through
		/// the command system. The list always holds exactly this one command.
		/// </summary>
		public List<CommandInfrastructure.ICommand> CreateSetAttributeValueCommands(IAttribute attribute, object value)
		{
			return new List<CommandInfrastructure.ICommand>
			{
				new DaliControl.Core.Attributes.Commands.SetAttributeValueCommand
				{	Attribute = attribute,
					Subject = this,
					Value = value,
				}
			};
		}

		#endregion
		#region IHasPropertyPresentation Members

		public PPTabGroup RootPP { get; set; }

		#endregion
		#region IHasHelp Members

		public string HelpContext
		{
			get { return VirtualDeviceTemplate.ParameterHelpId; }
		}

		#endregion
		#region IDevice Members



		public bool Disabled
		{
			get
			{
				return _deviceState.Disabled;
			}
			set
			{
				_deviceState.Disabled = value;
			}
		}

        public bool Identified
        {
            get
            {
                return _deviceState.Identified;
            }
            set
            {
                _deviceState.Identified = value;
            }
        }

        public DeviceState GetDeviceState()
        {
            return _deviceState;
        }

        // Used for Drawing
        public DeviceState GetDrawDeviceState()
        {
            // IF SimpleCommand -> GetDeviceState on simple command parent device
            if (DeviceClass == XmlLibraryMappingFunctions.DeviceClass.simpleCommand &&
                !object.ReferenceEquals(this.Parent, null) && !object.ReferenceEquals(this.Parent.Parent, null))
            {
                // A simple command with a parent device draws with that parent's own state object,
                // not a copy, so its own flags are ignored.
                return this.Parent.Parent.GetDeviceState();
            }
            // IF New Version. In an SS (IndividualPort) all devices must be marked (disabled). In old Version, disabled Lop or Dali
            // are not shown.
            if (DeviceClass == XmlLibraryMappingFunctions.DeviceClass.DSDt2 ||
                DeviceClass == XmlLibraryMappingFunctions.DeviceClass.ssLoop ||
                DeviceClass == XmlLibraryMappingFunctions.DeviceClass.ssDali)
            {
                // Only a disabled parent device changes the result, giving a copy of this device's
                // state with Disabled set. An enabled parent falls through to the later checks.
                if (!object.ReferenceEquals(this.Parent, null) && !object.ReferenceEquals(this.Parent.Parent, null))
                {
                    DeviceState ptrState = this.Parent.Parent.GetDeviceState();
                    if (ptrState.Disabled)
                    {
                        return new DeviceState(_deviceState) { Disabled = ptrState.Disabled };
                    }
                }
            }
            // IF Card or SSCard -> Are Children identified AND any child not present?
            if (DeviceClass == XmlLibraryMappingFunctions.DeviceClass.card ||
                DeviceClass == XmlLibraryMappingFunctions.DeviceClass.ssCard)
            {
                // Combines direct children only, using their own states rather than their draw
                // states. For example, an identified card with one unidentified child draws as
                // unidentified, and one child with Error_NotPresent marks the whole card not
                // present. A card with no children returns an unchanged copy.
                if (!object.ReferenceEquals(Stubs, null))
                {
                    DeviceState rv = new DeviceState(_deviceState);
                    foreach (IDeviceStub stub in Stubs)
                    {
                        if (!object.ReferenceEquals(stub, null) && !object.ReferenceEquals(stub.Children, null))
                        {
                            foreach (IDevice subDevice in stub.Children)
                            {
                                DeviceState state = subDevice.GetDeviceState();
                                rv.Identified = rv.Identified && state.Identified;
                                rv.Error_General = rv.Error_General || state.Error_General;
                                rv.Error_NotPresent = rv.Error_NotPresent || state.Error_NotPresent;
                            }
                        }
                    }
                    return rv;
                }
            }

            // All other devices return the live state object, so changes a caller makes to it
            // alter this device.
            return _deviceState;
        }

        /// <summary>
        /// Stored inverted as Error_NotPresent, so setting DeviceFound to true clears that error
        /// flag.
        /// </summary>
        public bool DeviceFound
        {
            get
            {
                return !_deviceState.Error_NotPresent;
			}
			set
			{
                _deviceState.Error_NotPresent = !value;
			}
		}

		public bool DisabledOrNotFound
		{
			get
			{
				return !this.DeviceFound || this.Disabled;
			}
		}

		#endregion
		#region ICommon Members


		public event EventHandler DisplayNameChanged;

		public override string NamespaceID
		{
			get { return "Device"; }
		}

		#endregion

        #region IGroup Member
        /// <summary>
        /// Pre-order walk that adds dev and then each child sharing dev's own GroupId. A child from
        /// another group is skipped with its whole subtree, even if devices below it match again.
        /// </summary>
        private void GetDeviceGroupRecursive(IDevice dev, List<IDevice> list)
        {
            list.Add(dev);
            foreach (IDeviceStub stub in dev.Stubs)
            {
                foreach (IDevice child in stub.Children)
                {
                    if (child.VirtualDeviceTemplate.GroupId == dev.VirtualDeviceTemplate.GroupId)
                    {
                        GetDeviceGroupRecursive(child, list);
                    }
                }
            }
        }

        /// <summary>
        /// Results by direction: OnlyDown gives this device and its group below. OnlyUp gives this
        /// device and then each same-group ancestor, nearest first. UpAndDown gives the ancestors
        /// topmost first, then this device and its group below. RootOnly gives just the topmost
        /// same-group ancestor, or this device when there is none.
        /// </summary>
        public IEnumerable<IDevice> GetDeviceGroup(TraverseGroupTreeDirection direction)
        {
            List<IDevice> devices = new List<IDevice>();

            IDevice root = this;

            // The climb compares every ancestor with this device's GroupId. It stops at the first
            // parent device from another group or at the top of the tree.
            if (direction != TraverseGroupTreeDirection.OnlyDown)
            {
                if (direction != TraverseGroupTreeDirection.UpAndDown &&
                    direction != TraverseGroupTreeDirection.RootOnly &&
                    direction != default(TraverseGroupTreeDirection))
                {
                    // Upward traversal includes the device itself
                    devices.Add(root);
                }

                // Walk up tree
                while (root.Parent != null && root.Parent.Parent != null &&
                    root.Parent.Parent.VirtualDeviceTemplate.GroupId == this.VirtualDeviceTemplate.GroupId)
                {
                    root = root.Parent.Parent;
                    if (direction == TraverseGroupTreeDirection.OnlyUp || direction == TraverseGroupTreeDirection.UpAndDown)
                    {
                        devices.Add(root);
                    }
                }
                if (direction == TraverseGroupTreeDirection.RootOnly)
                {
                    devices.Add(root);
                }
            }

            // Walk Down Tree
            if (direction == TraverseGroupTreeDirection.UpAndDown)
            {
                // Reversing puts the topmost ancestor first. Root is reset so that the downward
                // walk starts at this device instead of adding the ancestors a second time.
                devices.Reverse();
                root = this;
            }
            if (direction != TraverseGroupTreeDirection.OnlyUp && direction != TraverseGroupTreeDirection.RootOnly)
            {
                GetDeviceGroupRecursive(root, devices);
            }

            return devices;
        }
        #endregion
    }
}
