using System;
using System.Collections.Generic;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    /// <summary>
    /// Stores current values keyed by template Id string, so any attribute object with the same
    /// template Id reads and writes the same slot.
    /// </summary>
    public class AttributeValues
    {
        Dictionary<string, object> values = new Dictionary<string, object>();

        public void Clear()
        {
            values.Clear();
        }

        public object GetValue(IAttribute attribute)
        {
            if (values.TryGetValue(attribute.ParameterTemplate.Id, out object res))
            {
                return res;
            }
            // A missing entry and a stored null both yield null.
            return null;
        }

        public bool SetValue(IAttribute attribute, object value)
        {
            // Returns false without writing when the stored value Equals the new one, e.g. a
            // stored boxed true against true; a missing key always writes and returns true.
            if (values.TryGetValue(attribute.ParameterTemplate.Id, out object oldValue) && Equals(oldValue, value))
            {
                return false;
            }
            values[attribute.ParameterTemplate.Id] = value;
            return true;
        }

        public void RemoveValue(IAttribute attribute)
        {
            values.Remove(attribute.ParameterTemplate.Id);
        }
    }
}
