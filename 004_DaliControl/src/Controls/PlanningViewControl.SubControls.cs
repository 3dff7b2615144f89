/*
 * Declares the nested helper types of PlanningViewControl and builds its user interface.
 * FloorComboboxItem wraps a floor for the floor combo box: it shows the floor's name and counts
 * two items as equal only when they wrap the same floor instance. Small holder classes carry a
 * colour and line width pair, background image data, and the toolbar and popup items that belong
 * to one tool. InitializeComponent creates the bar manager, toolbar, context menu, scrollable
 * drawing panel and timer, and hooks their events to handlers elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.XtraEditors.Controls;
using GeometryLib;
using DaliControl.Core.Common;
using DaliControl.Util;
using DaliControl.Controls.PlanningView.Tools;
using DevExpress.Utils;
using ExcelAccess;
using ExprLib;
using Log;
using XmlLib;
using DaliControl.Core.Floors;
using System.Xml.Schema;
using XMLSolrodorConfig;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DaliControl.Controls
{
    // hier befinden sich alle sub-controls welche es hinzu benötigt
    #region sub controls

    public partial class PlanningViewControl
        : DevExpress.XtraEditors.XtraUserControl,
          Util.IUpdateLockable,
          Core.Selections.ISelectionBindable,
          Core.GeometryCheck.IPlanningViewControl
    {
        private static System.Random drawingDebugRandom = new System.Random();
        private class FloorComboboxItem : IEquatable<FloorComboboxItem>
        {
            readonly IFloor floor;

            public FloorComboboxItem (IFloor floor)
            {
                this.floor = floor;
            }

            /// <summary>
            /// The combo box shows this text, so an item without a floor appears as an empty entry.
            /// </summary>
            public override string ToString()
            {
                if (floor == null)
                {
                    return string.Empty;
                }
                return floor.Name;
            }

            public override bool Equals(object obj)
            {
                // A null argument fails this type test too, so comparing with null returns false.
                if (!(obj is FloorComboboxItem))
                {
                    return false;
                }
                return Equals(obj as FloorComboboxItem);
            }

            /// <summary>
            /// Items that wrap the same floor instance get the same hash, which matches Equals.
            /// </summary>
            public override int GetHashCode()
            {
                if (floor == null)
                {
                    return 0;
                }
                return floor.GetHashCode();
            }

            /// <summary>
            /// Interne Stockwerk-Klasse
            /// </summary>
            public IFloor Floor
            {
                get
                {
                    return floor;
                }
            }

            // Unter C# 3 kann nicht als object verglichen werden, weil es sonst den Overload für == der
            // jeweiligen Klasse verwendet (Assembly wird nicht gesucht sondern anhand der static Typen im Code bestimmt)
            public static bool operator ==(FloorComboboxItem a, FloorComboboxItem b)
            {
                System.Object oa = a;
                System.Object ob = b;

                // If both sides are null they are equal, and if only one is null they are not.
                // Otherwise two different wrappers around the same floor instance compare equal.
                if (oa == null || ob == null)
                {
                    if (oa == null && ob == null)
                    {
                        return true;
                    }

                    return false;
                }

                return ReferenceEquals(a.floor, b.floor);
            }

            // Unter C# 3 kann nicht als object verglichen werden, weil es sonst den Overload für != der
            // jeweiligen Klasse verwendet (Assembly wird nicht gesucht sondern anhand der static Typen im Code bestimmt)
            public static bool operator !=(FloorComboboxItem a, FloorComboboxItem b)
            {
                System.Object oa = a;
                System.Object ob = b;

                if (oa == null || ob == null)
                {
                    if (oa == null && ob == null)
                    {
                        return false;
                    }

                    return true;
                }

                return !ReferenceEquals(a.floor, b.floor);
            }

            #region IEquatable<PlanningViewControl.FloorComboboxItem> Members

            /// <summary>
            /// Compares the wrapped floors by reference, not by name, so two distinct floors with
            /// the same name stay distinct.
            /// </summary>
            public bool Equals(FloorComboboxItem other)
            {
                return ReferenceEquals(floor, other.floor);
            }

            #endregion
        }

        /// <summary>
        /// Holds an immutable colour and line width pair, set once in the constructor.
        /// </summary>
        private class DefaultColorAndLineWidth
        {
            private readonly System.Drawing.Color color;
            private readonly float lineWidth;

            public DefaultColorAndLineWidth(System.Drawing.Color color, float lineWidth)
            {
                this.color = color;
                this.lineWidth = lineWidth;
            }

            public System.Drawing.Color Color
            {
                get
                {
                    return color;
                }
            }

            public float LineWidth
            {
                get
                {
                    return lineWidth;
                }
            }
        }

        /// <summary>
        /// The bounds start as RectangleD.Empty until a rectangle is assigned.
        /// </summary>
        private class BackgroundImageData
        {
            public System.Drawing.Image image;
            public string filename;
            public RectangleD bounds = RectangleD.Empty;
        }

        /// <summary>
        /// Keeps a tool's toolbar item and its popup menu item together with the ToolAttribute that
        /// describes the tool.
        /// </summary>
        private class ToolButtonsItem
        {
            public DevExpress.XtraBars.BarItem ToolBarItem;
            public DevExpress.XtraBars.BarItem PopupMenuItem;
            public ToolAttribute Attribute;
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold back initialization and layout until every property is
        /// set; EndInit and ResumeLayout then apply them at once. Captions, tooltips and images
        /// come from the resource file. The Delete key is a shortcut for the delete item, and the
        /// timer is enabled at once and ticks every 25 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanningViewControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barTools = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollectionBarImages = new DevExpress.Utils.ImageCollection(this.components);
            this.barEditItemFloors = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxFloors = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItemAddFloor = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItemLineColor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEditLineColors = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.barEditItemLineWidth = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemImageComboBoxLineWidths = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.barEditItemZoomFactors = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBoxZoomFactors = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItemRename = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDebugEditElements = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPartitionGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLightFixtures = new DevExpress.XtraBars.BarButtonItem();
            this.xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControlDrawing = new DaliControl.Controls.PlanningView.DoubleBufferedPanel();
            this.imageCollectionLineWidthImages = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFloors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEditLineColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxLineWidths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxZoomFactors)).BeginInit();
            this.xtraScrollableControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDrawing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLineWidthImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons")))) });
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTools});
            this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories"))),
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager.Categories1")))});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollectionBarImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditItemFloors,
            this.barButtonItemAddFloor,
            this.barEditItemLineColor,
            this.barEditItemLineWidth,
            this.barEditItemZoomFactors,
            this.barButtonItemRename,
            this.barButtonItemDelete,
            this.barButtonItemZoomIn,
            this.barButtonItemZoomOut,
            this.barButtonItemDebugEditElements,
            this.barButtonItemPartitionGroup,
            this.barButtonItemLightFixtures});
            this.barManager.MaxItemId = 44;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxFloors,
            this.repositoryItemColorEditLineColors,
            this.repositoryItemImageComboBoxLineWidths,
            this.repositoryItemComboBoxZoomFactors});
            this.barManager.ShowFullMenus = true;
            this.barManager.ShortcutItemClick += new DevExpress.XtraBars.ShortcutItemClickEventHandler(this.barManager_ShortcutItemClick);
            // 
            // barTools
            // 
            this.barTools.BarName = "Tools";
            this.barTools.DockCol = 0;
            this.barTools.DockRow = 0;
            this.barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barTools.OptionsBar.AllowQuickCustomization = false;
            this.barTools.OptionsBar.DisableClose = true;
            this.barTools.OptionsBar.DrawDragBorder = false;
            this.barTools.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barTools, "barTools");
            // 
            // imageCollectionBarImages
            // 
            this.imageCollectionBarImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionBarImages.ImageStream")));
            // 
            // barEditItemFloors
            // 
            resources.ApplyResources(this.barEditItemFloors, "barEditItemFloors");
            this.barEditItemFloors.CategoryGuid = new System.Guid("57dce689-3a8f-4f69-885f-92dc0f1952b9");
            this.barEditItemFloors.Edit = this.repositoryItemComboBoxFloors;
            this.barEditItemFloors.Id = 3;
            this.barEditItemFloors.Name = "barEditItemFloors";

            resources.ApplyResources(toolTipTitleItem4, "toolTipTitleItem1");
            toolTipItem7.LeftIndent = 6;
            resources.ApplyResources(toolTipItem7, "toolTipItem1");
            superToolTip1.Items.Add(toolTipTitleItem4);
            superToolTip1.Items.Add(toolTipItem7);
            this.barEditItemFloors.SuperTip = superToolTip1;
            this.barEditItemFloors.EditValueChanged += new System.EventHandler(this.barEditItemFloors_EditValueChanged);
            // 
            // repositoryItemComboBoxFloors
            // 
            resources.ApplyResources(this.repositoryItemComboBoxFloors, "repositoryItemComboBoxFloors");
            this.repositoryItemComboBoxFloors.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxFloors.Buttons"))))});
            this.repositoryItemComboBoxFloors.Name = "repositoryItemComboBoxFloors";

            // 
            // barButtonItemAddFloor
            // 
            resources.ApplyResources(this.barButtonItemAddFloor, "barButtonItemAddFloor");
            this.barButtonItemAddFloor.CategoryGuid = new System.Guid("57dce689-3a8f-4f69-885f-92dc0f1952b9");
            this.barButtonItemAddFloor.Id = 1;
            this.barButtonItemAddFloor.ImageIndex = 0;
            this.barButtonItemAddFloor.Name = "barButtonItemAddFloor";

            resources.ApplyResources(toolTipTitleItem10, "toolTipTitleItem2");
            toolTipItem13.LeftIndent = 6;
            resources.ApplyResources(toolTipItem13, "toolTipItem2");
            superToolTip2.Items.Add(toolTipTitleItem10);
            superToolTip2.Items.Add(toolTipItem13);
            this.barButtonItemAddFloor.SuperTip = superToolTip2;
            // 
            // barEditItemLineColor
            // 
            resources.ApplyResources(this.barEditItemLineColor, "barEditItemLineColor");
            this.barEditItemLineColor.Edit = this.repositoryItemColorEditLineColors;
            this.barEditItemLineColor.Id = 21;
            this.barEditItemLineColor.Name = "barEditItemLineColor";

            resources.ApplyResources(toolTipTitleItem6, "toolTipTitleItem3");
            toolTipItem9.LeftIndent = 6;
            resources.ApplyResources(toolTipItem9, "toolTipItem3");
            superToolTip3.Items.Add(toolTipTitleItem6);
            superToolTip3.Items.Add(toolTipItem9);
            this.barEditItemLineColor.SuperTip = superToolTip3;
            this.barEditItemLineColor.EditValueChanged += new System.EventHandler(this.barEditItemLineColor_EditValueChanged);
            // 
            // repositoryItemColorEditLineColors
            // 
            resources.ApplyResources(this.repositoryItemColorEditLineColors, "repositoryItemColorEditLineColors");
            this.repositoryItemColorEditLineColors.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEditLineColors.Buttons"))))});
            this.repositoryItemColorEditLineColors.Name = "repositoryItemColorEditLineColors";
            this.repositoryItemColorEditLineColors.ShowSystemColors = false;
            this.repositoryItemColorEditLineColors.ShowWebColors = false;
            // 
            // barEditItemLineWidth
            // 
            resources.ApplyResources(this.barEditItemLineWidth, "barEditItemLineWidth");
            this.barEditItemLineWidth.Edit = this.repositoryItemImageComboBoxLineWidths;
            this.barEditItemLineWidth.Id = 22;
            this.barEditItemLineWidth.Name = "barEditItemLineWidth";

            resources.ApplyResources(toolTipTitleItem16, "toolTipTitleItem4");
            toolTipItem19.LeftIndent = 6;
            resources.ApplyResources(toolTipItem19, "toolTipItem4");
            superToolTip4.Items.Add(toolTipTitleItem16);
            superToolTip4.Items.Add(toolTipItem19);
            this.barEditItemLineWidth.SuperTip = superToolTip4;
            this.barEditItemLineWidth.EditValueChanged += new System.EventHandler(this.barEditItemLineWidth_EditValueChanged);
            // 
            // repositoryItemImageComboBoxLineWidths
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxLineWidths, "repositoryItemImageComboBoxLineWidths");
            this.repositoryItemImageComboBoxLineWidths.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxLineWidths.Buttons"))))});
            this.repositoryItemImageComboBoxLineWidths.DropDownRows = 10;
            this.repositoryItemImageComboBoxLineWidths.Name = "repositoryItemImageComboBoxLineWidths";
            // 
            // barEditItemZoomFactors
            // 
            resources.ApplyResources(this.barEditItemZoomFactors, "barEditItemZoomFactors");
            this.barEditItemZoomFactors.Edit = this.repositoryItemComboBoxZoomFactors;
            this.barEditItemZoomFactors.Id = 23;
            this.barEditItemZoomFactors.Name = "barEditItemZoomFactors";

            resources.ApplyResources(toolTipTitleItem18, "toolTipTitleItem5");
            toolTipItem21.LeftIndent = 6;
            resources.ApplyResources(toolTipItem21, "toolTipItem5");
            superToolTip5.Items.Add(toolTipTitleItem18);
            superToolTip5.Items.Add(toolTipItem21);
            this.barEditItemZoomFactors.SuperTip = superToolTip5;
            this.barEditItemZoomFactors.EditValueChanged += new System.EventHandler(this.barEditItemZoomFactors_EditValueChanged);
            // 
            // repositoryItemComboBoxZoomFactors
            // 
            resources.ApplyResources(this.repositoryItemComboBoxZoomFactors, "repositoryItemComboBoxZoomFactors");
            this.repositoryItemComboBoxZoomFactors.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxZoomFactors.Buttons"))))});
            this.repositoryItemComboBoxZoomFactors.Name = "repositoryItemComboBoxZoomFactors";
            this.repositoryItemComboBoxZoomFactors.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            // 
            // barButtonItemRename
            // 
            resources.ApplyResources(this.barButtonItemRename, "barButtonItemRename");
            this.barButtonItemRename.Id = 25;
            this.barButtonItemRename.Name = "barButtonItemRename";

            // 
            // barButtonItemDelete
            // 
            resources.ApplyResources(this.barButtonItemDelete, "barButtonItemDelete");
            this.barButtonItemDelete.Id = 26;
            this.barButtonItemDelete.ImageIndex = 6;
            this.barButtonItemDelete.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.barButtonItemDelete.Name = "barButtonItemDelete";

            // 
            // barButtonItemZoomIn
            // 
            resources.ApplyResources(this.barButtonItemZoomIn, "barButtonItemZoomIn");
            this.barButtonItemZoomIn.CategoryGuid = new System.Guid("93d3dd47-c1d2-4354-9956-c3fa3a7ed405");
            this.barButtonItemZoomIn.Id = 30;
            this.barButtonItemZoomIn.ImageIndex = 10;
            this.barButtonItemZoomIn.Name = "barButtonItemZoomIn";

            resources.ApplyResources(toolTipTitleItem22, "toolTipTitleItem6");
            toolTipItem24.LeftIndent = 6;
            resources.ApplyResources(toolTipItem24, "toolTipItem6");
            superToolTip6.Items.Add(toolTipTitleItem22);
            superToolTip6.Items.Add(toolTipItem24);
            this.barButtonItemZoomIn.SuperTip = superToolTip6;
            this.barButtonItemZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemZoomIn_ItemClick);
            // 
            // barButtonItemZoomOut
            // 
            resources.ApplyResources(this.barButtonItemZoomOut, "barButtonItemZoomOut");
            this.barButtonItemZoomOut.CategoryGuid = new System.Guid("93d3dd47-c1d2-4354-9956-c3fa3a7ed405");
            this.barButtonItemZoomOut.Id = 31;
            this.barButtonItemZoomOut.ImageIndex = 11;
            this.barButtonItemZoomOut.Name = "barButtonItemZoomOut";

            resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem7");
            toolTipItem3.LeftIndent = 6;
            resources.ApplyResources(toolTipItem3, "toolTipItem7");
            superToolTip7.Items.Add(toolTipTitleItem2);
            superToolTip7.Items.Add(toolTipItem3);
            this.barButtonItemZoomOut.SuperTip = superToolTip7;
            this.barButtonItemZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemZoomOut_ItemClick);
            // 
            // barButtonItemDebugEditElements
            // 
            resources.ApplyResources(this.barButtonItemDebugEditElements, "barButtonItemDebugEditElements");
            this.barButtonItemDebugEditElements.Id = 34;
            this.barButtonItemDebugEditElements.ImageIndex = 14;
            this.barButtonItemDebugEditElements.Name = "barButtonItemDebugEditElements";
            this.barButtonItemDebugEditElements.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barButtonItemDebugEditElements.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDebugEditElements_ItemClick);
            // 
            // barButtonItemPartitionGroup
            // 
            resources.ApplyResources(this.barButtonItemPartitionGroup, "barButtonItemPartitionGroup");
            this.barButtonItemPartitionGroup.Id = 40;
            this.barButtonItemPartitionGroup.Name = "barButtonItemPartitionGroup";
            // 
            // barButtonItemLightFixtures
            // 
            resources.ApplyResources(this.barButtonItemLightFixtures, "barButtonItemLightFixtures");
            this.barButtonItemLightFixtures.Id = 43;
            this.barButtonItemLightFixtures.Name = "barButtonItemLightFixtures";

            // 
            // xtraScrollableControl
            // 
            this.xtraScrollableControl.AlwaysScrollActiveControlIntoView = false;
            this.xtraScrollableControl.Controls.Add(this.panelControlDrawing);
            resources.ApplyResources(this.xtraScrollableControl, "xtraScrollableControl");
            this.xtraScrollableControl.FireScrollEventOnMouseWheel = true;
            this.xtraScrollableControl.Name = "xtraScrollableControl";
            this.xtraScrollableControl.Scroll += new DevExpress.XtraEditors.XtraScrollEventHandler(this.xtraScrollableControl_Scroll);
            this.xtraScrollableControl.SizeChanged += new System.EventHandler(this.xtraScrollableControl1_SizeChanged);
            // 
            // panelControlDrawing
            // 
            this.panelControlDrawing.AllowDrop = true;
            this.panelControlDrawing.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlDrawing.DoubleBuffered = false;
            resources.ApplyResources(this.panelControlDrawing, "panelControlDrawing");
            this.panelControlDrawing.Name = "panelControlDrawing";
            this.panelControlDrawing.MouseLeave += new System.EventHandler(this.panelControlDrawing_MouseLeave);
            this.panelControlDrawing.GetToolTipObjectInfo += new DaliControl.Controls.PlanningView.GetToolTipObjectInfoEventHandler(this.panelControlDrawing_GetToolTipObjectInfo);
            this.panelControlDrawing.DragOver += new System.Windows.Forms.DragEventHandler(this.panelControlDrawing_DragOver);
            this.panelControlDrawing.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelControlDrawing_MouseMove);
            this.panelControlDrawing.MouseWheel += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.panelControlDrawing_MouseWheel);
            this.panelControlDrawing.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panelControlDrawing_MouseDoubleClick);
            this.panelControlDrawing.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelControlDrawing_DragDrop);
            this.panelControlDrawing.KeyUp += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.panelControlDrawing_KeyUp);
            this.panelControlDrawing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelControlDrawing_MouseDown);
            this.panelControlDrawing.DragLeave += new System.EventHandler(this.panelControlDrawing_DragLeave);
            this.panelControlDrawing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelControlDrawing_MouseUp);
            this.panelControlDrawing.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelControlDrawing_DragEnter);
            this.panelControlDrawing.MouseEnter += new System.EventHandler(this.panelControlDrawing_MouseEnter);
            this.panelControlDrawing.KeyDown += new System.EventHandler<System.Windows.Forms.KeyEventArgs>(this.panelControlDrawing_KeyDown);
            this.panelControlDrawing.OwnerPaint += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(this.panelControlDrawing_Paint);
            // 
            // imageCollectionLineWidthImages
            // 
            resources.ApplyResources(this.imageCollectionLineWidthImages, "imageCollectionLineWidthImages");
            this.imageCollectionLineWidthImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLineWidthImages.ImageStream")));

            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRename, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.barButtonItemPartitionGroup, "Gruppe aufteilen..."),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLightFixtures)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.CloseUp += new System.EventHandler(popupMenu_CloseUp);
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 25;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // PlanningViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PlanningViewControl";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFloors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEditLineColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxLineWidths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxZoomFactors)).EndInit();
            this.xtraScrollableControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDrawing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLineWidthImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();

            this.ResumeLayout(false);

        }
    }

    #endregion
}
