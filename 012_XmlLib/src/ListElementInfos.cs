/*
 * Describes one element name that a ListBase accepts: prefix, name, namespace, the class to build
 * for it, the default text and usage handed to the new element, and the schema bounds.
 */
using System;

namespace XmlLib
{
	public class ListElementInfos
	{
		private string			_sPrefix;
		private string			_sElementName;
		private string			_sNamespaceURI;
		private Type			_sysType;
		private string			_sDefaultValue;
		private XmlElementUsage	_useElement;
		private int				_iMinOccurs;
		private int				_iMaxOccurs;

		public ListElementInfos(string sPrefix, string sElementName, string sNamespaceURI, Type sysType,
			string sDefaultValue, XmlElementUsage useElement, int minOccurs, int maxOccurs)
		{
			_sPrefix		= sPrefix ?? "";
			_sElementName	= sElementName;
			_sNamespaceURI	= sNamespaceURI ?? "";
			_sysType		= sysType;
			_sDefaultValue	= sDefaultValue;
			_useElement		= useElement;
			_iMinOccurs		= minOccurs;
			_iMaxOccurs		= maxOccurs;
		}

		public string Prefix { get { return _sPrefix; } }
		public string ElementName { get { return _sElementName; } }
		public string NamespaceURI { get { return _sNamespaceURI; } }
		public Type SysType { get { return _sysType; } }
		public string DefaultValue { get { return _sDefaultValue; } }
		public XmlElementUsage XmlElementUsage { get { return _useElement; } }
		public int MinOccurs { get { return _iMinOccurs; } }
		public int MaxOccurs { get { return _iMaxOccurs; } }
	}
}
