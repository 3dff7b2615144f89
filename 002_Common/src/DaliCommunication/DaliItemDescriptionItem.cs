/*
 * Holds the description of one control command as public fields and shows them as named text
 * columns in a list. Both constructors fill the fields, and the id text falls back to the enum
 * name of the command number. FillDataItemDiscriptorList declares the columns and passes the
 * request on to child elements. GetDataItemStringObject then returns the text for each declared
 * column.
 */
using System.CodeDom;
using Common;

namespace DaliCommunication {
public class DaliItemDescriptionItem: Common.Element {
	public TypeCmdNr id;
	public string idText;
	public GearDeviceType gearDeviceType;
	public string description;
	public string valueName;
	public TypeCmdGroup typeCmdGroup;
	public TypeCmdSubGroup typeCmdSubGroup;
	public TypeCmdMode typeCmdMode;
	public string valueText;
	public string replyText;
	public TypeCmdReplyFormat replyFormat;
	public string helpText;
	public string helpBitMask;
	public AccessRight accessRight;

	/// <summary>
	/// The short form sets only id, id text and description, and leaves the other fields at their
	/// defaults. Here only a null id text falls back to the enum name, so an empty string is kept.
	/// </summary>
	public DaliItemDescriptionItem(TypeCmdNr id, string idText, string description) {
		this.id = id;
		if(idText != null) {
			this.idText = idText;
		}
		else {
			this.idText = id.ToString();
		}
		this.description = description;
	}

	public DaliItemDescriptionItem(TypeCmdNr id, string idText, GearDeviceType gearDeviceType, string description, string valueName, TypeCmdGroup typeCmdGroup, TypeCmdSubGroup typeCmdSubGroup, TypeCmdMode typeCmdMode, string valueText, string replyText, TypeCmdReplyFormat replyFormat, string helpText, string helpBitMask, AccessRight accessRight) {
		this.id = id;
		if(idText != null) {
			// Unlike the short constructor, an empty id text also falls back, so passing "" stores
			// id.ToString().
			if(idText.Length == 0) {
				this.idText = id.ToString();
			}
			else {
				this.idText = idText;
			}
		}
		else {
			this.idText = id.ToString();
		}
		this.gearDeviceType = gearDeviceType;
		this.description = description;
		this.valueName = valueName;
		this.typeCmdGroup = typeCmdGroup;
		this.typeCmdSubGroup = typeCmdSubGroup;
		this.typeCmdMode = typeCmdMode;
		this.valueText = valueText;
		this.replyText = replyText;
		this.replyFormat = replyFormat;
		this.helpText  = helpText;
		this.helpBitMask = helpBitMask;
		this.accessRight = accessRight;
	}

	public override void FillDataItemDiscriptorList (DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax) {
		// Columns are added only when onlyDefault is false and deep is between 1 and deepMax. The
		// id column is 75 wide and all others are 200.
		if (deep <= deepMax && deep > 0 && !onlyDefault) {
			list.AddItem("id", 75);
			list.AddItem("description", 200);
			list.AddItem("group", 200);
			list.AddItem("subGroup", 200);
			list.AddItem("cmdMode", 200);
			list.AddItem("valueText", 200);
			list.AddItem("replyText", 200);
			list.AddItem("replyFormat", 200);
			list.AddItem("helpText", 200);
			list.AddItem("helpBitMask", 200);
			list.AddItem("Access", 200);
		}
		// Children get deep minus one, so with deep 3 each child is asked at depth 2 and its own
		// children at depth 1.
		if (deep > 1 && container != null) {
			foreach (Element e in container) {
				e.FillDataItemDiscriptorList(list, onlyDefault, deep-1, deepMax);
			}
		}
	}

	public override StringObject GetDataItemStringObject (DataItemDiscriptor discriptor) {
		StringObject e = null;

		// The case labels must match the column names added above exactly, including "Access". Any
		// other name returns null.
		switch (discriptor.Name) {
			case "id":
				e = new StringObject(idText);
				break;
			case "description":
				e = new StringObject(description);
				break;
			case "group":
				e = new StringObject(typeCmdGroup.ToString());
				break;
			case "subGroup":
				e = new StringObject(typeCmdSubGroup.ToString());
				break;
			case "cmdMode":
				e = new StringObject(typeCmdMode.ToString());
				break;
			case "valueText":
				e = new StringObject(valueText);
				break;
			case "replyText":
				e = new StringObject(replyText);
				break;
			case "replyFormat":
				e = new StringObject(replyFormat.ToString());
				break;
			case "helpText":
				e = new StringObject(helpText);
				break;
			case "helpBitMask":
				e = new StringObject(helpBitMask);
				break;
			case "Access":
				e = new StringObject(accessRight.ToString());
				break;
			}
			return e;
	}

}

}
