using System;
using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;
namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class ParameterTypeDefinitionType: CustomElementBase, IParameterTypeDefinition, IIdRo
	{
		private readonly ParameterTypeDefinitionChoiceTypeList _listParameterTypeDefinitionChoiceType;
		public ParameterTypeDefinitionType():base("","ParameterTypeDefinition","",ClassNameEnumeration.ParameterTypeDefinitionType)
		{
			_attributeList= new ParameterTypeDefinitionTypeAttributeList(this);

			_listParameterTypeDefinitionChoiceType = new ParameterTypeDefinitionChoiceTypeList("", "", this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listParameterTypeDefinitionChoiceType);
		}
		public ParameterTypeDefinitionType(ListElementInfos elementInfos):base(elementInfos, ClassNameEnumeration.ParameterTypeDefinitionType)
		{
			_attributeList= new ParameterTypeDefinitionTypeAttributeList(this);
			_value= new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
			_listParameterTypeDefinitionChoiceType = new ParameterTypeDefinitionChoiceTypeList("", "", this, 1, 1);
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listParameterTypeDefinitionChoiceType);
		}
		public ParameterTypeDefinitionChoiceTypeList Choice
		{
			get { return _listParameterTypeDefinitionChoiceType;}
		}
		public XmlAttribString Value // represents value
		{
			get {  return (XmlAttribString)_value; }
		}
		public new ParameterTypeDefinitionTypeAttributeList Attributes
		{
			get { return (ParameterTypeDefinitionTypeAttributeList)_attributeList; }
			set { _attributeList= value; }
		}
		public string Id
		{
			get { return Attributes.Id.Value; }
		}
		public string Name
		{
			get { return Attributes.Name.Value; }
		}
		public string SolrodorConfigName
		{
			get { return Attributes.SolrodorConfigName.Value; }
		}
		public ParameterTypeEnum Type
		{
			get { 
				{
						return (ParameterTypeEnum) Enum.Parse(typeof(ParameterTypeEnum),Attributes.Type.StringValue);
				}
			}
		}
		public double MaxDoubleValue
		{
			get { 
				{
					if( (this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Double)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 39, "XmlLibraryMappingFunctions", "parameter type is not Double");
						throw new XmlLibException("parameter type is not double") ;
					}
					double d;
					if(!double.TryParse(Attributes.MaxValue.Value,out d))
						d=double.MaxValue;
					return d;
				}
			}
		}
		public bool IsReadOnly
		{
			get { return Attributes.IsReadOnly.Value; }
		}
		public double MinDoubleValue
		{
			get { 
				{
					if( (this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Double)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 66, "XmlLibraryMappingFunctions", "parameter type is not Double");
						throw new XmlLibException("parameter type is not double") ;
					}
					double d;
					if(!double.TryParse(Attributes.MinValue.Value,out d))
						d=double.MinValue;
					return d;
				}
			}
		}
		public int MaxIntegerValue
		{
			get { 
				{
					if( ((this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Integer)&&
						((this as IParameterTypeDefinition).Type !=ParameterTypeEnum.MaxInteger))
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 84, "XmlLibraryMappingFunctions", "parameter type is not integer");
						throw new XmlLibException("parameter type is not integer") ;
					}
					int d;
					if(!int.TryParse(Attributes.MaxValue.Value,out d))
						d=int.MaxValue;
					return d;
				}
			}
		}
		public int MinIntegerValue
		{
			get { 
				{
					if( ((this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Integer)&&
						((this as IParameterTypeDefinition).Type !=ParameterTypeEnum.MinInteger))
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 102, "XmlLibraryMappingFunctions", "parameter type is not integer");
						throw new XmlLibException("parameter type is not integer") ;
					}
					int d;
					if(!int.TryParse(Attributes.MinValue.Value,out d))
						d= int.MinValue;
					return d;

				}
			}
		}
		public TimeSpan MaxDurationTime
		{
			get { 
				{
					if( (this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Time)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 120, "XmlLibraryMappingFunctions", "parameter type is not time");
						throw new XmlLibException("parameter type is not LogTime") ;
					}
					TimeSpan d;
					if(!TimeSpan.TryParse(Attributes.MaxValue.Value,out d))
						d= TimeSpan.MaxValue;
					return d;
				}
			}
		}
		public TimeSpan MinDurationTime
		{
			get { 
				{
					if( (this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Time)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 138, "XmlLibraryMappingFunctions", "parameter type is not time");
						throw new XmlLibException("parameter type is not LogTime") ;
					}
					TimeSpan d;
					if(!TimeSpan.TryParse(Attributes.MinValue.Value,out d))
						d= TimeSpan.MinValue;
					return d;
				}
			}
		}
		string IParameterTypeDefinition.DefaultValue
		{
			get { return Attributes.DefaultValue.Value; }
		}
		private IEnumValues enumeration=null;
		public IEnumValues EnumValue
		{
			get { 
				if (enumeration!=null)
					return enumeration;
				{
					if( (this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Enum)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 171, "XmlLibraryMappingFunctions", "parameter type is not Enum");
						throw new XmlLibException("parameter type is not enum") ;
					}

					if (Choice.Count==0)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 177, "XmlLibraryMappingFunctions", "no enum values defined") ;
						throw new XmlLibException("no enum values defined") ;
					}
					CustomElementBase ceb =Choice[0];
					if(ceb.ClassName==ClassNameEnumeration.EnumValueType)
					{
						// we need to build a static enumeration
						IEnumValue[] enumer = new IEnumValue[Choice.Count];
						int i=0;
						foreach(IEnumValue enumValue in Choice.ElementList)
							enumer[i++]=enumValue;

						enumeration = new DefaultEnumValues(true,enumer);
						return enumeration;
					}
					return null; // else referenz type is used
				}
			}
		}

		public IClassReference EnumValueDynamic
		{
			get { 
				{
					if( (this as IParameterTypeDefinition).Type !=ParameterTypeEnum.Enum)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 209, "XmlLibraryMappingFunctions", "parameter type is not Enum");
						throw new XmlLibException("parameter type is not enum") ;
					}

					if (Choice.Count==0)
					{
						Log.Logger.SLogByLine( System.Diagnostics.TraceLevel.Error,  @"XmlLibMappingFunctions\ParameterTypeDefinitionType.partial.cs", 215, "XmlLibraryMappingFunctions", "no enum values defined") ;
						throw new XmlLibException("no enum values defined") ;
					}
					CustomElementBase ceb=Choice[0];
					return ceb as IClassReference;
						
				}
			}
		}
	} 
} // endnamespace XmlLibraryMappingFunctions
