/*
 * An object with parameters (attributes) shown and edited in the parameters panel: its attribute
 * list, their values, the commands that set a value, and the property-page tree built for it.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;

namespace DaliControl.Core.Attributes
{
    public interface IAttributed : IDisplayName
    {
        AttributeList GetAttributes();
        object GetAttributeValue(IAttribute attribute);
        void SetAttributeValue(IAttribute attribute, object value);
        void RemoveAttributeValue(IAttribute attribute);
        event EventHandler<AttributeValueChangedEventArgs> AttributeValueChanged;
        List<ICommand> CreateSetAttributeValueCommands(IAttribute attribute, object value);
        PPTabGroup RootPP { get; set; }
        string HelpContext { get; }
    }

    /// <summary>
    /// A name to show for an object, its symbol, and an event when the name changes.
    /// </summary>
    public interface IDisplayName : ISymbolId
    {
        string DisplayName { get; }
        event EventHandler DisplayNameChanged;
    }
}
