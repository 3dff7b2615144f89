/*
 * Virtual device parameter element that serves as an ITemplateParameter. It exposes its
 * attributes, resolves its parameter type and its minimum and maximum parameters by id through
 * IdDictionary, and offers its condition and min/max calculation child lists. Both constructors
 * build the same two child lists and register them with the condition list first. Only the import
 * constructor adds a value attribute, with schema type Parameter_t. Lookups run on every property
 * read, so they see the dictionary's current content.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    public class VirtualDeviceParameterType : CustomElementBase, ITemplateParameter, IIdRo
	{
		protected ParameterConditionTypeList _listParameterConditionType;
		protected MinMaxCalculationTypeList _listMinMaxCalculationType;
        public VirtualDeviceParameterType() : base("", "VirtualDeviceParameter", "", ClassNameEnumeration.VirtualDeviceParameterType)
        {
			_attributeList = new VirtualDeviceParameterTypeAttributeList(this);
			// Both child lists get Optional usage and occurrence bounds 1 and 1.
			_listParameterConditionType = new ParameterConditionTypeList("", "ParameterCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listMinMaxCalculationType = new MinMaxCalculationTypeList("", "MinMaxCalculation", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listParameterConditionType);
			_alElementList.Add(_listMinMaxCalculationType);
		}
		
		/// <summary>
		/// Creation of <i>VirtualDeviceParameterType</i> with Import from file.
		/// </summary>
		public VirtualDeviceParameterType(ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.VirtualDeviceParameterType)
		{
			_attributeList = new VirtualDeviceParameterTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "Parameter_t");
			_listParameterConditionType = new ParameterConditionTypeList("", "ParameterCondition", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_listMinMaxCalculationType = new MinMaxCalculationTypeList("", "MinMaxCalculation", "", "", XmlElementUsage.xuOptional, this, 1, 1);
			_alElementList = new List<ListBase>(2);
			_alElementList.Add(_listParameterConditionType);
			_alElementList.Add(_listMinMaxCalculationType);
		}
		/// <summary>
		/// Delegates to the condition list, so the new element is created by that list's
		/// AddNewParameterCondition.
		/// </summary>
		public ParameterConditionType AddNewParameterCondition()
		{
			return _listParameterConditionType.AddNewParameterCondition();
		}
		
		public MinMaxCalculationType AddNewMinMaxCalculation()
		{
			return _listMinMaxCalculationType.AddNewMinMaxCalculation();
		}
		
		public ParameterConditionTypeList ParameterCondition { get { return _listParameterConditionType; } }
		public MinMaxCalculationTypeList MinMaxCalculation { get { return _listMinMaxCalculationType; } }
		public XmlAttribString Value { get { return (XmlAttribString)_value; } }
		public VirtualDeviceParameterTypeAttributeList Attributes { get { return (VirtualDeviceParameterTypeAttributeList)_attributeList; } set { _attributeList = value; } }

		public string Id
        {
			get
            {
				return Attributes.Id.Value;
            }
        }

		public string Name
        {
			get
            {
				return Attributes.Name.Value;
            }
        }

		public bool DeviceValueOverwrites
        {
			get
            {
				return Attributes.DeviceValueOverwrites.Value;
            }
        }

		/// <summary>
		/// Looks up the ParameterTypeIdRef text in IdDictionary and casts the result. Unlike
		/// MinParameter and MaxParameter, it does not test for an empty reference first.
		/// </summary>
		public IParameterTypeDefinition ParameterType
        {
			get
            {
				return (IParameterTypeDefinition)IdDictionary[Attributes.ParameterTypeIdRef.Value];
            }
        }
		/// <summary>
		/// Returns null, not an empty array, when there are no conditions, so callers must test for
		/// null. With three conditions it returns a new three-element array on each read.
		/// </summary>
		IClassReference[] ITemplateParameter.ParameterCondition
        {
			get
            {
				if (ParameterCondition.Count == 0)
					return null;
                else
                {
					IClassReference[] val = new IClassReference[ParameterCondition.Count];
					for (int i = 0; i < ParameterCondition.Count; i++)
						val[i] = ParameterCondition[i];
					return val;
				}
			}
        }

		/// <summary>
		/// Only the first calculation is exposed; with none present, the result is null.
		/// </summary>
		IClassReference ITemplateParameter.MinMaxCalculation
        {
			get
            {
				if (MinMaxCalculation.Count == 0)
					return null;
                else
					return MinMaxCalculation.First;
			}
        }

		/// <summary>
		/// A null or empty MinParameterIdRef yields null. Otherwise the referenced element is taken
		/// from IdDictionary and cast to ITemplateParameter.
		/// </summary>
		public ITemplateParameter MinParameter
        {
			get
            {
				if (!string.IsNullOrEmpty(Attributes.MinParameterIdRef.Value))
					return (ITemplateParameter)IdDictionary[Attributes.MinParameterIdRef.Value];
				return null;
			}
        }

		/// <summary>
		/// Mirrors MinParameter, using MaxParameterIdRef.
		/// </summary>
		public ITemplateParameter MaxParameter
        {
			get
            {
				if (!string.IsNullOrEmpty(Attributes.MaxParameterIdRef.Value))
					return (ITemplateParameter)IdDictionary[Attributes.MaxParameterIdRef.Value];
				return null;
			}
        }
	}
}
