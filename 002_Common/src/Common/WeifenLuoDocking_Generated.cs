/*
 * Fills a ResourceManager with English strings for a docking component and with a reverse table
 * that maps each English text back to its key. Factory first makes sure a table exists for each of
 * six language codes. It then builds the reverse lookup from the English pairs, skipping a listed
 * set of keys, and finally copies the pairs into the "eng" table. Entries already present in
 * either table are left as they are, so the first entry wins on a clash and a second call adds
 * nothing new. Icon entries hold a resource path with a type name rather than readable text.
 */
using System;
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Holds no instance state; everything lives in static tables that Factory reads.
	/// </summary>
	public class WeifenLuoDocking_Generated
	{
		/// <summary>
		/// Appended to each icon path after a semicolon, naming the Bitmap type and its assembly so
		/// the entry carries both the file and the type to load it as.
		/// </summary>
		private const string BitmapTypeSuffix = ";System.Drawing.Bitmap, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

		/// <summary>
		/// Only "eng" receives texts here; the other five codes get empty tables unless self
		/// already has tables for them.
		/// </summary>
		private static readonly string[] Languages = { "eng", "deu", "ita", "fra", "spa", "por" };

		// Keys that get an English text but no reverse lookup entry.
		private static readonly string[] KeysWithoutInverse =
		{
			"DockContentHandler_FloatPane_InvalidValue",
			"DockHandler_TabPageContextMenuStrip_Description",
			"DockPanel_SetPaneIndex_InvalidIndex",
			"DockPaneStrip_ToolTipClose",
			"FloatWindow_SetPaneIndex_InvalidIndex",
			"FloatWindow_SetPaneIndex_InvalidPane"
		};

		/// <summary>
		/// Each entry is a two-element array: index 0 is the key and index 1 is the English text or
		/// icon resource string. Order matters for the reverse table, because the first entry with
		/// a given text keeps that text.
		/// </summary>
		private static readonly string[][] EnglishTexts =
		{
			new[] { "Category_Docking", "Docking" },
			new[] { "Category_DockingNotification", "Docking Notification" },
			new[] { "Category_PropertyChanged", "Property Changed" },
			new[] { "DockAreaEditor_FloatCheckBoxText", "(Float)" },
			new[] { "DockContent_AllowEndUserDocking_Description", "Determines if end user drag and drop docking is allowed." },
			new[] { "DockContent_AutoHidePortion_Description", "The size to display the content in auto hide mode. Value < 1 to specify the size in portion; value >= 1 to specify the size in pixel." },
			new[] { "DockContent_CloseButton_Description", "Enable/Disable the close button of the content." },
			new[] { "DockContent_CloseButtonVisible_Description", "Shows or hides the close button of the content. This property does not function with System MDI Document Style." },
			new[] { "DockContent_Constructor_InvalidForm", "The form must be of type IDockContent." },
			new[] { "DockContent_DockAreas_Description", "Gets or sets a value indicating in which area of the DockPanel the content allowed to show." },
			new[] { "DockContent_DockStateChanged_Description", "Occurs when the value of DockState property changed." },
			new[] { "DockContent_HideOnClose_Description", "Indicates the content will be hidden instead of being closed." },
			new[] { "DockContent_ShowHint_Description", "The desired docking state when first showing." },
			new[] { "DockContent_TabPageContextMenu_Description", "Context menu displayed for the dock pane tab strip." },
			new[] { "DockContent_TabText_Description", "The tab text displayed in the dock pane. If not set, the Text property will be used." },
			new[] { "DockContent_ToolTipText_Description", "The text displayed when mouse hovers over the tab." },
			new[] { "DockContentHandler_AutoHidePortion_OutOfRange", "The provided value is out of range." },
			new[] { "DockContentHandler_DockAreas_InvalidValue", "Invalid Value: The value of DockAreas conflicts with current DockState." },
			new[] { "DockContentHandler_DockPane_InvalidValue", "The pane is invalid. Check the IsFloat and DockPanel properties of this dock pane." },
			new[] { "DockContentHandler_FloatPane_InvalidValue", "The pane is invalid. Check the IsFloat and DockPanel properties of this dock pane." },
			new[] { "DockContentHandler_IsFloat_InvalidValue", "Invalid value, conflicts with DockableAreas  property." },
			new[] { "DockContentHandler_SetDockState_InvalidState", "The dock state is invalid." },
			new[] { "DockContentHandler_SetDockState_NullPanel", "The dock panel is null." },
			new[] { "DockContentHandler_Show_InvalidBeforeContent", "Invalid beforeContent, it must be contained by the pane." },
			new[] { "DockContentHandler_Show_InvalidDockState", "Invalid DockState: Content can not be showed as \"Unknown\" or \"Hidden\"." },
			new[] { "DockContentHandler_Show_InvalidPrevPane", "The previous pane is invalid. It can not be null, and its docking state must not be auto-hide." },
			new[] { "DockContentHandler_Show_NullDockPanel", "DockPanel can not be null." },
			new[] { "DockContentHandler_Show_NullPane", "The Pane can not be null." },
			new[] { "DockContentHandler_ShowHint_InvalidValue", "Invalid value, check DockableAreas property." },
			new[] { "DockHandler_TabPageContextMenuStrip_Description", "Context menu displayed for the dock pane tab strip." },
			new[] { "DockIndicator_PaneDiamond", BitmapResource("DockIndicator_PaneDiamond") },
			new[] { "DockIndicator_PaneDiamond_Bottom", BitmapResource("DockIndicator_PaneDiamond_Bottom") },
			new[] { "DockIndicator_PaneDiamond_Fill", BitmapResource("DockIndicator_PaneDiamond_Fill") },
			new[] { "DockIndicator_PaneDiamond_HotSpot", BitmapResource("DockIndicator_PaneDiamond_HotSpot") },
			new[] { "DockIndicator_PaneDiamond_HotSpotIndex", BitmapResource("DockIndicator_PaneDiamond_HotSpotIndex") },
			new[] { "DockIndicator_PaneDiamond_Left", BitmapResource("DockIndicator_PaneDiamond_Left") },
			new[] { "DockIndicator_PaneDiamond_Right", BitmapResource("DockIndicator_PaneDiamond_Right") },
			new[] { "DockIndicator_PaneDiamond_Top", BitmapResource("DockIndicator_PaneDiamond_Top") },
			new[] { "DockIndicator_PanelBottom", BitmapResource("DockIndicator_PanelBottom") },
			new[] { "DockIndicator_PanelBottom_Active", BitmapResource("DockIndicator_PanelBottom_Active") },
			new[] { "DockIndicator_PanelFill", BitmapResource("DockIndicator_PanelFill") },
			new[] { "DockIndicator_PanelFill_Active", BitmapResource("DockIndicator_PanelFill_Active") },
			new[] { "DockIndicator_PanelLeft", BitmapResource("DockIndicator_PanelLeft") },
			new[] { "DockIndicator_PanelLeft_Active", BitmapResource("DockIndicator_PanelLeft_Active") },
			new[] { "DockIndicator_PanelRight", BitmapResource("DockIndicator_PanelRight") },
			new[] { "DockIndicator_PanelRight_Active", BitmapResource("DockIndicator_PanelRight_Active") },
			new[] { "DockIndicator_PanelTop", BitmapResource("DockIndicator_PanelTop") },
			new[] { "DockIndicator_PanelTop_Active", BitmapResource("DockIndicator_PanelTop_Active") },
			new[] { "DockIndicator_ToolTipText", "Press SHIFT for docking to full side." },
			new[] { "DockPane_ActiveContent_InvalidValue", "Invalid Content: ActiveContent must be one of the visible contents, or null if there is no visible content." },
			new[] { "DockPane_AutoHide", BitmapResource("DockPane_AutoHide") },
			new[] { "DockPane_Close", BitmapResource("DockPane_Close") },
			new[] { "DockPane_Constructor_NullContent", "Invalid argument: Content can not be \"null\"." },
			new[] { "DockPane_Constructor_NullDockPanel", "Invalid argument: The content's DockPanel can not be \"null\"." },
			new[] { "DockPane_Dock", BitmapResource("DockPane_Dock") },
			new[] { "DockPane_DockTo_InvalidContainer", "The specified container conflicts with the IsFloat property." },
			new[] { "DockPane_DockTo_NoPrevPane", "The previous pane does not exist in the nested docking pane collection." },
			new[] { "DockPane_DockTo_NullContainer", "The container can not be null." },
			new[] { "DockPane_DockTo_NullPrevPane", "The previous pane can not be null when the nested docking pane collection is not empty." },
			new[] { "DockPane_DockTo_SelfPrevPane", "The previous pane can not be itself." },
			new[] { "DockPane_FloatWindow_InvalidValue", "FloatWindow property can not be set to \"null\" when DockState is DockState.Float." },
			new[] { "DockPane_Option", BitmapResource("DockPane_Option") },
			new[] { "DockPane_OptionOverflow", BitmapResource("DockPane_OptionOverflow") },
			new[] { "DockPane_SetContentIndex_InvalidContent", "Invalid Content: Content not within the collection." },
			new[] { "DockPane_SetContentIndex_InvalidIndex", "Invalid Index: The index is out of range." },
			new[] { "DockPane_SetDockState_InvalidState", "The state for the dock pane is invalid." },
			new[] { "DockPaneCaption_ToolTipAutoHide", "Auto Hide" },
			new[] { "DockPaneCaption_ToolTipClose", "Close" },
			new[] { "DockPaneCaption_ToolTipOptions", "Options" },
			new[] { "DockPanel_ActiveAutoHideContent_InvalidValue", "Invalid Content: The content must be auto-hide state and associates with this DockPanel." },
			new[] { "DockPanel_ActiveContentChanged_Description", "Occurs when the value of ActiveContentProperty changed." },
			new[] { "DockPanel_ActiveDocumentChanged_Description", "Occurs when the value of ActiveDocument property changed." },
			new[] { "DockPanel_ActivePaneChanged_Description", "Occurs when the value of ActivePane property changed." },
			new[] { "DockPanel_AllowEndUserDocking_Description", "Determines if the drag and drop docking is allowed." },
			new[] { "DockPanel_AllowEndUserNestedDocking_Description", "Determines if the drag and drop nested docking is allowed." },
			new[] { "DockPanel_ContentAdded_Description", "Occurs when a content added to the DockPanel." },
			new[] { "DockPanel_ContentRemoved_Description", "Occurs when a content removed from the DockPanel." },
			new[] { "DockPanel_DefaultFloatWindowSize_Description", "The default size of float window." },
			new[] { "DockPanel_Description", "Provides Visual Studio .Net style docking." },
			new[] { "DockPanel_DockBottomPortion_Description", "Size of the bottom docking window. Value < 1 to specify the size in portion; value > 1 to specify the size in pixels." },
			new[] { "DockPanel_DockLeftPortion_Description", "Size of the left docking window. Value < 1 to specify the size in portion; value > 1 to specify the size in pixels." },
			new[] { "DockPanel_DockPanelSkin", "The visual skin to use when displaying the docked windows." },
			new[] { "DockPanel_DockRightPortion_Description", "Size of the right docking window. Value < 1 to specify the size in portion; value > 1 to specify the size in pixels." },
			new[] { "DockPanel_DockTopPortion_Description", "Size of the top docking window. Value < 1 to specify the size in portion; value > 1 to specify the size in pixels." },
			new[] { "DockPanel_DocumentStyle_Description", "The style of the document window." },
			new[] { "DockPanel_DocumentTabStripLocation", "Determines where the tab strip for Document style content is drawn." },
			new[] { "DockPanel_LoadFromXml_AlreadyInitialized", "The DockPanel has already been initialized." },
			new[] { "DockPanel_LoadFromXml_InvalidFormatVersion", "The configuration file's version is invalid." },
			new[] { "DockPanel_LoadFromXml_InvalidXmlFormat", "The XML file format is invalid." },
			new[] { "DockPanel_ParentForm_Invalid", "Invalid parent form. When using DockingMdi or SystemMdi document style, the DockPanel control must be the child control of the main MDI container form." },
			new[] { "DockPanel_Persistor_XmlFileComment1", "DockPanel configuration file. Author: Max Sample, all rights reserved." },
			new[] { "DockPanel_Persistor_XmlFileComment2", "!!! AUTOMATICALLY GENERATED FILE. DO NOT MODIFY !!!" },
			new[] { "DockPanel_RightToLeftLayout_Description", "Indicates whether the control layout is right-to-left when the RightToLeft property is set to Yes." },
			new[] { "DockPanel_SetPaneIndex_InvalidIndex", "Invalid Index: The index is out of range." },
			new[] { "DockPanel_SetPaneIndex_InvalidPane", "Invalid Pane: DockPane not within the collection." },
			new[] { "DockPanel_ShowDocumentIcon_Description", "Determines if the document icon will be displayed in the tab strip." },
			new[] { "DockPaneStrip_ToolTipClose", "Close" },
			new[] { "DockPaneStrip_ToolTipWindowList", "Window List" },
			new[] { "FloatWindow_Constructor_NullDockPanel", "Invalid argument: DockPanel can not be \"null\"." },
			new[] { "FloatWindow_SetPaneIndex_InvalidIndex", "Invalid Index: The index is out of range." },
			new[] { "FloatWindow_SetPaneIndex_InvalidPane", "Invalid Pane: DockPane not within the collection." },
			new[] { "IDockDragSource_DockTo_InvalidPanel", "Invalid DockPanel." }
		};

		/// <summary>
		/// Must run before self.texts or self.inverse are used for these keys. The three passes run
		/// in a fixed order, since the last pass reads the "eng" table that the first pass
		/// guarantees.
		/// </summary>
		public static void Factory(ResourceManager self)
		{
			// Creates any missing language table while keeping tables that already exist, so texts
			// added earlier for a language are not replaced.
			foreach (string language in Languages)
			{
				if (!self.texts.ContainsKey(language))
				{
					self.texts.Add(language, new Dictionary<string, string>());
				}
			}
			// Builds the text-to-key map, so a caption or message can be turned back into its key.
			foreach (string[] entry in EnglishTexts)
			{
				// Array.IndexOf does a linear scan over the six excluded keys; any result of 0 or
				// more means the key is listed.
				if (Array.IndexOf(KeysWithoutInverse, entry[0]) >= 0)
				{
					continue;
				}
				// Keeps the first key seen for a text. For example, "Invalid Index: The index is
				// out of range." stays mapped to DockPane_SetContentIndex_InvalidIndex even if
				// another key with that text were not excluded.
				if (!self.inverse.ContainsKey(entry[1]))
				{
					self.inverse.Add(entry[1], entry[0]);
				}
			}
			// Safe to index directly, because the first loop ensured "eng" is present.
			var english = self.texts["eng"];
			foreach (string[] entry in EnglishTexts)
			{
				// All keys in EnglishTexts are distinct, so this guard only matters when the "eng"
				// table already holds a key. In that case the existing text is kept instead of
				// being overwritten.
				if (!english.ContainsKey(entry[0]))
				{
					english.Add(entry[0], entry[1]);
				}
			}
		}

		/// <summary>
		/// Builds the icon resource string from a name. For example, "DockPane_Close" becomes
		/// "Resource\DockPane_Close.bmp" followed by the Bitmap type suffix.
		/// </summary>
		private static string BitmapResource(string name)
		{
			// The C# literal "Resource\\" yields a single backslash, so the path separator is a
			// backslash.
			return "Resource\\" + name + ".bmp" + BitmapTypeSuffix;
		}

		/// <summary>
		/// Holds no state to set up; all work is done by the static Factory.
		/// </summary>
		public WeifenLuoDocking_Generated()
		{
		}
	}
}
