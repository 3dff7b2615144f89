/*
 * Models a StubClass element that has attributes and a value but no child elements, and answers
 * IVirtualDeviceTemplateStubClass by reading the attribute objects. Id and Name come from the
 * string attributes. MinStubCount, MaxStubCount and MaxBundels return the integer values of
 * MinStubs, MaxStubs and MaxBundles.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class StubClassType : CustomElementBase, IVirtualDeviceTemplateStubClass
	{
		/// <summary>
		/// Creates a new instance of the <see cref="StubClassType"/> class.
		/// </summary>
		public StubClassType() : base("", "StubClass", "", ClassNameEnumeration.StubClassType)
		{
			_attributeList = new StubClassTypeAttributeList(this);
		}
		
		/// <summary>
		/// Creates a <see cref="StubClassType"/> element.
		/// </summary>
		/// <param name="elementInfos">Contains information about this element like name or namespace. <see cref="ListElementInfos"/></param>
		public	StubClassType (ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.StubClassType)
		{
			_attributeList = new StubClassTypeAttributeList(this);
			// Only this constructor creates _value, from the default and usage in elementInfos.
			_value		= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

		}

		/// <summary>Gets the <see cref="XmlAttribString"/></summary>
		/// <value>The value.</value>
		public XmlAttribString Value{
			get {return (XmlAttribString)_value;}
		}
		/// <summary>Gets or sets the <see cref="StubClassTypeAttributeList"/> instance of this <see cref="StubClassType"/> element.</summary>
		/// <value>Contains all attributes of this element.</value>
		public StubClassTypeAttributeList Attributes
		{
			get {return (StubClassTypeAttributeList)_attributeList;}
			// Every interface property reads through this property on each call and nothing is
			// cached, so a replaced attribute list takes effect at once.
			set { _attributeList = value; }
		}
		public string Id
		{
			get
			{
				return this.Attributes.Id.Value;
			}
		}
		public string Name
		{
			get
			{
				return this.Attributes.Name.Value;
			}
		}
		public int MinStubCount
		{
			get
			{
				return this.Attributes.MinStubs.Value;
			}
		}
		public int MaxStubCount
		{
			get
			{
				return this.Attributes.MaxStubs.Value;
			}
		}
		public int MaxBundels
		{
			get
			{
				return this.Attributes.MaxBundles.Value;
			}
		}
	}
}
