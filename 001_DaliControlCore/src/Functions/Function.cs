/*
 * A function placed in the project, built from its function template: one stub per template stub,
 * one connection per template connection, the template's parameters as attributes with their
 * property pages, and the function check the template names (the base check if it names none).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Expressions;
using DaliControl.Core.FunctionCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Functions
{
    public class Function : Common.Common, IFunction
    {
        private IFunctionTemplate _functionTemplate;
        private IFunctionStub[] _stubs;
        private IFunctionConnection[] _connections;
        private IFunctionCheck _functionCheck;
        /// <summary>
        /// The same store is handed to the AttributeList in the constructor. The list and
        /// GetAttributeValue, SetAttributeValue and RemoveAttributeValue therefore work on one set
        /// of values.
        /// </summary>
        private AttributeValues _attributeValues = new AttributeValues();
        private AttributeList _attributes;

        /// <summary>
        /// The steps run in order, and PPCreator comes last. It is handed the function itself, so
        /// stubs, connections, check and attributes are all set by the time it runs.
        /// </summary>
        public Function(IFunctionTemplate functionTemplate)
        {
            _functionTemplate = functionTemplate;
            _stubs = functionTemplate.Stubs.Select(s => (IFunctionStub)new FunctionStub(s, this)).ToArray();
            // A template whose Connections is null gives an empty array. The field is set only
            // here, so Connections never returns null.
            _connections = (functionTemplate.Connections ?? new IFunctionTemplateConnection[0])
                .Select(c => (IFunctionConnection)new FunctionConnection(this, c)).ToArray();
            // If the object created from the template's FunctionCheck is not an IFunctionCheck, or
            // is null, the as-cast yields null and a BaseFunctionCheck is used instead.
            _functionCheck = ClassReferenceCreator.CreateClass(functionTemplate.FunctionCheck) as IFunctionCheck ?? new BaseFunctionCheck();
            // Results start at the default value; FunctionCheckResults has a public setter for
            // later updates.
            FunctionCheckResults = FunctionCheckResults.Default;
            _attributes = new AttributeList(functionTemplate.FunctionTemplateParameter, _attributeValues, this);
            PPCreator.CreatePPHierarchy(this, functionTemplate.ParameterPresentationDefinition);
        }

        public IFunctionTemplate FunctionTemplate { get { return _functionTemplate; } }
        public IFunctionStub[] Stubs { get { return _stubs; } }
        public IFunctionConnection[] Connections { get { return _connections; } }
        public IFunctionCheck FunctionCheck { get { return _functionCheck; } }
        public FunctionCheckResults FunctionCheckResults { get; set; }

        public override string Name
        {
            get { return base.Name; }
            set
            {
                // Only a real change is stored and raises DisplayNameChanged; assigning the same
                // name again does nothing. DisplayName mirrors Name, and this setter is the only
                // place in the class that raises the event.
                if (value != base.Name)
                {
                    base.Name = value;
                    if (DisplayNameChanged != null)
                    {
                        DisplayNameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public string DisplayName { get { return Name; } }
        public event EventHandler DisplayNameChanged;
        /// <summary>
        /// SymbolId and HelpContext are read from the template on each access, so every function
        /// built from one template shares them.
        /// </summary>
        public override string SymbolId { get { return _functionTemplate.SymbolId; } }
        public override string NamespaceID { get { return "Function"; } }
        public string HelpContext { get { return _functionTemplate.ParameterHelpId; } }
        public PPTabGroup RootPP { get; set; }

        public AttributeList GetAttributes()
        {
            return _attributes;
        }

        public object GetAttributeValue(IAttribute attribute)
        {
            return _attributeValues.GetValue(attribute);
        }

        /// <summary>
        /// A read-only parameter type throws before anything else. An attribute not in this
        /// function's list, compared with AttributeEqualityComparer, is ignored without error. The
        /// event and IsDirty follow only when SetValue returns true.
        /// </summary>
        public void SetAttributeValue(IAttribute attribute, object value)
        {
            if (attribute.ParameterTemplate.ParameterType.IsReadOnly)
            {
                throw new InvalidOperationException("Cannot set the value of a read-only attribute");
            }
            if (!_attributes.Contains(attribute, AttributeEqualityComparer.Instance))
            {
                return;
            }
            if (_attributeValues.SetValue(attribute, value))
            {
                if (AttributeValueChanged != null)
                {
                    AttributeValueChanged(this, new AttributeValueChangedEventArgs(this, attribute));
                }
                IsDirty = true;
            }
        }

        /// <summary>
        /// Unlike SetAttributeValue, removal checks neither read-only state nor membership, raises
        /// no event and leaves IsDirty unchanged.
        /// </summary>
        public void RemoveAttributeValue(IAttribute attribute)
        {
            _attributeValues.RemoveValue(attribute);
        }

        public event EventHandler<AttributeValueChangedEventArgs> AttributeValueChanged;

        /// <summary>
        /// This does not change the value itself. It returns a single SetAttributeValueCommand for
        /// this function, so the change can run through the command system and be undone.
        /// </summary>
        public List<ICommand> CreateSetAttributeValueCommands(IAttribute attribute, object value)
        {
            return new List<ICommand> { new SetAttributeValueCommand { Attribute = attribute, Subject = this, Value = value } };
        }

        /// <summary>
        /// A connection is possible when any one stub can take the connectable. A function with no
        /// stubs always answers false, and the same holds for the device and group overloads below.
        /// </summary>
        public bool CanPotentiallyConnect(IFunctionConnectable connectable)
        {
            return _stubs.Any(s => s.CanPotentiallyConnect(connectable));
        }

        public bool CanPotentiallyConnect(IVirtualDevice device)
        {
            return _stubs.Any(s => s.CanPotentiallyConnect(device));
        }

        public bool CanPotentiallyConnect(IGroupCommon group)
        {
            return _stubs.Any(s => s.CanPotentiallyConnect(group));
        }
    }
}
