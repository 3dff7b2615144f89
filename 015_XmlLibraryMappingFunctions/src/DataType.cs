/*
 * Data element, named "Data", that carries RefId and Value attributes plus one list of Translation
 * children. AddNewTranslation forwards to that list, and the Translation property returns the same
 * list object.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Resources;
using XmlLib;


namespace XmlLibraryMappingFunctions
{
   public class DataType : CustomElementBase 
   { 
     public DataType() : base("","Data","",(ClassNameEnumeration) ClassNameEnumeration.DataType)
     { 
        this._attributeList = 	new DataTypeAttributeList(this);    
        // The translation list has this element as parent, usage 0 and bounds 1 and 1, and it is
        // the only entry in _alElementList.
        this._listTranslationType = new TranslationTypeList("","Translation","","",0,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(1);
        _alElementList.Add(this._listTranslationType);
     }

      public DataType(ListElementInfos elementInfos):
      base(elementInfos, ClassNameEnumeration.DataType)
      {       
        this._attributeList = 	new DataTypeAttributeList(this);
        // Only this constructor assigns _value here, naming it "value" and taking its default and
        // usage from elementInfos.
        this._value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");        
        this._listTranslationType = new TranslationTypeList("","Translation","","",0,this,1,1);
        _alElementList = new System.Collections.Generic.List<ListBase>(1);
        _alElementList.Add(this._listTranslationType);      
      }

      public TranslationType AddNewTranslation()
      {
         return	this._listTranslationType.AddNewTranslation();
      }

     protected TranslationTypeList _listTranslationType;

      public TranslationTypeList Translation
      {
         get 
         {
           return this._listTranslationType;
         }
      }

      public XmlLib.XmlAttribString Value
      {
         get 
         {
            return (XmlLib.XmlAttribString) this._value;
         }
      }

                        

      /// <summary>
      /// Hides the base Attributes with the typed list; the getter casts _attributeList, so it
      /// expects a DataTypeAttributeList to be stored there.
      /// </summary>
      public new DataTypeAttributeList Attributes
      {
        get 
        {
          return (DataTypeAttributeList) this._attributeList;
        }
        set { this._attributeList = value ; }
      }
   }
}
