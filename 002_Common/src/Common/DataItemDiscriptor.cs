/*
 * Names one value that an element can show, such as a column of a list: the name the element
 * answers in GetDataItemStringObject, the column title and width, and how the value is formatted.
 * DataItemDiscriptorList collects them; elements fill it in FillDataItemDiscriptorList, and a name
 * is listed only once.
 */
using System;
using System.Collections.Generic;

namespace Common
{
	public class DataItemDiscriptor
	{
		private string name;
		private string text;
		private int width = 100;

		public DataItemDiscriptor(string name)
		{
			this.name = name;
		}

		public DataItemDiscriptor(string name, int width)
		{
			this.name = name;
			this.width = width;
		}

		public string Name { get { return name; } }
		/// <summary>
		/// Column title; the name unless a title was set.
		/// </summary>
		public string Text
		{
			get { return text ?? name; }
			set { text = value; }
		}
		public int Width { get { return width; } set { width = value; } }
		/// <summary>
		/// The value is a text id that the list translates with Resource.GetString.
		/// </summary>
		public bool ContentLanguageSensitive;
		public TypeDataItemFormat TypeDataItemFormat = TypeDataItemFormat.Nothing;
	}

	public class DataItemDiscriptorList
	{
		public List<DataItemDiscriptor> list = new List<DataItemDiscriptor>();

		public int Count { get { return list.Count; } }

		public DataItemDiscriptor AddItem(string name)
		{
			return AddItem(new DataItemDiscriptor(name));
		}

		public DataItemDiscriptor AddItem(string name, int width)
		{
			return AddItem(new DataItemDiscriptor(name, width));
		}

		/// <summary>
		/// A name already listed keeps its first descriptor, which is returned.
		/// </summary>
		public DataItemDiscriptor AddItem(DataItemDiscriptor item)
		{
			DataItemDiscriptor found = GetDataItemByName(item.Name);
			if (found != null)
			{
				return found;
			}
			list.Add(item);
			return item;
		}

		public void AddList(DataItemDiscriptorList other)
		{
			foreach (DataItemDiscriptor item in other.list)
			{
				AddItem(item);
			}
		}

		public DataItemDiscriptor GetDataItemByName(string name)
		{
			return list.Find(d => d.Name == name);
		}
	}
}
