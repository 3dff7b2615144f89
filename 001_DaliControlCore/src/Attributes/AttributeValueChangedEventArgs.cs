/*
 * Carries which attributed subject saw a value change and for which attribute. Both properties are
 * settable, so handlers can replace either after construction.
 */
using System;

namespace DaliControl.Core.Attributes
{
    [System.Diagnostics.DebuggerStepThrough]
    public class AttributeValueChangedEventArgs : EventArgs
    {
        private IAttributed subject;
        private IAttribute attribute;

        public AttributeValueChangedEventArgs(IAttributed subject, IAttribute attribute)
        {
            this.subject = subject;
            this.attribute = attribute;
        }

        public IAttributed Subject { get => subject; set => subject = value; }
        public IAttribute Attribute { get => attribute; set => attribute = value; }
    }
}
