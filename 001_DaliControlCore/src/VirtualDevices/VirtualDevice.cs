/*
 * Represents one plan device built from a template: Initialize creates one stub per template stub,
 * and the constructor then wraps the template parameters and a value store in an attribute list
 * and builds the parameter presentation tree. Event handlers on the group list and the
 * function-connection list mirror each change into the other side, so both ends list each other.
 * Device, Group and Parent tie the instance into the surrounding model, and GetVirtualDeviceGroup
 * walks the tree of devices with the same template GroupId upward through parent stubs and
 * downward through stub children.
 */
namespace DaliControl.Core.VirtualDevices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using XmlLibraryMappingFunctions;

    using Log;

    using DaliControl.Core.Collections;
    using DaliControl.Core.Attributes;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Attributes.Commands;
    using DaliControl.Core.Interfaces;
    using DaliControl.Core.Devices;
    using DaliControl.Core.TemplateManager;
    using DaliControl.Core.Shapes;
    using DaliControl.Core.Groups;
    using DaliControl.Core.Buildings;
    using DaliControl.Core.Attributes.PP;
    using DaliControl.Core.Functions;

    /// <summary>
    /// Klasse fuer einen virtuellen Verraeter.
    /// </summary>
    public partial class VirtualDevice : 
        PlanElement,               
        IVirtualDevice
    {
        /// <summary>
        /// Default state to be returned by GetDeviceState.
        /// </summary>
        private static readonly DeviceState _DEFAULT_DEVICE_STATE = new DeviceState(true);

        /// <summary>
        /// Event fuer Aenderung des Namens - nach <see cref="DisplayName"/>&gt;string&lt;.        
        /// </summary>
        public event EventHandler DisplayNameChanged;
        
        /// <summary>
        /// Dictionary fuer die At/Va-Paare die dieser VirtualDevice besitzt.
        /// </summary>
        private AttributeValues _attributeValues = new AttributeValues();

        /// <summary>
        /// Das TemplateObjekt fuer den virtuellen Verraeter.
        /// </summary>
        private IVirtualDeviceTemplate _virtualDeviceTemplate;

        /// <summary>
        /// Liste von IAttribute.
        /// </summary>
        private AttributeList _attributes;

        /// <summary>
        /// Die Stubs von diesem Verraeter.
        /// </summary>
        private IVirtualDeviceStub[] _virtualDeviceStubs;

        /// <summary>
        /// Liste von IGroup.
        /// </summary>
        private IListWithEvents<IGroupCommon> _groups = new ListWithEvents<IGroupCommon>();

        /// <summary>
        /// Eltern-Gruppe.
        /// </summary>
        private IGroupCommon _parentGroup;

        /// <summary>
        /// Die aktuelle Mapping-Vorlage.
        /// </summary>
        private IRoleMappingTemplate _roleMapping;

        /// <summary>
        /// Die aktuelle Rolle.
        /// </summary>
        private IRoleTemplate _currentRole;

        /// <summary>
        /// Alle Verbindungen zwischen Stubs.
        /// </summary>
        /// <value>Verbindungen.</value>
        private IVirtualDeviceConnection[] _connections;

        /// <summary>
        /// Device dazu.
        /// </summary>
        private IDevice _device;

        /// <summary>
        /// Die Liste der Funktions-Verbindungen.
        /// </summary>
        private IListWithEventsAndParameter<IFunctionStub, IRoleTemplate> _functionConnections
            = new ListWithEventsAndParameter<IFunctionStub, IRoleTemplate>();

        /// <summary>
        /// Die aktuelle IVirtualDeviceStub.
        /// </summary>
        private IVirtualDeviceStub _parent;

        /// <summary>
        /// Logger.
        /// </summary>
        private static Logger _log = new Logger("VirtualDevice");

        /// <summary>
        /// Ideal-Konstruktor.
        /// </summary>
        /// <param name="virtualDeviceTemplate"></param>
        public VirtualDevice(IVirtualDeviceTemplate virtualDeviceTemplate)
        {
            // Order matters: Initialize sets the template, the AttributeList and CreatePPHierarchy
            // read it, and the PP hierarchy is built last so the attributes already exist.
            Shape = ShapeFactory.CreateNewShape(ShapeType.Point);

            Initialize(virtualDeviceTemplate, true);

            _functionConnections.Added += new EventHandler<ListWithEventsAndParameterAddedEventArg<IFunctionStub, IRoleTemplate>>(_functionConnections_Added);
            _functionConnections.Removed += new EventHandler<ListWithEventsEventArg<IFunctionStub>>(_functionConnections_Removed);
            _groups.Added += new EventHandler<ListWithEventsAddedEventArg<IGroupCommon>>(_groups_Added);
            _groups.Removed += new EventHandler<ListWithEventsEventArg<IGroupCommon>>(_groups_Removed);
            _groups.ItemChanged += new EventHandler<CommonChangedEventArgs<IGroupCommon>>(_groups_ItemChanged);

            _attributes = new AttributeList(this.VirtualDeviceTemplate.VirtualDeviceTemplateParameter, 
                _attributeValues, this);

            PPCreator.CreatePPHierarchy(this, VirtualDeviceTemplate.ParameterPresentationDefinition);
        }

        /// <summary>
        /// Konstruktor, der die Initialize Methode
        /// mit übergebenem Parameter aufruft.
        /// </summary>
        /// <param name="virtualDeviceTemplate"></param>
        /// <param name="bInitializeConnections"></param>
        public VirtualDevice(IVirtualDeviceTemplate virtualDeviceTemplate, bool bInitializeConnections)
        {
            // Subscribes to the function-connection and group events like the constructor above,
            // so group adds and removals on this instance update the groups' Children.
            Shape = ShapeFactory.CreateNewShape(ShapeType.Point);

            Initialize(virtualDeviceTemplate, bInitializeConnections);

            _functionConnections.Added += new EventHandler<ListWithEventsAndParameterAddedEventArg<IFunctionStub, IRoleTemplate>>(_functionConnections_Added);
            _functionConnections.Removed += new EventHandler<ListWithEventsEventArg<IFunctionStub>>(_functionConnections_Removed);
            _groups.Added += new EventHandler<ListWithEventsAddedEventArg<IGroupCommon>>(_groups_Added);
            _groups.Removed += new EventHandler<ListWithEventsEventArg<IGroupCommon>>(_groups_Removed);

            _attributes = new AttributeList(this.VirtualDeviceTemplate.VirtualDeviceTemplateParameter,
                _attributeValues, this);

            PPCreator.CreatePPHierarchy(this, VirtualDeviceTemplate.ParameterPresentationDefinition);
        }

        #region CTransaction

        /// <summary>
        /// Call-back des Events <see cref="IListWithEvents.Removed"/> von <see cref="Groups"/>.
        /// </summary>
        private void _groups_Removed(object sender, ListWithEventsEventArg<IGroupCommon> e)
        {
            // Removes this device only when it is present, so a group that already dropped it
            // causes no second removal.
            if (e.Value.Children.Contains(this))
            {
                e.Value.Children.Remove(this);
            }
        }

        /// <summary>
        /// Call-back des Events <see cref="IListWithEvents.Added"/> von <see cref="Groups"/>.
        /// </summary>
        private void _groups_Added(object sender, ListWithEventsAddedEventArg<IGroupCommon> e)
        {
            // The Contains check keeps the device from being listed twice in a group's Children.
            if (!e.Value.Children.Contains(this))
            {
                e.Value.Children.Add(this);
            }
        }

        /// <summary>
        /// Call-back des Events <see cref="IListWithEventsAndParameter.Added"/> von <see cref="FunctionConnections"/>
        /// werden die <see cref="FunctionConnections"/> in der referenzierten <see cref="IFunctionStub"/> eingetragen.
        /// </summary>
        private void _functionConnections_Added(object sender, ListWithEventsAndParameterAddedEventArg<IFunctionStub, IRoleTemplate> e)
        {
            // Registers this device in the function stub together with the role parameter supplied
            // with the connection, unless it is already listed.
            if (!e.Value.VirtualDevices.Contains(this))
            {
                e.Value.VirtualDevices.Add(this, e.Parameter);
            }
        }

        /// <summary>
        /// Call-back des Events Removed von <see cref="FunctionConnections"/>
        /// werden die <see cref="FunctionConnections"/> in der referenzierten <see cref="IFunctionStub"/> geloescht.
        /// </summary>
        private void _functionConnections_Removed(object sender, ListWithEventsEventArg<IFunctionStub> e)
        {
            // Unregisters this device from the function stub so that both sides stay consistent
            // after a removal.
            if (e.Value.VirtualDevices.Contains(this))
            {
                e.Value.VirtualDevices.Remove(this);
            }
        }

        #endregion

        #region Dependent Plan Elements

        /// <summary>
        /// Die PlanElemte die von diesem abhängig sind.
        /// </summary>
        /// <returns>Die PlanElemte die von diesem abhängig sind.</returns>
        public override IEnumerable<IPlanElement> GetDependentPlanElements()
        {
            // Collects this device and every device below it with the same template GroupId, then
            // removes this device, so only its descendants are returned. Example: with B over C
            // (same group) and D (other group), B yields [C].
            List<IPlanElement> depPes = new List<IPlanElement>();
            
            depPes.AddRange(GetVirtualDeviceGroup(
                TraverseGroupTreeDirection.OnlyDown).Cast<IPlanElement>());
            depPes.Remove(this);

            return depPes;
        }

        #endregion

        #region ToString Infos fuer Logging

        /// <summary>
        /// Der Text fuer diese Instanz.
        /// </summary>
        /// <returns>Der Text.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("VirtualDevice name({0}) id({1} templateId({2}))", Name, Id, VirtualDeviceTemplate.Id);
            return sb.ToString();
        }

        #endregion

        #region OnAttributeValueChanged

        /// <summary>
        /// Feuert das Event <see cref="AttributeValueChanged"/> mit den Parametern <paramref name="subject"/> und <paramref name="attribute"/>.
        /// </summary>
        /// <param name="subject">Das Objekt, das geändert wurde.</param>
        /// <param name="attribute">Das Attribut, das geändert wurde.</param>
        protected virtual void OnAttributeValueChanged(IAttributed subject, IAttribute attribute)
        {
            if (AttributeValueChanged != null)
                AttributeValueChanged(this, new AttributeValueChangedEventArgs(subject, attribute));
        }

        #endregion

        #region Placement

        /// <summary>
        /// Das Item zur <see cref="LightFixture.LightPoints"/> hinzufuegen oder entfernen.
        /// </summary>
        /// <param name="newPlacement">The new placement.</param>
        protected override void ChangePlacement(Placement newPlacement)
        {
		    // Update light fixture of placement, not of VirtualDevice, as no light fixture reference is needed in the Virtual Device
		    // If we need such an reference, then we need also an update routine to set the LightFixture reference to null if the placement changed.
	
            if (VirtualDeviceTemplate.LightFixtureType == XmlLibraryMappingFunctions.LightFixtureType.DALI)
            {
                // Placement still refers to the old placement here, because base.ChangePlacement
                // runs last; reordering would unassociate from the new fixture instead.
                if (!object.ReferenceEquals(Placement, null) && Placement.LightFixture != null )
                    Placement.LightFixture.LightPoints.Unassociate(this);

                if (!object.ReferenceEquals(newPlacement, null) && newPlacement.LightFixture != null)
                    newPlacement.LightFixture.LightPoints.Associate(this);
            }

            base.ChangePlacement(newPlacement);
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Innere Initialisierung.
        /// </summary>
        /// <param name="virtualDeviceTemplate">Das Vorlage-Objekt des virtuellen Verraeters.</param>
        /// <param name="bInitializeConnections">Verbindungen anlegen? (nur bei Neu-Anlage).</param>
        private void Initialize(IVirtualDeviceTemplate virtualDeviceTemplate, bool bInitializeConnections)
        {
            // The template must be set before the constructor builds the AttributeList and the PP
            // hierarchy, because both read VirtualDeviceTemplate.
            _virtualDeviceTemplate = virtualDeviceTemplate;

            // create all stubs that exist in the template
            IVirtualDeviceTemplateStubType[] tpls =
                TemplateManager.GetStubsInVirtualDeviceTemplate(
                virtualDeviceTemplate.Id);

            // The array has exactly one slot per template stub, and each new stub receives this
            // device as its owner.
            _virtualDeviceStubs = new IVirtualDeviceStub[tpls.Count()];

            int index = 0;
            foreach (IVirtualDeviceTemplateStubType tpl in tpls)
            {
                _virtualDeviceStubs[index++] = new VirtualDeviceStub(tpl, this);
            }

            // Marks a newly built device as changed.
            IsDirty = true;
        }

        #endregion

        #region IPlanElement Member

        /// <summary>
        /// Die components und indirekt verbundenen Pläne.
        /// </summary>
        public override List<IPlanElement> ConnectedPlanElements
        {
            get
            {
                // Returns the live list itself, so callers that modify it change this device's
                // state.
                return _lConnectedPlanElements;
            }
        }

        /// <summary>
        /// Die Liste der verbindenen PlaneElements.
        /// </summary>
        private List<IPlanElement> _lConnectedPlanElements = new List<IPlanElement>();

        /// <summary>
        /// Alle IVirtualDeviceConnection&apos;s.
        /// </summary>
        public IVirtualDeviceConnection[] Connections
        {
            get
            {
                return _connections;
            }
        }

        /// <summary>
        /// Liefert die FunctionConnections.
        /// </summary>
        public IListWithEventsAndParameter<IFunctionStub, IRoleTemplate> FunctionConnections
        {
            get
            {
                return _functionConnections;
            }
        }

        /// <summary>
        /// Die aktuelle Rolle.
        /// </summary>
        public IRoleTemplate CurrentRole
        {
            // A group's role overrides this device's own role, so setting CurrentRole has no
            // visible effect while Group is non-null.
            get
            {
                if (Group != null)
                {
                    return Group.CurrentRole;
                }

                return _currentRole;
            }
            set
            {
                _currentRole = value;
            }
        }

        /// <summary>
        /// Der Typ.
        /// </summary>
        public override PlanElementType PlanElementType
        {
            get
            {
                // Always Point, and the setter ignores any value assigned.
                return PlanElementType.Point;
            }
            set
            {
            }
        }

        /// <summary>
        /// SymbolId abfragen.
        /// </summary>
        public override string SymbolId
        {
            get
            {
                return VirtualDeviceTemplate.SymbolId;
            }
        }

        /// <summary>
        /// Eigenschaft <see cref="IVirtualDevice.SubDevices"/> ermittelt IVirtualDeviceList.
        /// </summary>
        public List<IVirtualDevice> SubDevices
        {
            get
            {
                // A new list is built on every call, holding only the direct children of all stubs
                // in stub order, not deeper descendants.
                List<IVirtualDevice> subDevices = new List<IVirtualDevice>();
                
                foreach(IVirtualDeviceStub stub in Stubs)
                {
                    subDevices.AddRange(stub.Children);
                }

                return subDevices;
            }
        }

        #endregion

        #region IVirtualDevice Member

        /// <summary>
        /// Das RoleMappingTemplate.
        /// </summary>
        public IRoleMappingTemplate CurrentRoleMapping
        {
            get
            {
                return _roleMapping;
            }
            set
            {
                _roleMapping = value;
            }
        }

        /// <summary>
        /// AreStubConnectionsPossible.
        /// </summary>
        public bool AreStubConnectionsPossible()
        {
            // With no function connections there is nothing to restrict, so connections count as
            // possible.
            if (FunctionConnections.Count == 0)
                return true;

            // Only the first function connection's stub template is checked, and CurrentRole must
            // be non-null when any connection exists.
            IFunctionTemplateRole foundRole = null;

            // get all roles from function template
            foreach (IFunctionTemplateRole functionRole in FunctionConnections[0].StubTemplate.Roles)
            {
                // get specific role used
                if (functionRole.Role.Id == CurrentRole.Id)
                {
                    // keep role info
                    foundRole = functionRole;
                    break;
                }
            }

            if (foundRole == null)
            {
                // The error is logged with this device's identity before the exception is thrown,
                // so callers must be ready for the exception.
                _log.LogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\VirtualDevices\VirtualDevice.cs",
                    303, "no role found - Parent({0}) Id({1})", Parent != null ? (object)Parent.Id : null, Id);
                throw new Exception("no role found");
            }

            // The matched role's MultipleStubUse decides whether further stub connections are
            // allowed.
            return foundRole.MultipleStubUse;
        }

        #endregion

        #region IDrawableElement Member

        /// <summary>
        /// Liefert, ob die Vorlage des virtuellen Verraeters im Plan sichtbar ist.
        /// </summary>
        public override bool VisibleInPlan
        {
            get
            {
                return VirtualDeviceTemplate.IsVisibleInPlan;
            }
        }

        #endregion

        #region IId-Ereignis

        /// <summary>
        /// Der XML-Namespace ID dieses Objektes (XSD): "VirtualDevice" .
        /// </summary>
        public override string NamespaceID
        {
            get
            {
                return "VirtualDevice";
            }
        }

        #endregion

        /// <summary>
        /// Das Vorlage-Objekt des virtuellen Verraeters.
        /// </summary>
        public IVirtualDeviceTemplate VirtualDeviceTemplate
        {
            get
            {
                return _virtualDeviceTemplate;
            }
        }

        /// <summary>
        /// Zustand des dahinter liegenden Device abfragen.
        /// </summary>
        /// <returns>Der Zustand.</returns>
        public DeviceState GetDeviceState()
        {
            // Without an attached device, the shared default state is returned instead of null.
            if (object.ReferenceEquals(_device, null))
                return _DEFAULT_DEVICE_STATE;

            return _device.GetDeviceState();
        }

        /// <summary>
        /// Zustand des dahinter liegenden Device-Netzwerks (aufs Zeichnen bezogen) abfragen.
        /// </summary>
        /// <returns>Der Zustand.</returns>
        public DeviceState GetDrawDeviceState()
        {
            if (object.ReferenceEquals(_device, null))
                return _DEFAULT_DEVICE_STATE;

            return _device.GetDrawDeviceState();
        }

        /// <summary>
        /// Die Stubs.
        /// </summary>
        public IVirtualDeviceStub[] Stubs
        {
            get
            {
                return _virtualDeviceStubs;
            }
        }

        /// <summary>
        /// Liefert bzw. setz Den Parent (IVirtualDeviceStub).
        /// </summary>
        public IVirtualDeviceStub Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        /// <summary>
        /// Das ConnectionPointSetTemplate des VirtualDeviceTemplate.
        /// </summary>
        public IConnectionPointSetTemplate ActiveConnectionPointSet
        {
            get
            {
                return VirtualDeviceTemplate.ConnectionPointSet;
            }
        }

        /// <summary>
        /// Das Device.
        /// </summary>
        public IDevice Device
        {
            get
            {
                return _device;
            }

            set
            {
                // Returning early on the same reference stops endless back-and-forth when the
                // device's own VirtualDevice setter calls back into this property.
                if (object.ReferenceEquals(_device, value))
                    return;

                if (_device != null)
                {
                    IDevice dev = _device;
                    // The field is cleared before the old device is told, so a call back that sets
                    // this property to null hits the early return.
                    _device = null;
                    dev.VirtualDevice = null;
                }

                _device = value;

                if (_device != null)
                {
                    // Links the new device back to this one, so both sides point at each other.
                    _device.VirtualDevice = this;
                }
            }
        }

        #region IAttributed Member

        /// <summary>
        /// Liefert die Attribute von diesem.
        /// </summary>
        public AttributeList GetAttributes()
        {
            return _attributes;
        }

        /// <summary>
        /// Den zum <paramref name="attribute"/> &apos;s von diesem gehörenden Wert abfragen.
        /// </summary>
        /// <param name="attribute">Das Attribut.</param>
        /// <returns>Der Wert.</returns>
        public object GetAttributeValue(IAttribute attribute)
        {
            return _attributeValues.GetValue(attribute);
        }

        /// <summary>
        /// Den zum <paramref name="attribute"/> &apos;s von diesem gehörenden Wert setzten,
        /// dabei OnAttributeValueChanged bei Änderung anstossen.
        /// </summary>
        /// <param name="attribute">Das Attribut.</param>
        /// <param name="value">Der Wert.</param>
        public void SetAttributeValue(IAttribute attribute, object value)
        {
            // Read-only parameters are refused with an exception before any other check runs.
            if (attribute.ParameterTemplate.ParameterType.IsReadOnly)
            {
                throw new InvalidOperationException("Cannot set the value of a read-only attribute");
            }

            AttributeList attrList = GetAttributes();
            // An attribute that is not part of this device's list is ignored silently, without an
            // exception.
            if (!attrList.Contains(attribute, AttributeEqualityComparer.Instance))
                return;

            // The event and the dirty flag only follow a real change reported by the value store,
            // so writing an equal value raises nothing.
            bool bChanged = _attributeValues.SetValue(attribute, value);
            if (bChanged == true)
            {
                OnAttributeValueChanged(this, attribute);
                IsDirty = true;
            }
        }

        /// <summary>
        /// Eintrag zu Attribut aus _attributeValues entfernen.
        /// Bedeutet, _attributeValues.ContainsKey(<paramref name="attribute"/>) wird danach false liefern.
        /// </summary>
        /// <param name="attribute">Das Attribut.</param>
        public void RemoveAttributeValue(IAttribute attribute)
        {
            // Removes the stored value without raising AttributeValueChanged and without setting
            // IsDirty.
            _attributeValues.RemoveValue(attribute);
        }

        /// <summary>
        /// Event, das nach einer Änderung durch <see cref="SetAttributeValue"/> feuert.
        /// </summary>
        public event EventHandler<AttributeValueChangedEventArgs> AttributeValueChanged;

        #endregion

        /// <summary>
        /// Liefert bzw. setzt den <see cref="Name"/>&gt;Namen&lt; des virtlls, dabei sollte nach Änderung <see cref="DisplayNameChanged"/>&gt;Event feuern&lt;.
        /// </summary>
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Assigning the current name does nothing, so DisplayNameChanged only fires on a
                // real change.
                if (base.Name != value)
                {
                    base.Name = value;

                    // signalize display name changed event on name changed
                    if (DisplayNameChanged != null)
                    {
                        DisplayNameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Der Anzeigename, entspricht <see cref="Name"/>.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        #region INoticeStateProvider Member

        /// <summary>
        /// Erzeuge Liste von ICommand mit <see cref="SetAttributeValueCommand"/> fuer &lt;<paramref name="attribute"/>&gt;
        /// und &lt;<paramref name="value"/>&gt; an diesem <see cref="IVirtualDevice"/> (<see cref="SetAttributeValueCommand.Subject"/>).
        /// </summary>
        /// <param name="attribute"> Übergabe-Parameter Attribut (für Ziel-Knoten).</param>
        /// <param name="value">Übergabe-Parameter Wert (Inhalt des Ziel-Knotens).</param>
        /// <returns>Die Commands.</returns>
        public List<ICommand> CreateSetAttributeValueCommands(IAttribute attribute, object value)
        {
            // Only builds the command without running it, so the value changes only when a caller
            // executes the command.
            return new List<ICommand> 
            { 
                new SetAttributeValueCommand() 
                { 
                    Attribute = attribute, 
                    Subject = this, 
                    Value = value
                }
            };
        }

        #endregion

        /// <summary>
        /// Liefert bzw. setzt das Gruppen-Top-Objekt.
        /// </summary>
        public PPTabGroup RootPP
        {
            get;
            set;
        }

        /// <summary>
        /// Der Kontext-Text hierzu.
        /// </summary>
        public string HelpContext
        {
            get
            {
                return VirtualDeviceTemplate.ParameterHelpId;
            }
        }

        /// <summary>
        /// Liste von IGroup.
        /// </summary>
        public IListWithEvents<IGroupCommon> Groups
        {
            get
            {
                return _groups;
            }
        }

        /// <summary>
        /// Die Eltern-Gruppe, Setter trifft
        /// ggf. Maßnahmen auf vorhandene Eltern-Gruppe.
        /// </summary>
        /// <remarks>
        /// Vor dem Setzen wird diese Instanz aus den Kindern der bisherigen
        /// Eltern-Gruppe entfernt und den Kindern der neuen hinzugefügt.
        /// </remarks>
        public IGroupCommon Group
        {
            get
            {
                return _parentGroup;
            }
            set
            {
                // Detaches from the old group before attaching to the new one; setting the same
                // group again removes the device and adds it back.
                if (_parentGroup != null && _parentGroup.Children.Contains(this))
                {
                    _parentGroup.Children.Remove(this);
                }

                if (value != null && !value.Children.Contains(this))
                {
                    value.Children.Add(this);
                }

                _parentGroup = value;
            }
        }
        
        /// <summary>
        /// Den Baum zum VD holen - hier rekursiv über die Stubs (Filter: <see cref="IVirtualDeviceTemplate.GroupId"/>).
        /// </summary>
        /// <param name="dev">Der VD zum Anschauen.</param>
        /// <param name="list">Die Liste der VD&apos;s des Baumes.</param>
        private void GetVirtualDeviceGroupRecursive(IVirtualDevice dev, List<IVirtualDevice> list)
        {
            // Depth-first and pre-order: the device comes before its children, and any child with
            // a different template GroupId is skipped together with its subtree.
            list.Add(dev);

            foreach(IVirtualDeviceStub stub in dev.Stubs)
            {
                foreach(IVirtualDevice vd in stub.Children)
                {
                    if (vd.VirtualDeviceTemplate.GroupId == dev.VirtualDeviceTemplate.GroupId)
                    {
                        GetVirtualDeviceGroupRecursive(vd, list);
                    }
                }
            }
        }

        /// <summary>
        /// Gruppe des aktuellen Devices, ggf. iterativ über mehrere Gruppen, 
        /// aufgrund von Group-ID-Eintrag im Mapping-File des VD.
        /// </summary>
        /// <returns>Die virtuellen Verraeter.</returns>
        public IEnumerable<IVirtualDevice> GetVirtualDeviceGroup(TraverseGroupTreeDirection direction)
        {
            // virtual device list
            List<IVirtualDevice> groupVdList = new List<IVirtualDevice>();

            // start with current virtual device
            IVirtualDevice vd = this;

            // switch depending on direction
            switch (direction)
            {
                // OnlyDown - means no up - therefore non of them
                case TraverseGroupTreeDirection.OnlyDown:          
                    // nop
                    break;

                // UpAndDown - same as OnlyUp
                case TraverseGroupTreeDirection.UpAndDown:

                // default, RootOnly - same as OnlyUp
                case TraverseGroupTreeDirection.RootOnly:
                // OnlyUp has no case label of its own and lands here together with UpAndDown,
                // RootOnly and any other value.
                default:

                // OnlyUp - add device as root in any case
                // switch to root and add devices on these
                // iterations
                if (direction == TraverseGroupTreeDirection.OnlyUp)
                {
                    // OnlyUp lists the starting device first and then each ancestor, e.g. from C
                    // under B under A: [C, B, A].
                    groupVdList.Add(vd);
                }

                // walk up until no up is here
                while ((vd.Parent != null) &&
                    (vd.Parent.Parent != null) &&
                       (vd.Parent.Parent.VirtualDeviceTemplate.GroupId == vd.VirtualDeviceTemplate.GroupId))
                {
                    vd = vd.Parent.Parent;

                    // add only on OnlyUp and UpAndDown
                    if ((direction == TraverseGroupTreeDirection.OnlyUp) ||
                        (direction == TraverseGroupTreeDirection.UpAndDown))
                    {
                        groupVdList.Add(vd);
                    }
                }

                // if RootOnly add 
                if (direction == TraverseGroupTreeDirection.RootOnly)
                {
                    // RootOnly returns just the top device, which is this device itself when it
                    // has no matching ancestor.
                    groupVdList.Add(vd);
                }
           
                     break;
            }

            // handle both - reverse order of return list
            if (direction == TraverseGroupTreeDirection.UpAndDown)
            {
                // UpAndDown collected ancestors from nearest to topmost; reversing puts the root
                // first, and resetting vd starts the descent at this device, e.g. [A, B] and then
                // C with its descendants.
                groupVdList.Reverse();

                vd = this;
            }

            // all but RootOnly and OnlyUp add descendants
            if (direction != TraverseGroupTreeDirection.OnlyUp &&
               direction != TraverseGroupTreeDirection.RootOnly)
            {
                // Any other enum value also reaches here, with vd left on the topmost device, so
                // it returns that root and its same-group subtree.
                GetVirtualDeviceGroupRecursive(vd, groupVdList);
            }

            return groupVdList;
        }        
    }
}
