/*
 * Holds the two attributes of a Data element: a required RefId and an optional Value, both plain
 * strings with empty defaults, added to ListOfAttributes in that order.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
   public class DataTypeAttributeList : AttributeList
   {
     private XmlAttribString _attrRefId;
     private XmlAttribString _attrValue;

     //mandatory parameters : parent (handle to parent element), name of Attribute, default value
     public DataTypeAttributeList(ElementBase parent) : base(parent)
     {
          _attrRefId = new XmlAttribString(parent, "RefId", "", XmlElementUsage.xuRequired, 
                    "xs:string");
          _attrValue = new XmlAttribString(parent, "Value", "", XmlElementUsage.xuOptional, 
                    "xs:string");
          ListOfAttributes= new List<XmlAttribBase>(2);
          ListOfAttributes.Add(_attrRefId);
          ListOfAttributes.Add(_attrValue);
      }

      /// <summary>
      /// The setters replace only the field that the property reads; ListOfAttributes keeps the
      /// objects created in the constructor.
      /// </summary>
      public XmlAttribString RefId
      {
        get 
        {
          return _attrRefId;
        }
        set { _attrRefId = value ; }
      }

      public XmlAttribString Value
      {
        get 
        {
          return _attrValue;
        }
        set { _attrValue = value ; }
      }


   }
}
