/*
 * Acts as a grouping node in the virtual device tree. Its name, symbol, sort text, tree visibility
 * and allowed child templates all come from a stub type template. The node itself owns only its
 * id, its parent and the list of child devices. Handlers on the child list set each added child's
 * Parent to this node and clear it on removal, so callers change membership through Children and
 * the back reference follows. The number of devices of a given template that may be added is
 * delegated to a rule object. That object is created on first use, either from the class the
 * template names or as a default.
 */
using System;
using DaliControl.Core.Util;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Collections;
using DaliControl.Core.Expressions;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.VirtualDevices
{
    /// <summary>
    /// Class to create device groups for easier handling in the virtual device tree
    /// </summary>
    public class VirtualDeviceStub : IVirtualDeviceStub
    {
        #region - Fields ---------------------------------------------------------------------

        /// <summary>
        /// Object containing the template of the device, such as name, sort text etc.
        /// </summary>
        private IVirtualDeviceTemplateStubType _stubType;

        /// <summary>
        /// Parent of the device group
        /// </summary>
        private IVirtualDevice _parent;

        /// <summary>
        /// Object that determines how many devices of a type (e.g. Bipro, PCD) are
        /// addable
        /// </summary>
        private IAddVirtualDevicePossible _addVirtualDevicePossible;

        /// <summary>
        /// Children of the device group
        /// </summary>
        private ListWithEvents<IVirtualDevice> _children = new ListWithEvents<IVirtualDevice>();

        /// <summary>
        /// Unique ID for each element
        /// </summary>
        private String _id = "";

        #endregion - Fields ------------------------------------------------------------------

        #region - Constructors ---------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stubType"> Object containing the vitual device template </param>
        public VirtualDeviceStub(
            IVirtualDeviceTemplateStubType stubType,
            IVirtualDevice parent
        )
        {
            // The parent is stored as given and may be null. The id is always generated fresh, and
            // callers restore a stored id through the Id setter.
            _stubType = stubType;
            _parent = parent;
            _id = IDCreator.CreateId();
            // These handlers are the only link between list membership and the children's Parent
            // property, so a child list replaced elsewhere would lose that link.
            _children.Added += new EventHandler<ListWithEventsAddedEventArg<IVirtualDevice>>(_children_Added);
            _children.Removed += new EventHandler<ListWithEventsEventArg<IVirtualDevice>>(_children_Removed);
        }

        #endregion - Constructors ------------------------------------------------------------

        #region Event Handling
        void _children_Removed(object sender, ListWithEventsEventArg<IVirtualDevice> e)
        {
            // Parent is cleared on removal whatever it held before, so a device moved to another
            // node must be removed here before it is added there.
            e.Value.Parent = null;
        }

        void _children_Added(object sender, ListWithEventsAddedEventArg<IVirtualDevice> e)
        {
            // An added child always points back to this node, even if its Parent was already set
            // to something else.
            e.Value.Parent = this;
        }
        #endregion Event Handling

        #region - IVirtualDevice members -----------------------------------------------------

        public string Name
        {
            get { return _stubType.Name; }
        }

        public string SymbolId
        {
            get { return _stubType.SymbolId; }
        }

        public string SortText
        {
            get { return _stubType.SortText; }
        }

        public String Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// The setter only stores the value. It does not add this node to the new parent's
        /// children.
        /// </summary>
        public IVirtualDevice Parent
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
        /// The live list is returned, so Add and Remove on it fire the parent-maintaining handlers
        /// above.
        /// </summary>
        public ListWithEvents<IVirtualDevice> Children
        {
            get
            {
                return _children;
            }
        }

        public bool VisibleInTree
        {
            get
            {
                return _stubType.VisibleInTree;
            }
        }

        /// <summary>
        /// Returns the template's array itself, so callers see exactly the templates the stub type
        /// allows.
        /// </summary>
        public IVirtualDeviceTemplate[] PossibleChildren
        {
            get
            {
                return _stubType.SubDeviceTemplates;
            }
        }

        public IVirtualDeviceTemplateStubType StubTypeTemplate
        {
            get { return _stubType; }
        }

        #endregion - IVirtualDevice members --------------------------------------------------

        /// <summary>
        /// This node is passed along so that the rule can look at its current children when it
        /// computes the limit.
        /// </summary>
        public int GetMaxAddableDevices(IVirtualDeviceTemplate deviceToAdd)
        {
            return AddVirtualDevicePossible.GetMaxAddableDevices(this, deviceToAdd);
        }

        private IAddVirtualDevicePossible AddVirtualDevicePossible
        {
            get
            {
                // After first use the cached rule is returned, so a later change to the template's
                // rule reference has no effect.
                if (_addVirtualDevicePossible != null)
                {
                    return _addVirtualDevicePossible;
                }

                // A template without a rule reference gets DefaultAddVirtualDevicePossible.
                if (_stubType.AddVirtualDevicePossible == null)
                {
                    _addVirtualDevicePossible = new DefaultAddVirtualDevicePossible();
                }
                else
                {
                    // The class named by the template is created and cast. If it does not
                    // implement IAddVirtualDevicePossible, the cast throws an InvalidCastException
                    // on first use.
                    _addVirtualDevicePossible = (IAddVirtualDevicePossible)ClassReferenceCreator.CreateClass(_stubType.AddVirtualDevicePossible);
                }

                return _addVirtualDevicePossible;
            }
        }
    }
}
