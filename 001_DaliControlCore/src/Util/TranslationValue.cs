/*
 * Holds one translatable text together with where it sits in the library XML: the element name,
 * the element type, the owning id, the attribute name and the value of the name attribute. Three
 * factory methods set the fields differently for plug-in UI values, attribute values and element
 * values. Key joins id, type and attribute name and is rebuilt on every read, so changing any of
 * them through a setter changes the key. TranslationLanguages uses that key to group the language
 * variants of one text.
 */
using System;
using System.Linq;
using System.Text;
using DaliControl.Core.Interfaces;
using XmlLibraryMappingFunctions;
using Log;

namespace DaliControl.Core.Util
{
    public class TranslationValue
    {
        /// <summary>
        /// Used as the Id of every UI value, so all UI values share the same id part in their key.
        /// </summary>
        public const string _sPlugInDataId = "UiValue";
        public const string _sElementValueAttributeName = "value";		
        string _sElementName;
        string _ssValueOfNameAttribute;
        string _sName;
        string _sId;
        string _sText;
        ElementType _elementType;

        /// <summary>
        /// Joins the parts with "--". For example, id "A1", ElementType.ElementValue and attribute
        /// "value" give "A1--ElementValue--value". An empty id throws, but a null id passes the
        /// check and is joined as nothing.
        /// </summary>
        public static string GetKey(string sId, ElementType type, string sAttributeName)
        {
            if ( sId == "")
            {
                throw new Exception("id missing");
            }
            return sId + "--" + type.ToString() + "--" + sAttributeName;

        }
        /// <summary>
        /// The default text goes into the attribute-name parameter, so the key of a UI value is
        /// "UiValue--PlugInValue--" followed by that default text, and the element name and
        /// name-attribute value are empty.
        /// </summary>
        public static TranslationValue UiValue(string sDefaultText, string sText)
        {
            return new TranslationValue("", ElementType.PlugInValue, _sPlugInDataId, sDefaultText, sText, "");
        }

        public static TranslationValue AttributeValue(string sElementName, string sId, string sAttrName, string sText, string sValueName)
        {
            return new TranslationValue(sElementName, ElementType.AttributeValue, sId, sAttrName, sText, sValueName);
        }

        /// <summary>
        /// The attribute name is always "value", so element values with the same id share a key
        /// regardless of text.
        /// </summary>
        public static TranslationValue ElementValue(string sElementName, string sId, string sText)
        {
            return new TranslationValue(sElementName, ElementType.ElementValue, sId, _sElementValueAttributeName, sText, "");
        }
 
        /// <summary>
        /// The order of the parameters differs from the field order; the factories rely on this
        /// order.
        /// </summary>
        public TranslationValue(string sElementName, ElementType type, string sId, string sAttributeName, string sText, string sValueOfNameAttribute)
        {
            _sElementName = sElementName;
            _sName = sAttributeName;
            _sText = sText;
            _elementType = type;
            _sId = sId;
            _ssValueOfNameAttribute = sValueOfNameAttribute;
        }
        public string ElementName
        {
            get { return _sElementName; }
            set { _sElementName = value; }
        }

        public string ValueOfNameAttribute
        {
            get { return _ssValueOfNameAttribute; }
            set { _ssValueOfNameAttribute = value; }
        }
        public string AttributeName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        public string Id
        {
            get { return _sId; }
            set { _sId = value; }
        }
        public string Text
        {
            get { return _sText; }
            set { _sText = value; }
        }
        public ElementType ElementType
        {
            get { return _elementType; }
            set { _elementType = value; }
        }

        /// <summary>
        /// Built from the current Id, ElementType and AttributeName on every read. It throws when
        /// Id is empty.
        /// </summary>
        public string Key
        {
            get { return GetKey(Id, this.ElementType, AttributeName); }
        }


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ElementName(");
            sb.Append(ElementName);
            sb.Append(")-- ElementType(");
            sb.Append(ElementType);
            sb.Append(")-- AttributeName(");
            sb.Append(AttributeName);
            sb.Append(")-- Text(");
            sb.Append(Text);
            sb.Append(") -- ValueOfNameAttribute (");
            sb.Append(ValueOfNameAttribute);
            sb.Append(")");
            return sb.ToString();

        }
    }
}
