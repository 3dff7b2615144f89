/*
 * Groups device items under one clearable, container-only element and reports list columns for its
 * own level and, one depth lower, for the items it holds.
 */
using System.CodeDom;
using System.IO.Ports;
using Common;

namespace DaliCommunication {
// DaliItemContainer são DaliItems-> Subelement
public class DaliItemContainer: Common.Element {
	public DaliItemContainer() {
		xmlName = "DaliItemContainer";
		name = "DaliItems";
		isClearable = true;
		isOnlyContainer = true;
		clearWithoutMessage = true;
	}

	public override void FillDataItemDiscriptorList (DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
		if (deep <= deepMax && deep > 0) {
			base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
		}
		// Item columns count one level down. With deep 2 and deepMax 1, the base columns are
		// skipped but item columns are added, after InitClass prepares the shared list.
		if (deep > 1 && deep-1 <= deepMax) {
			DaliItem.InitClass();
			list.AddList(DaliItem.dataItemList);
		}
	}

	public void AddDaliItem(DaliItem daliItem) {
		Add(daliItem, TypeMessageFilter.Nothing);
	}
}

}
