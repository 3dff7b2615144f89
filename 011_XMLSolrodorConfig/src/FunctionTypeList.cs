/*
 * Typed list wrapper over CustomListBase for Function elements. The constructor registers one
 * element info linking the element name to FunctionType. First, the indexer and the factory
 * methods cast entries and new objects to that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmlLib;

namespace XMLSolrodorConfig {
	public class FunctionTypeList : CustomListBase {
		private readonly CustomListElementInfos _listElementInfo;

		/// <summary>Constructor</summary>
		/// <param name="sPrefix">Prefix</param>
		/// <param name="sElementName">Name of element</param>
		/// <param name="sNamespaceURI">namespace URI</param>
		/// <param name="sDefaultValue">Default Value</param>
		/// <param name="elementUsage">Usage</param>
		/// <param name="parent">Parent element</param>
		/// <param name="minOccurs">Minimum</param>
		/// <param name="maxOccurs">Maximum</param>
		public FunctionTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage,
			XmlLib.ElementBase parent, int minOccurs, int maxOccurs) : base(parent, minOccurs, maxOccurs) {

			// Functions get bounds of 0 to Int32.MaxValue in the element info, so the list may be
			// empty or hold any number of Function entries. The constructor's minOccurs and
			// maxOccurs go only to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionType, sPrefix, sElementName, sNamespaceURI, typeof(FunctionType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}
		#region List access methods
		/// <summary>
		/// Gets the first element from a list.
		/// </summary>
		/// <value>The first element of a list.</value>
		public FunctionType First {
			// Reads index 0 with no count check. This matters here because a minimum of 0 lets the
			// list be empty.
			get { return (FunctionType)_list[0]; }
		}

		/// <summary>Read-only access to the specified element of a list.</summary>
		/// <param name="i">list index</param>
		/// <value>The i-th element of a list.</value>
		public FunctionType this[int i] {
			get { return (FunctionType)_list[i]; }
		}
		#endregion
		#region self-defined public methods
		/// <summary>
		/// Adds a new object of type FunctionType.
		/// </summary>
		/// <returns>The newly created FunctionType object.</returns>
		public FunctionType AddNewFunction() {
			// The element name from the info selects what AddNewObject creates, and the cast fixes
			// the return type to FunctionType.
			return (FunctionType)base.AddNewObject(this._listElementInfo.ElementName);
		}

		/// <summary>
		/// Creates a new FunctionType object.
		/// </summary>
		/// <returns>The newly created FunctionType object.</returns>
		public FunctionType NewFunction() {
			// Same name lookup as AddNewFunction, but through NewObject, with the result cast to
			// FunctionType.
			return (FunctionType)base.NewObject(this._listElementInfo.ElementName);
		}

		#endregion
	}
}
