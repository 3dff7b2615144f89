/*
 * Keeps the list of declared attributes for one element and moves their values between that list
 * and XML. Load and GetAttribute read from a DOM element by plain name, and Save and SetAttribute
 * write plain-named attributes, skipping optional ones still at their default. SetAttributes reads
 * from an XmlTextReader and also accepts prefixed names. ListOfAttributes is assigned from outside
 * and may be null, which Load and Save treat as no attributes.
 */
using System.Collections.Generic;
using System.Xml;

namespace XmlLib
{
	public class AttributeList
	{
		protected	List<XmlAttribBase>		_listAttributes;

		private		ElementBase				_parent;

		public AttributeList()
		{
		}

		public AttributeList(ElementBase parent)
		{
			_parent	= parent;
		}

		public List<XmlAttribBase>	ListOfAttributes
		{	
			get { return _listAttributes; }
			set { _listAttributes = value; }
		}
		
		public ElementBase Parent
		{
			get { return _parent;}
		}
		
		public void Load(XmlElement element)
		{
			if (ListOfAttributes != null)
			{
                foreach (XmlAttribBase aBase in ListOfAttributes)
                {
                    GetAttribute(element.Attributes, aBase);
                }
			}
		}

		public void Save(XmlDocument doc, XmlElement element, XmlNode parent)
		{
			if (ListOfAttributes != null)
			{
                foreach (XmlAttribBase aBase in ListOfAttributes)
                {
                    if (!aBase.IsThisAttributeOptionalAndValueEqualsDefault())
                        SetAttribute(doc, element.Attributes, aBase);
                }
			}
		}

		// lesen
		public void GetAttribute(XmlAttributeCollection attributes, XmlAttribBase attribute)
	    {
	        // The lookup uses Name without any prefix.
	        XmlAttribute myAttrib = attributes[attribute.Name];

	        if (myAttrib != null)
	        {
	            attribute.StringValue = myAttrib.Value;
	        }
	        else
	        {
	            // A missing required attribute throws; a missing optional one is given its default
	            // string through the StringValue setter, which marks it as set.
	            if (attribute.IsOptional == false)
	                throw new XmlLibException("missing attribute " + attribute.Name);
	            if (attribute.StringDefaultValue != null)
	                attribute.StringValue = attribute.StringDefaultValue;
	        }
	    }
	    
	    // schreiben
		protected void SetAttribute(XmlDocument doc, XmlAttributeCollection attributes, XmlAttribBase attrib)
		{
            XmlAttribute anAttrib = doc.CreateAttribute(attrib.Name);

            // Attributes whose string is null are not appended at all.
            if (attrib.StringValue != null)
            {
				anAttrib.Value = attrib.StringValue;
				attributes.Append(anAttrib);
            }
		}
		internal void SetAttributes(XmlTextReader xmlText)
		{
			// LoadElement calls this only when the element has attributes; MoveToFirstAttribute
			// positions the reader on the first one, and the loop ends when MoveToNextAttribute
			// finds no more, leaving the reader on the last attribute.
			xmlText.MoveToFirstAttribute();
			
			do
			{
				bool found = false;
				if (xmlText.NodeType != XmlNodeType.Attribute)
					throw new XmlLibException("unexpected node " + ElementBase.TraceElement(xmlText) + Utils.GetParentsInfo(Parent));

				// Every attribute on the element must match a declared one by Name, or by
				// prefix:Name when a prefix is declared. Namespace declarations arrive as
				// attributes too, so they must be declared or reading throws.
				if (ListOfAttributes != null)
				foreach (XmlAttribBase attr in ListOfAttributes)
				{
					if (string.IsNullOrEmpty(attr.Prefix))
					{
						if (attr.Name != xmlText.Name)
							continue;
					}
					else if (attr.Prefix + ":" + attr.Name != xmlText.Name)
						continue;
						
					attr.StringValue = xmlText.Value;

					found = true;
					break;
				}
				if (found == false)
					throw new XmlLibException("attribute not found " + ElementBase.TraceElement(xmlText) + Utils.GetParentsInfo(Parent));
	
			}
			while (xmlText.MoveToNextAttribute());
		}
	}
}
