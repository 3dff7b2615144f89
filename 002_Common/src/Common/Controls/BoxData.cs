/*
 * Holds name/value pairs for list boxes, together with static display and value member names that
 * BoxDataList passes on for data binding. BoxDataList finds pairs by name or by the text of their
 * value, and ListBoxDataComparerName sorts them by name or by numeric value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common.Controls {
	public class BoxData {
		/// <summary>
		/// These are static, so every BoxData and BoxDataList shares them, and setting them through
		/// one list changes them for all; the defaults match the Name and Data properties.
		/// </summary>
		private static string displayMember = "Name";
		private static string valueMember = "Data";
		public static string DisplayMember {
			get {
				return BoxData.displayMember;
			}
			set {
				BoxData.displayMember = value;
			}
		}
		public static string ValueMember {
			get {
				return BoxData.valueMember;
			}
			set {
				BoxData.valueMember = value;
			}
		}
		private string name;
		public string Name {
			get {
				return name;
			}
		}
		private object data;
		public object Data {
			get {
				return data;
			}
		}

		public  BoxData(string name, object dataVal) {
			this.data = dataVal;
			this.name = name;
		}
	}

	internal class ListBoxDataComparerName : System.Collections.Generic.IComparer<BoxData> {
		public enum SortingOrder {
			Data, Name
		};
		private SortingOrder sortOrder = SortingOrder.Name;
		public SortingOrder SortOrder {
			get {
				return sortOrder;
			}
			set {
				sortOrder = value;
			}
		}
		public int Compare(BoxData data1, BoxData data2) { 
			int retVal = 0;
			switch (sortOrder) {
				case SortingOrder.Data:
					retVal = CompareData(data1, data2);
					break;
				case SortingOrder.Name:
					retVal = CompareName(data1, data2);
					break;
			}
			return retVal;
		}
		public int CompareData(BoxData data1, BoxData data2) {
			int retVal = 0;
			// Only int and double values are compared, chosen by the type of the second value; for
			// any other type the pair counts as equal.
			if (data2.Data.GetType() == typeof(int)) {
				retVal = ((int)data1.Data).CompareTo((int)data2.Data);
			} else if (data2.Data.GetType() == typeof(double)) {
				retVal = ((double)data1.Data).CompareTo((double)data2.Data);
			}
			return retVal;
		}
		public int CompareName(BoxData data1, BoxData data2) {
			// Uses the culture-sensitive string.CompareTo.
			return (data1.Name).CompareTo(data2.Name);
		}
	}

	public class BoxDataList {
		public List<BoxData> lst = new List<BoxData>();
		public void Clear() {
			this.lst.Clear();
		}
		public void Add(string name, object dataVal) {
			this.lst.Add(new BoxData(name, dataVal));
		}
		public BoxData Get(string name) {
			int i = this.GetNameIndex(name);
			if (i != -1) {
				return lst[i];
			}
			return null;
		}
		public BoxData Get(object dataVal) {
			int i = this.GetDataIndex(dataVal);
			if (i != -1) {
				return lst[i];
			}
			return null;
		}
		/// <summary>
		/// Returns the index of the first exact, case-sensitive name match, or -1; later duplicates
		/// are never returned.
		/// </summary>
		public int GetNameIndex(string name) {
			try {
				for (int i = 0; i < lst.Count; i++) {
					if (lst[i].Name == name) {
						return i;
					}
				}
			} catch { }
			return -1;
		}
		public int GetDataIndex(object dataVal) {
			try {
				for (int i = 0; i < lst.Count; i++) {
					// Matches by ToString text, so the int 1 and the string "1" find the same
					// entry. Entries with null Data are skipped; a null dataVal throws inside the
					// try, and the search ends with -1.
					if (lst[i].Data != null && dataVal.GetType() == dataVal.GetType() && lst[i].Data.ToString() == dataVal.ToString()) {
						return i;
					}
				}
			} catch (Exception) {
			}
			return -1;
		}
		public string GetName(object dataVal) {
			int i = this.GetDataIndex(dataVal);
			if (i != -1) {
				return lst[i].Name;
			}
			return string.Empty;
		}
		public object xGetData(string name) {
			int i = this.GetNameIndex(name);
			if (i != -1) {
				return lst[i].Data;
			}
			return null;
		}
		public string DisplayMember {
			get {
				return BoxData.DisplayMember;
			}
			set {
				BoxData.DisplayMember = value;
			}
		}
		public string ValueMember {
			get {
				return BoxData.ValueMember;
			}
			set {
				BoxData.ValueMember = value;
			}
		}
		/// <summary>
		/// Returns the list itself, so a bound control and this object share it; the setter
		/// replaces the whole list.
		/// </summary>
		public List<BoxData> DataSource {
			get {
				return this.lst;
			}
			set {
				this.lst = value;
			}
		}
	}
}
