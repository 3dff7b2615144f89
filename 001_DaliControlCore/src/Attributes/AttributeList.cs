/*
 * Holds an ordered list of attribute objects and answers lookups by template name, template Id,
 * template object or parameter-type Id, each returning the first match or null. The main
 * constructor builds one attribute per parameter template, picking the attribute class from the
 * parameter type. At the same time it clears the given value store and fills it with each
 * attribute's default for the attributed object. Enum parameters become a dynamic enum when the
 * type carries dynamic enum data, and otherwise an enum filled with the template's listed values.
 * The list allows duplicates and keeps insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Log;
using System.Diagnostics;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    /// <summary>
    /// List of all available attributes. It contains methods for managing the list.
    /// </summary>
    public class AttributeList : IAttributeList, IEnumerable<IAttribute>
    {
        private List<IAttribute> attributes;

        /// <summary>
        /// Constructor for creating a new list.
        /// </summary>
        public AttributeList(params IAttribute[] attributes)
        {
            this.attributes = new List<IAttribute>(attributes);
        }

        /// <summary>
        /// Marked as an error, so any call to this constructor fails to compile; it writes into a
        /// plain dictionary keyed by attribute object rather than into AttributeValues.
        /// </summary>
        [Obsolete("Use the other constructor instead", true)]
        public AttributeList(XmlLibraryMappingFunctions.ITemplateParameter[] ParameterArray, Dictionary<IAttribute, object> attributeValues, IAttributed attributed)
        {
            if (attributes != null)
            {
                return;
            }

            this.attributes = new List<IAttribute>();
            attributeValues.Clear();
            IAttribute attr;
            EnumAttribute enumAttr;
            
            foreach (ITemplateParameter parameterTempl in ParameterArray)
            {
                switch (parameterTempl.ParameterType.Type)
                {
                    case ParameterTypeEnum.Boolean:
                        attr = new BoolAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Integer:
                        attr = new IntegerAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Double:
                        attr = new DoubleAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.String:
                        attr = new StringAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Color:
                        attr = new ColorAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Enum:
                        if (parameterTempl.ParameterType.EnumValueDynamic != null)
                        {
                            attr = new DynamicEnumAttribute(parameterTempl);
                            break;
                        }
                        enumAttr = new EnumAttribute(parameterTempl);
                        attr = enumAttr;
                        foreach (IEnumValue enumValue in attr.ParameterTemplate.ParameterType.EnumValue.EnumValues)
                        {
                            enumAttr.AddEnumerant(enumValue.Id, enumValue.Value, enumValue.Name);
                        }
                        break;
                    case ParameterTypeEnum.Time:
                        attr = new StringAttribute(parameterTempl);
                        attributeValues[attr] = "LogTime fehlt noch " +parameterTempl.ParameterType.MaxDurationTime.ToString() + " " + parameterTempl.ParameterType.MinDurationTime.ToString();
                        break;
                    default:
                        Logger.SLogByLine(TraceLevel.Error, "Unknown parameter type");
                        // An unknown type is logged and then aborts construction with the type
                        // name as the exception's parameter name.
                        throw new ArgumentOutOfRangeException(parameterTempl.ParameterType.Type.ToString());
                }

                attributes.Add(attr);
                attributeValues[attr] = attr.GetDefaultValue(attributed);
            }
        }

        public AttributeList(XmlLibraryMappingFunctions.ITemplateParameter[] ParameterArray, AttributeValues attributeValues, IAttributed attributed)
        {
            if (attributes != null)
            {
                return;
            }

            this.attributes = new List<IAttribute>();
            // Clearing first means the store ends up holding only values for this template array,
            // not values left from earlier use.
            attributeValues.Clear();
            IAttribute attr;
            EnumAttribute enumAttr;

            foreach (ITemplateParameter parameterTempl in ParameterArray)
            {
                switch (parameterTempl.ParameterType.Type)
                {
                    case ParameterTypeEnum.Boolean:
                        attr = new BoolAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Integer:
                        attr = new IntegerAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Double:
                        attr = new DoubleAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.String:
                        attr = new StringAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Color:
                        attr = new ColorAttribute(parameterTempl);
                        break;
                    case ParameterTypeEnum.Enum:
                        // A dynamic enum takes precedence over listed values, and no enumerants
                        // are copied for it here.
                        if (parameterTempl.ParameterType.EnumValueDynamic != null)
                        {
                            attr = new DynamicEnumAttribute(parameterTempl);
                            break;
                        }
                        enumAttr = new EnumAttribute(parameterTempl);
                        attr = enumAttr;
                        // Copies each listed value's id, value and name into the enum attribute,
                        // in the template's order.
                        foreach (IEnumValue enumValue in attr.ParameterTemplate.ParameterType.EnumValue.EnumValues)
                        {
                            enumAttr.AddEnumerant(enumValue.Id, enumValue.Value, enumValue.Name);
                        }
                        break;
                    case ParameterTypeEnum.Time:
                        // Scene log times are held as a text attribute.
                        attr = new StringAttribute(parameterTempl);
                        attributeValues.SetValue(attr, "LogTime fehlt noch " + parameterTempl.ParameterType.MaxDurationTime.ToString() + " " + parameterTempl.ParameterType.MinDurationTime.ToString());
                        break;
                    default:
                        // Format arguments place the parameter Id at {1} and the attributed object
                        // at {0}.
                        Logger.SLogByLine(TraceLevel.Error, "Unknown parameter type {1} in {0}", attributed, parameterTempl.Id);
                        // Attributes built before the failing template have already written their
                        // defaults into the store, so the store is left partly filled.
                        throw new ArgumentOutOfRangeException(parameterTempl.ParameterType.Type.ToString());
                }


                attributes.Add(attr);
                // Every attribute starts at its type's default. The store is keyed by template Id,
                // so two templates with the same Id share one stored value and the later default
                // wins, while the list keeps both attributes.
                attributeValues.SetValue(attr, attr.GetDefaultValue(attributed));
            }
        }

        #region IAttributeList Members

        /// <summary>
        /// Compares template names exactly (case-sensitive); with several matches the earliest
        /// added wins.
        /// </summary>
        public IAttribute GetAttributeByName(string name)
        {
            return attributes.Where(attr => attr.ParameterTemplate.Name == name).FirstOrDefault();
        }

        /// <summary>
        /// Matches on the parameter type's Id, not the template Id, so many attributes can match;
        /// only the first is returned.
        /// </summary>
        public IAttribute GetAttributeByParameterTypeId(String Id)
        {
            return attributes.Where(attr => attr.ParameterTemplate.ParameterType.Id == Id).FirstOrDefault();
        }

        public void Add(IAttribute attribute)
        {
            attributes.Add(attribute);
        }

        /// <summary>
        /// A null list is ignored; no duplicate check is made, so adding a list twice doubles its
        /// entries.
        /// </summary>
        public void AddRange(IAttributeList attributeList)
        {
            if (attributeList != null)
            {
                attributes.AddRange(attributeList);
            }
        }

        /// <summary>
        /// List lookup uses each attribute's own Equals, not AttributeEqualityComparer, so a
        /// different object with the same template Id is not found unless the attribute class says
        /// otherwise.
        /// </summary>
        public bool Contains(IAttribute attribute)
        {
            return attributes.Contains(attribute);
        }

        public int IndexOf(IAttribute attribute)
        {
            return attributes.IndexOf(attribute);
        }

        /// <summary>
        /// Out-of-range indexes throw ArgumentOutOfRangeException from the underlying List.
        /// </summary>
        public IAttribute this[int index]
        {
            get
            {
                return attributes[index];
            }
            set
            {
                attributes[index] = value;
            }
        }

        public IAttribute GetAttributeByParameterTemplate(ITemplateParameter paramTempl)
        {
            // Compares template references, so an equal but separate template object does not
            // match; use the Id overload for that.
            return attributes.Where(attr => attr.ParameterTemplate == paramTempl).FirstOrDefault();
        }

        public IAttribute GetAttributeByParameterTemplate(String paramTemplId)
        {
            return attributes.Where(attr => attr.ParameterTemplate.Id == paramTemplId).FirstOrDefault();
        }

        public int Count
        {
            get
            {
                return attributes.Count;
            }
        }

        #endregion

        #region IEnumerable<IAttribute> Members

        /// <summary>
        /// Removes only the first occurrence; an attribute that is not present is silently ignored.
        /// </summary>
        public void Remove(IAttribute attribute)
        {
            attributes.Remove(attribute);
        }

        /// <summary>
        /// The parameter hides the field, hence this.attributes below; each element removes at most
        /// one occurrence.
        /// </summary>
        public void RemoveRange(IEnumerable<IAttribute> attributes)
        {
            foreach (IAttribute attribute in attributes)
            {
                this.attributes.Remove(attribute);
            }
        }

        /// <summary>
        /// Returns the List's own enumerator, so adding or removing attributes during enumeration
        /// throws InvalidOperationException.
        /// </summary>
        IEnumerator<IAttribute> IEnumerable<IAttribute>.GetEnumerator()
        {
            return attributes.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return attributes.GetEnumerator();
        }

        #endregion
    }
}
