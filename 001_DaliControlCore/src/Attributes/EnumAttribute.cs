/*
 * Turns parameter choice lists into attribute values. EnumAttribute keeps a fixed list, filled by
 * AddEnumerant, that maps each value to a display name and to a string id. It checks values
 * against that list and against the template's per-value flags. DynamicEnumAttribute instead asks
 * a helper object, built from the template's class reference, for the list on every call and
 * passes the owning object, so the choices can differ per owner. Both store a value as its
 * ToString text: the fixed list reads it back as an integer, while the dynamic one returns the
 * text unless it matches the default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DaliControl.Core.Collections;
using DaliControl.Core.Expressions;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    [DebuggerStepThrough]
    public class EnumAttribute : BaseAttribute
    {
        public EnumAttribute(ITemplateParameter paramTempl)
            : base(paramTempl)
        {
        }

        /// <summary>
        /// Maps a specific value to its display name.
        /// </summary>
        private readonly BidiDictionary<object, string> enumMapping = new BidiDictionary<object, string>();

        /// <summary>
        /// Maps each enumerant id to its value; only GetEnumerantById reads it.
        /// </summary>
        private readonly Dictionary<string, object> idToEnumerantMapping = new Dictionary<string, object>();

        /// <summary>
        /// A repeated value or id overwrites the earlier entry in that map, so the last call wins.
        /// </summary>
        public virtual void AddEnumerant(string id, object value, string displayName)
        {
            enumMapping[value] = displayName;
            idToEnumerantMapping[id] = value;
        }

        /// <summary>
        /// A value is valid only when it is a key in the mapping and no matching template entry is
        /// marked invalid; template entries that don't match the value are ignored.
        /// </summary>
        public override bool IsValidValue(IAttributed attributed, object value)
        {
            if (!(value is int) || !enumMapping.ContainsKey((int)value))
                return false;

            if (ParameterTemplate.ParameterType.EnumValue != null)
            {
                foreach (IEnumValue enumValue in ParameterTemplate.ParameterType.EnumValue.EnumValues)
                {
                    if (enumValue.Value.Equals(value) && !enumValue.IsValidValue)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a fresh array, so callers can't change the mapping through it.
        /// </summary>
        public virtual object[] GetAllEnumerants(IAttributed attributed)
        {
            return new List<object>(enumMapping.Keys).ToArray();
        }

        /// <summary>
        /// Throws ArgumentException when the value has no display name, whereas the dynamic
        /// subclass returns an empty string instead.
        /// </summary>
        public virtual string GetDisplayNameForEnumerant(IAttributed attributed, object value)
        {
            string result;
            if (!enumMapping.TryGetValue(value, out result))
                throw new ArgumentException("No display string for enum value " + value, "value");

            return result;
        }

        /// <summary>
        /// The reverse lookup through the bidirectional map, also throwing when the name is
        /// unknown.
        /// </summary>
        public virtual object GetEnumerantForDisplayName(IAttributed attributed, string displayName)
        {
            object result;
            if (!enumMapping.TryGetKey(displayName, out result))
                throw new ArgumentException("No enum value for display string " + displayName, "value");

            return result;
        }

        /// <summary>
        /// Refuses values that fail IsValidValue, so only listed values are written.
        /// DeserializeValueFromString reads the text back with Convert.ToInt32, so 3 is stored as
        /// "3" and read back as 3.
        /// </summary>
        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            if (!IsValidValue(attributed, value))
                throw new ArgumentException("Invalid values for this type of attribute cannot be serialized", "value");

            return value.ToString();
        }

        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            return Convert.ToInt32(s);
        }

        public virtual object GetEnumerantById(string enumerantId)
        {
            object result;
            if (idToEnumerantMapping.TryGetValue(enumerantId, out result))
                return result;

            throw new ArgumentException("No enumerant with id " + enumerantId, "enumerantId");
        }

        /// <summary>
        /// Choice lists have no range: both limits are null and Constrain returns the value
        /// untouched, in line with SupportsMinMax being false.
        /// </summary>
        public override Object GetMinValue(IAttributed attributed)
        {
            return null;
        }

        public override Object GetMaxValue(IAttributed attributed)
        {
            return null;
        }

        public override Object Constrain(IAttributed attributed, Object value)
        {
            return value;
        }

        /// <summary>
        /// A template entry flagged as default wins. Otherwise the value whose display name sorts
        /// first is chosen; for example, {0: "Off", 1: "On"} gives 0 because "Off" sorts before
        /// "On". An empty mapping gives null.
        /// </summary>
        public override Object GetDefaultValue(IAttributed attributed)
        {
            if (ParameterTemplate.ParameterType.EnumValue != null)
            {
                foreach (IEnumValue enumValue in ParameterTemplate.ParameterType.EnumValue.EnumValues)
                {
                    if (enumValue.IsDefaultValue)
                        return enumValue.Value;
                }
            }

            return enumMapping.Keys.OrderBy(key => GetDisplayNameForEnumerant(attributed, key)).FirstOrDefault();
        }

        public override AttributeDataType DataType
        {
            get { return AttributeDataType.Enum;  }
        }

        public override bool SupportsMinMax
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Gets its choices from an IDynamicEnum helper at call time rather than from a stored list.
    /// Because AddEnumerant throws here, the base class maps stay empty.
    /// </summary>
    public class DynamicEnumAttribute : EnumAttribute
    {
        private readonly IDynamicEnum _dynamicEnum;

        /// <summary>
        /// Creates a new DynamicEnumAttribute instance.
        /// </summary>
        public DynamicEnumAttribute(ITemplateParameter paramTempl) : base(paramTempl)
        {
            // If the helper can't be built or isn't an IDynamicEnum, _dynamicEnum is null. Every
            // method below then falls back: no choices, every value invalid, empty names, and a
            // new plain object as the default.
            try
            {
                _dynamicEnum = ClassReferenceCreator.CreateClass(paramTempl.ParameterType.EnumValueDynamic) as IDynamicEnum;
            }
            catch (Exception exception)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Attributes\\DynamicEnumAttribute.cs", 33u, "DynamicEnumAttribute", exception, exception.Message);
                _dynamicEnum = null;
            }
        }

        /// <summary>
        /// Not allowed for dynamic enums
        /// </summary>
        public override void AddEnumerant(string id, object value, String displayName)
        {
            throw new InvalidOperationException("This method is not allowed for dynamic enums");
        }

        /// <summary>
        /// A value is valid only if the helper lists it for this owner and the helper's own check
        /// accepts it.
        /// </summary>
        public override bool IsValidValue(IAttributed attributed, object value)
        {
            if (_dynamicEnum == null)
            {
                return false;
            }

            var map = _dynamicEnum.GetEnumerantsToDisplayNames(attributed, this);
            return map.Keys.Contains(value) && _dynamicEnum.IsValidValue(attributed, this, value);
        }

        public override object[] GetAllEnumerants(IAttributed attributed)
        {
            if (_dynamicEnum == null)
            {
                return new object[] { };
            }

            var map = _dynamicEnum.GetEnumerantsToDisplayNames(attributed, this);
            return map.Keys.ToArray();
        }

        public override string GetDisplayNameForEnumerant(IAttributed attributed, object value)
        {
            if (_dynamicEnum == null)
            {
                return string.Empty;
            }
            string displayNameForEnumerant = _dynamicEnum.GetDisplayNameForEnumerant(attributed, this, value);
            if (displayNameForEnumerant == null)
            {
                displayNameForEnumerant = string.Empty;
            }
            return displayNameForEnumerant;
        }

        /// <summary>
        /// Scans the helper's map for the first entry whose name equals displayName and throws when
        /// none does. Without a helper it returns a new object that matches no enumerant.
        /// </summary>
        public override object GetEnumerantForDisplayName(IAttributed attributed, String displayName)
        {
            if (_dynamicEnum == null)
            {
                return new object();
            }

            var map = _dynamicEnum.GetEnumerantsToDisplayNames(attributed, this);
            var value = map.Where(enumerant => enumerant.Value == displayName).Select(enumerant => enumerant.Key).FirstOrDefault();
            if (value != null)
            {
                return value;
            }
            throw new ArgumentException("No enum value for display string " + displayName, "value");
        }

        /// <summary>
        /// Unlike the base class, writes any value without checking it against the list.
        /// </summary>
        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Text equal to the default's ToString comes back as the default object itself, so with
        /// default 3 the text "3" gives the boxed 3. Any other text, such as "5", stays a string.
        /// </summary>
        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            if (_dynamicEnum == null) return s;

            var defaultValue = _dynamicEnum.GetDefaultValue(attributed, this);
            return s == defaultValue.ToString() ? defaultValue : s;
        }

        /// <summary>
        /// Not allowed for dynamic enums
        /// </summary>
        public override Object GetEnumerantById(String enumerantId)
        {
            throw new InvalidOperationException("This method is not allowed for dynamic enums");
        }

        public override object GetDefaultValue(IAttributed attributed)
        {
            if (_dynamicEnum == null)
            {
                return new object();
            }

            return _dynamicEnum.GetDefaultValue(attributed, this);
        }
    }
}
