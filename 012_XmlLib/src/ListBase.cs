/*
 * A list of child elements of one parent. It knows the element names it accepts (one
 * ListElementInfos each), creates the child object for a name, and holds the children in document
 * order. The bounds are kept but not enforced while loading.
 */
using System;
using System.Collections.Generic;

namespace XmlLib
{
	public abstract class ListBase
	{
		protected List<ElementBase>				_list = new List<ElementBase>();
		private List<ListElementInfos>			_listElementInfos = new List<ListElementInfos>();
		private ElementBase						_parent;
		private int								_iMinOccurs;
		private int								_iMaxOccurs;

		public ListBase(ElementBase parent, int minOccurs, int maxOccurs)
		{
			_parent		= parent;
			_iMinOccurs	= minOccurs;
			_iMaxOccurs	= maxOccurs;
		}

		public ElementBase Parent { get { return _parent; } }
		public int MinOccurs { get { return _iMinOccurs; } }
		public int MaxOccurs { get { return _iMaxOccurs; } }

		public List<ElementBase> ElementList
		{
			get { return _list; }
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public List<ListElementInfos> ListElementInfosList
		{
			get { return _listElementInfos; }
		}

		protected void AddElementInfo(ListElementInfos elementInfos)
		{
			_listElementInfos.Add(elementInfos);
		}

		/// <summary>
		/// The info registered for the local name, or null when this list does not accept it.
		/// </summary>
		protected ListElementInfos GetElementInfo(string sElementName)
		{
			return _listElementInfos.Find(delegate(ListElementInfos info) { return info.ElementName == sElementName; });
		}

		public bool CheckName(string sLocalName)
		{
			return GetElementInfo(sLocalName) != null;
		}

		/// <summary>
		/// Builds the object for a name through the X(ListElementInfos) constructor of the class
		/// registered for it; the generated lists override this with their own switch.
		/// </summary>
		public virtual ElementBase CreateObject(string sElementName)
		{
			ListElementInfos info = GetElementInfo(sElementName);
			if (info == null)
				throw new XmlLibException("element " + sElementName + " not found", Utils.GetParentsInfo(_parent));
			return (ElementBase)Activator.CreateInstance(info.SysType, info);
		}

		public void Add(ElementBase element)
		{
			_list.Add(element);
		}

		/// <summary>
		/// Creates a child, hands it the parent's IdDictionary, adds it and sets its parent.
		/// </summary>
		public ElementBase AddNewObject(string sElementName)
		{
			ElementBase newElement = NewObject(sElementName);
			Add(newElement);
			newElement.SetParent(_parent);
			return newElement;
		}

		/// <summary>
		/// Creates a child that shares the parent's IdDictionary but is not added to the list.
		/// </summary>
		public ElementBase NewObject(string sElementName)
		{
			ElementBase newElement = CreateObject(sElementName);
			if (_parent != null)
				newElement.IdDictionary = _parent.IdDictionary;
			return newElement;
		}

		/// <summary>
		/// Deletes every child with its subtree, so their ids leave the IdDictionary.
		/// </summary>
		public void DeleteAllChildren()
		{
			foreach (ElementBase element in new List<ElementBase>(_list))
				element.Delete();
		}
	}
}
