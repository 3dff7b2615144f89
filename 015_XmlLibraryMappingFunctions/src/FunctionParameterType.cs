/*
 * Models one function parameter element. Its attributes live in a
 * FunctionParameterTypeAttributeList, and it has two optional child lists, one for parameter
 * conditions and one for a min/max calculation. Both constructors register the two child lists in
 * _alElementList, and the list-info constructor also builds the element's own text value. The
 * ITemplateParameter members read attribute values and resolve ID references through IdDictionary,
 * so referenced parameters and type definitions must be registered there before those properties
 * are read. They return null when the condition list is empty, the calculation list is empty, or a
 * Min/Max reference is blank.
 */
using System;
using System.Collections.Generic;

using Log;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// C# class for XML element FunctionParameter.<br/>
    /// XML schema documentation: Function parameters.
    /// </summary>
    public class FunctionParameterType : CustomElementBase, ITemplateParameter, IIdRo
    {
        /* element variables */
        protected ParameterConditionTypeList _listParameterConditionType;
        /// <summary>
        /// Holds MinMaxCalculation children; the interface view exposes only the first entry of
        /// this list.
        /// </summary>
        protected MinMaxCalculationTypeList _listMinMaxCalculationType;

        /// <summary>
        /// Parameterless constructor: it sets up the attributes and child lists but, unlike the
        /// list-info constructor, creates no value attribute of its own.
        /// </summary>
        public FunctionParameterType() : base("", "FunctionParameter", "", ClassNameEnumeration.FunctionParameterType)
        {
            _attributeList = new FunctionParameterTypeAttributeList(this);

            /* Initializing variables of this element */
            _listParameterConditionType = new ParameterConditionTypeList("", "ParameterCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listMinMaxCalculationType = new MinMaxCalculationTypeList("", "MinMaxCalculation", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            /* Add variables to list */
            _alElementList = new List<ListBase>(2);
            _alElementList.Add(_listParameterConditionType);
            _alElementList.Add(_listMinMaxCalculationType);
        }

        /// <summary>
        /// Used when a list creates this element from its element info; the info's default value
        /// and usage feed the value attribute, which is typed Parameter_t.
        /// </summary>
        public FunctionParameterType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.FunctionParameterType)
        {
            _attributeList = new FunctionParameterTypeAttributeList(this);

            /* Value */
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "Parameter_t");

            /* Initializing variables of this element */
            _listParameterConditionType = new ParameterConditionTypeList("", "ParameterCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listMinMaxCalculationType = new MinMaxCalculationTypeList("", "MinMaxCalculation", "", "", XmlElementUsage.xuOptional, this, 1, 1);

            /* Add variables to list */
            _alElementList = new List<ListBase>(2);
            _alElementList.Add(_listParameterConditionType);
            _alElementList.Add(_listMinMaxCalculationType);
        }

        /// <summary>
        /// Creates a new XML object of ParameterConditionType.
        /// </summary>
        /// <returns>New XML object of ParameterConditionType.</returns>
        public ParameterConditionType AddNewParameterCondition()
        {
            return _listParameterConditionType.AddNewParameterCondition();
        }

        /// <summary>
        /// Creates a new XML object of MinMaxCalculationType.
        /// </summary>
        /// <returns>New XML object of MinMaxCalculationType.</returns>
        public MinMaxCalculationType AddNewMinMaxCalculation()
        {
            return _listMinMaxCalculationType.AddNewMinMaxCalculation();
        }

        /// <summary>
        /// Get the sub element ParameterCondition.
        /// </summary>
        public ParameterConditionTypeList ParameterCondition
        {
            get
            {
                return _listParameterConditionType;
            }
        }

        /// <summary>
        /// Get the sub element MinMaxCalculation.
        /// </summary>
        public MinMaxCalculationTypeList MinMaxCalculation
        {
            get
            {
                return _listMinMaxCalculationType;
            }
        }

        /// <summary>
        /// Get the attribute value.
        /// </summary>
        public XmlAttribString Value
        {
            get
            {
                // Hard cast of the base _value field; the list-info constructor is the one that
                // stores an XmlAttribString here.
                return (XmlAttribString)_value;
            }
        }

        /// <summary>
        /// Get the attributes.
        /// </summary>
        public new FunctionParameterTypeAttributeList Attributes
        {
            get
            {
                // The cast holds as long as the field contains a
                // FunctionParameterTypeAttributeList, which is what both constructors and the
                // typed setter assign.
                return (FunctionParameterTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }

        #region ITemplateParameter
        /// <summary>
        /// Id of this parameter.
        /// </summary>
        public string Id
        {
            get
            {
                return Attributes.Id.Value;
            }
        }

        /// <summary>
        /// Name of this parameter.
        /// </summary>
        public string Name
        {
            get
            {
                return Attributes.Name.Value;
            }
        }

        /// <summary>
        /// Must this parameter be set by any device or is this a fix value.
        /// </summary>
        public bool DeviceValueOverwrites
        {
            get
            {
                return Attributes.DeviceValueOverwrites.Value;
            }
        }

        /// <summary>
        /// Type of this parameter.
        /// </summary>
        public IParameterTypeDefinition ParameterType
        {
            get
            {
                // Resolves the ParameterTypeIdRef attribute through IdDictionary; the explicit
                // cast throws InvalidCastException if the element found there does not implement
                // IParameterTypeDefinition.
                return (IParameterTypeDefinition)IdDictionary[Attributes.ParameterTypeIdRef.Value];
            }
        }

        /// <summary>
        /// Defines the condition when this parameter will be visible.
        /// </summary>
        IClassReference[] ITemplateParameter.ParameterCondition
        {
            get
            {
                // Inside this explicit implementation, ParameterCondition means the public list
                // property. An empty list gives null rather than an empty array, so callers of the
                // interface must test for null.
                if (ParameterCondition.Count == 0)
                {
                    return null;
                }

                // Builds a fresh array on every read, in list order; for example, two conditions
                // give a two-element array with the first condition at index 0. Writing into the
                // array does not change the list.
                IClassReference[] temp = new IClassReference[ParameterCondition.Count];
                for (int i = 0; i < ParameterCondition.Count; i++)
                {
                    temp[i] = ParameterCondition[i];
                }

                return temp;
            }
        }

        /// <summary>
        /// Defines how to calculate min and max value of this parameter.
        /// </summary>
        IClassReference ITemplateParameter.MinMaxCalculation
        {
            get
            {
                if (MinMaxCalculation.Count == 0)
                {
                    return null;
                }

                // Only the first calculation is exposed; the child list was created with minOccurs
                // 1 and maxOccurs 1 arguments.
                return MinMaxCalculation.First;
            }
        }

        /// <summary>
        /// Can be used to get the min parameter via attribute "MinParameterIdRef".
        /// This attribute is optional. In that case the calculation node must be used.
        /// </summary>
        public ITemplateParameter MinParameter
        {
            get
            {
                // A null or empty reference means there is no min parameter, and null is returned.
                // Any other value must be a key in IdDictionary whose element implements
                // ITemplateParameter, or the cast throws.
                if (!string.IsNullOrEmpty(Attributes.MinParameterIdRef.Value))
                {
                    return (ITemplateParameter)IdDictionary[Attributes.MinParameterIdRef.Value];
                }

                return null;
            }
        }

        /// <summary>
        /// Can be used to get the max parameter via attribute "MaxParameterIdRef".
        /// This attribute is optional. In that case the calculation node must be used.
        /// </summary>
        public ITemplateParameter MaxParameter
        {
            get
            {
                // Same rule as MinParameter, applied to the MaxParameterIdRef attribute.
                if (!string.IsNullOrEmpty(Attributes.MaxParameterIdRef.Value))
                {
                    return (ITemplateParameter)IdDictionary[Attributes.MaxParameterIdRef.Value];
                }

                return null;
            }
        }
        #endregion //ITemplateParameter
    }

}
