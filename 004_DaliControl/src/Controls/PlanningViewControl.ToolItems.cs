/*
 * Builds the editor's tool toolbar and context menu, then keeps them in step with the active tool.
 * InitTools first makes a drop-down button and a context-menu sub-item for each tool group. It
 * then finds tool classes by reflection, makes a button for each, and lays everything out by sort
 * key around a fixed set of floor, line and zoom controls. The click and toggle handlers change
 * CurrentTool and copy the chosen tool's image, caption and tool onto its group button.
 * UpdateToolItems recomputes each group button's pressed and enabled state from
 * barButtonToToolMapping and CurrentTool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DaliControl.Core;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Selections;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Util;
using DaliControl.Util.DXExtras;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;

namespace DaliControl.Controls
{
    public partial class PlanningViewControl : DevExpress.XtraEditors.XtraUserControl, IUpdateLockable, ISelectionBindable, DaliControl.Core.GeometryCheck.IPlanningViewControl
    {
        private void InitTools()
        {
            // Clearing both collections first keeps a second call from adding duplicate links and
            // stale button-to-tool entries.
            barTools.ItemLinks.Clear(); // 메뉴를 초기화
            barButtonToToolMapping.Clear(); // 버튼 매핑을 초기화

            // 아이템을 관리할 딕셔너리 정의
            var toolButtonsItems = new Dictionary<string, ToolButtonsItem>();

            // Both lookups are keyed by group key so later tools can find their group's button and
            // sub-item; a duplicate group key throws on Add.
            var barCheckAndDropDownButtons = new Dictionary<ToolGroupEnum, BarCheckAndDropDownButton>();
            var barSubItems = new Dictionary<ToolGroupEnum, BarSubItem>();

            foreach (var toolGroup in ToolGroups.GetToolGroups())
            {
                // 이미지 설정

                imageCollectionBarImages.AddImage(toolGroup.ToolGroupAttribut.ToolBitmap);

                // Image indices are positional, so the image just added sits at Count - 1 and is
                // shared by the group button and its sub-item.
                var imageIndex = imageCollectionBarImages.Images.Count - 1;
                var superToolTipSetupArgs2 = new SuperToolTipSetupArgs
                {
                    Title = { Text = toolGroup.ToolGroupAttribut.CaptionText },
                    Contents = { Text = toolGroup.ToolGroupAttribut.TooltipText },
                };

                var superToolTipEx = new SuperToolTip();
                superToolTipEx.Setup(superToolTipSetupArgs2);

                // 툴바
                var barCheckAndDropDownButtonGenericToolGroup = new BarCheckAndDropDownButton
                {
                    Manager = barManager,
                    Caption = toolGroup.ToolGroupAttribut.CaptionText,
                    ImageIndex = imageIndex,
                    Category = barManager.Categories["Werkzeuge"],
                    SuperTip = superToolTipEx,
                    PaintStyle = BarItemPaintStyle.CaptionInMenu,
                    GroupIndex = 1,
                };

                // Clicking the button's main part activates the tool last copied into its Tag, and
                // BeforeToggle can veto the pressed state.
                barCheckAndDropDownButtonGenericToolGroup.ItemClick += barCheckAndDropDownButtonGenericToolGroup_ItemClick;
                barCheckAndDropDownButtonGenericToolGroup.BeforeToggle += barCheckAndDropDownButton_BeforeToggle;

                // 메뉴
                var barSubItemEx = new BarSubItem
                {
                    Manager = barManager,
                    Caption = toolGroup.ToolGroupAttribut.CaptionText,
                    ImageIndex = imageIndex,
                    Category = barManager.Categories["Werkzeuge"],
                    SuperTip = superToolTipEx,
                    PaintStyle = BarItemPaintStyle.CaptionInMenu,
                };

                // 딕셔너리에 추가
                toolButtonsItems[toolGroup.ToolGroupAttribut.SortKey] = new ToolButtonsItem
                {
                    ToolBarItem = barCheckAndDropDownButtonGenericToolGroup,
                    PopupMenuItem = barSubItemEx,
                    Attribute = toolGroup.ToolGroupAttribut
                };

                // Group buttons share GroupIndex 1 with ungrouped tools, so pressing one releases
                // the others.
                barCheckAndDropDownButtons.Add(toolGroup.ToolGroupKey, barCheckAndDropDownButtonGenericToolGroup);
                barSubItems.Add(toolGroup.ToolGroupKey, barSubItemEx);
            } // toolGroup


            // 툴 설정


            var tools = AppDomain.CurrentDomain.GetAssemblies()
                .Cast<System.Reflection.Assembly>()
                .SelectMany(assembly => LoadableTypes(assembly), (assembly, type) => new { assembly, type })
                .Select(a => new
                {
                    a,
                    toolAttribute = a.type.GetCustomAttributes(typeof(PlanningView.Tools.ToolAttribute), false).Cast<PlanningView.Tools.ToolAttribute>().FirstOrDefault()
                })
                .Where(a => a.toolAttribute != null && (!a.toolAttribute.Invisible))
                .Select(a => new
                {
                    a,
                    propertyInfo = a.a.type.GetProperty("Instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                })
                .Select(a => new
                {
                    a,
                    toolInstance = a.propertyInfo != null ? a.propertyInfo.GetValue(null, null) as PlanningView.Tools.ITool : null
                })
                .Select(a => new
                {
                    Attribute = a.a.a.toolAttribute,
                    Type = a.a.a.a.type,
                    ToolInstance = a.toolInstance
                });

            // Enumerating here is what runs the reflection query.
            foreach (var tool in tools)
            {
                var toolAttribute = tool.Attribute;

                imageCollectionBarImages.AddImage(toolAttribute.ToolBitmap);

                var imageIndex = imageCollectionBarImages.Images.Count - 1;
                var superToolTipSetupArgs2 = new SuperToolTipSetupArgs
                {
                    Title = { Text = toolAttribute.CaptionText },
                    Contents = { Text = toolAttribute.TooltipText },
                };
                var superToolTipEx = new SuperToolTip();
                superToolTipEx.Setup(superToolTipSetupArgs2);

                var barButtonItemGenericTool = new BarButtonItem
                {
                    Manager = barManager,
                    Caption = toolAttribute.CaptionText,
                    ImageIndex = imageIndex,
                    ButtonStyle = BarButtonStyle.Check,
                    GroupIndex = tool.Attribute.GroupKey == ToolGroupEnum.Default_Group_Id ? groupIndexTools : (int)tool.Attribute.GroupKey * safetyMargin,
                    Category = barManager.Categories["Werkzeuge"],
                    AllowAllUp = false,
                    SuperTip = superToolTipEx,
                    Tag = tool.ToolInstance
                };

                barButtonItemGenericTool.ItemClick += barButtonItemGenericTool_ItemClick;

                // Debug-only tools get no layout entry, so they reach neither the toolbar nor the
                // context menu, but they are still mapped below.
                if (toolAttribute.DebugOnly == false)
                {
                    toolButtonsItems[toolAttribute.SortKey] = new ToolButtonsItem
                    {
                        ToolBarItem = barButtonItemGenericTool,
                        PopupMenuItem = barButtonItemGenericTool,
                        Attribute = toolAttribute
                    };
                }

                // UpdateToolItems searches this mapping to find the button of the current tool.
                barButtonToToolMapping[barButtonItemGenericTool] = tool.ToolInstance;

                // Tag 속성을 설정
                barButtonItemGenericTool.Tag = tool.ToolInstance;
            } // tool
            {
                // 정렬 키에 따른 아이템 정렬
                var sortKeys = new List<string>(toolButtonsItems.Keys);
                // Sort keys are compared as strings with the default comparer, so "10" sorts
                // before "9"; keys need a fixed width to order numerically.
                sortKeys.Sort();

                // Batching the link changes between BeginUpdate and EndUpdate avoids relayout on
                // each Add, and the finally block always ends the update even if a lookup throws.
                this.barManager.BeginUpdate();
                try
                {
                    this.barManager.ForceLinkCreate();

                    // 메뉴에 구분선을 포함한 필요 항목 추가
                    this.barTools.ItemLinks.Add(this.barEditItemFloors);
                    // The floor selector and the add-floor button always lead the toolbar, ahead
                    // of every sorted tool.
                    this.barTools.ItemLinks.Add(this.barButtonItemAddFloor);

                    BarButtonItem barButtonItemGenericToolMenuZoom = null;

                    // 툴바 항목 추가 시 툴바 그룹 구분자에 따라 구분선에 대한 추가 여부 결정
                    for (int i = 0; i < sortKeys.Count; i++)
                    {
                        var key = sortKeys[i];

                        // 툴그룹(툴바와 팝업메뉴) 생성
                        if (toolButtonsItems[key].ToolBarItem.Tag is PlanningView.Tools.ZoomTool.ZoomTool)
                        {
                            // The zoom tool is held back here and placed later beside the zoom-in
                            // and zoom-out controls.
                            barButtonItemGenericToolMenuZoom = toolButtonsItems[key].ToolBarItem as BarButtonItem;
                        }
                        else if (toolButtonsItems[key].Attribute.GroupKey == PlanningView.Tools.ToolGroupEnum.Default_Group_Id)
                        {
                            // A group's own button and sub-item reach the toolbar and context menu
                            // only through this default-group branch. BeginGroup on the attribute
                            // draws a separator before the item.
                            this.barTools.ItemLinks.Add(toolButtonsItems[key].ToolBarItem, toolButtonsItems[key].Attribute.BeginGroup);
                        }
                        else
                        {
                            // Every group key used by a tool must come from GetToolGroups, or this
                            // lookup throws.
                            var barCheckAndDropDownButtonGenericToolGroup = barCheckAndDropDownButtons[toolButtonsItems[key].Attribute.GroupKey];
                            var popupMenu = barCheckAndDropDownButtons[toolButtonsItems[key].Attribute.GroupKey].DropDownControl as PopupMenu;
                            if (popupMenu == null)
                            {
                                // The group's popup is created lazily by its first tool in sort
                                // order. That tool is pressed and copied onto the group button, so
                                // the button shows and activates it until another tool of the
                                // group is picked.
                                barCheckAndDropDownButtonGenericToolGroup.DropDownControl = popupMenu = new PopupMenu(this.barManager);

                                var toolBarItem = toolButtonsItems[key].ToolBarItem as BarButtonItem;
                                toolBarItem.Down = true;

                                CopyToolItemToGroupItemInfo(toolBarItem, barCheckAndDropDownButtonGenericToolGroup);
                            }

                            // The same tool button is linked into both the toolbar popup and the
                            // group's context sub-item, so its state shows in both places.
                            popupMenu.ItemLinks.Add(toolButtonsItems[key].ToolBarItem, toolButtonsItems[key].Attribute.BeginGroup);

                            var barSubItem = barSubItems[toolButtonsItems[key].Attribute.GroupKey];
                            barSubItem.ItemLinks.Add(toolButtonsItems[key].PopupMenuItem, toolButtonsItems[key].Attribute.BeginGroup);
                        }
                    }

                    var popupMenuGenericToolGroupBackground = barCheckAndDropDownButtons[ToolGroupEnum.BackgroundTools].DropDownControl as PopupMenu;

                    this.barTools.ItemLinks.Add(this.barEditItemLineColor, true);
                    this.barTools.ItemLinks.Add(this.barEditItemLineWidth);

                    if (barButtonItemGenericToolMenuZoom != null)
                    {
                        // The zoom tool, if found, opens the zoom section with a separator.
                        this.barTools.ItemLinks.Add(barButtonItemGenericToolMenuZoom, true);
                    }
                    this.barTools.ItemLinks.Add(this.barButtonItemZoomIn);
                    this.barTools.ItemLinks.Add(this.barEditItemZoomFactors);
                    this.barTools.ItemLinks.Add(this.barButtonItemZoomOut);
                    var barItemLink = this.barTools.ItemLinks.Add(barButtonItemDebugEditElements, true);
                    barItemLink.BeginGroup = true;

                    // 팝업메뉴에 구분선을 포함하여 항목 추가
                    this.popupMenu.ItemLinks.Clear();
                    // Only default-group entries go into the context menu; grouped tools appear
                    // inside their group's sub-item, and the zoom tool is left out.
                    for (int i = 0; i < sortKeys.Count; i++)
                    {
                        var key = sortKeys[i];
                        if (!(toolButtonsItems[key].ToolBarItem.Tag is PlanningView.Tools.ZoomTool.ZoomTool))
                        {
                            if (toolButtonsItems[key].Attribute.GroupKey == ToolGroupEnum.Default_Group_Id)
                            {
                                this.popupMenu.ItemLinks.Add(toolButtonsItems[key].PopupMenuItem, toolButtonsItems[key].Attribute.BeginGroup);
                            }
                        }
                    }
                    // The fixed commands follow the tools, each after its own separator.
                    this.popupMenu.ItemLinks.Add(this.barButtonItemRename, true);
                    this.popupMenu.ItemLinks.Add(this.barButtonItemDelete, true);
                    this.popupMenu.ItemLinks.Add(this.barButtonItemPartitionGroup, true);
                    this.popupMenu.ItemLinks.Add(this.barButtonItemLightFixtures, true);
                }
                finally
                {
                    this.barManager.EndUpdate();
                }

                // Every rebuild starts with the arrow tool active.
                CurrentTool = PlanningView.Tools.ArrowTool.ArrowTool.Instance;
            }
        }

        // 툴 아이템 클릭 처리
        private void barButtonItemGenericTool_ItemClick(object sender, ItemClickEventArgs e)
        {
            var barButtonItem = e.Item as BarButtonItem;
            if (barButtonItem != null)
            {
                // Only buttons that carry a tool in Tag change the current tool.
                var tool = barButtonItem.Tag as PlanningView.Tools.ITool;
                if (tool != null)
                {
                    var toolAttribute = tool.GetType().GetCustomAttributes(typeof(PlanningView.Tools.ToolAttribute), true).Cast<PlanningView.Tools.ToolAttribute>().FirstOrDefault();
                    if (toolAttribute != null)
                    {
                        // A nonzero group key means the tool lives in a group popup, so its group
                        // button must now show this tool.
                        if (toolAttribute.GroupKey != 0)
                        {
                            // The group button is found by matching its DropDownControl to the
                            // popup that holds the clicked link. A click from another link, such
                            // as the context sub-item, finds no button and leaves the group
                            // button's look unchanged.
                            var popupMenu = e.Link.LinkedObject as PopupMenu;
                            var barCheckAndDropDownButton = barTools.ItemLinks
                                .Cast<BarItemLink>()
                                .Select(barItemLink => new
                                {
                                    barItemLink,
                                    barCheckAndDropDownButton2 = barItemLink.Item as BarCheckAndDropDownButton
                                })
                                .Where(a => (a.barCheckAndDropDownButton2 != null) && (a.barCheckAndDropDownButton2.DropDownControl == popupMenu))
                                .Select(a => a.barCheckAndDropDownButton2)
                                .FirstOrDefault();

                            // 툴바에 그룹된 툴 항목을 보이도록
                            if (barCheckAndDropDownButton != null)
                            {
                                CopyToolItemToGroupItemInfo(barButtonItem, barCheckAndDropDownButton);
                            }
                        }

                        // 현재 툴 변경
                        CurrentTool = e.Item.Tag as PlanningView.Tools.ITool;
                    }
                }
            }
        }

        /// <summary>
        /// The types of the assembly that can be loaded; an assembly that names types of a missing
        /// assembly (such as WPF under Mono) yields the others.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }

        // 툴 그룹 아이템 클릭 처리
        private void barCheckAndDropDownButtonGenericToolGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            var barCheckAndDropDownButton = e.Link.Item as BarCheckAndDropDownButton;
            if (barCheckAndDropDownButton != null)
            {
                var tag = barCheckAndDropDownButton.Tag as PlanningView.Tools.ITool;
                // The group button's tool is applied only while isCurrentToolUnlocked is set;
                // otherwise the click leaves CurrentTool unchanged.
                if (isCurrentToolUnlocked)
                    CurrentTool = tag;
            }
        }

        // 툴 그룹 아이템의 선택적 Toggle을 위한 것.
        private void barCheckAndDropDownButton_BeforeToggle(object sender, CancelEventArgs e)
        {
            var barCheckAndDropDownButton = sender as BarCheckAndDropDownButton;
            var barTag = barCheckAndDropDownButton.Tag as PlanningView.Tools.ITool;

            var enabled = false;
            var popupMenu = barCheckAndDropDownButton.DropDownControl as PopupMenu;
            // 툴 그룹 설정에 따른 아이템 활성화 처리
            foreach (BarItemLink item in popupMenu.ItemLinks)
            {
                // The tool shown on the button is looked up by reference among its popup's items.
                if ((item.Item.Tag != null) && (item.Item.Tag is PlanningView.Tools.ITool) && ((item.Item.Tag as PlanningView.Tools.ITool) == barTag))
                {
                    enabled = item.Enabled;
                    break;
                }
            }

            // The toggle is cancelled when that tool's link is disabled or the tool is not in the
            // popup. For example, a button showing a tool whose popup item is disabled cannot be
            // pressed.
            e.Cancel = !enabled;
        }

        // 툴 아이템 클릭 시 툴 그룹 아이템에 클릭된 툴 그룹 아이템 복사
        private void CopyToolItemToGroupItemInfo(BarButtonItem barButtonItem, BarCheckAndDropDownButton barCheckAndDropDownButton)
        {
            // The group button copies the image, tip, caption and tool of the picked item, so a
            // later click on its main part repeats that tool.
            barCheckAndDropDownButton.ImageIndex = barButtonItem.ImageIndex;
            barCheckAndDropDownButton.SuperTip = barButtonItem.SuperTip;
            barCheckAndDropDownButton.Caption = barButtonItem.Caption;
            barCheckAndDropDownButton.Down = true;
            barCheckAndDropDownButton.Tag = barButtonItem.Tag;
        }

        /// <summary>
        /// 툴 아이템 상태 변경
        /// </summary>
        public void UpdateToolItems()
        {
            // The first button mapped to CurrentTool is the active one; it is null when no mapped
            // button holds that tool, and then no group button is pressed.
            BarButtonItem activeBarItem = barButtonToToolMapping
                .Where(kv => kv.Value == CurrentTool)
                .Select(kv => kv.Key)
                .FirstOrDefault();

            // Only group buttons are updated; plain tool buttons keep the pressed state their
            // shared GroupIndex gives them.
            foreach (BarItemLink barItemLink in barTools.ItemLinks)
            {
                var barItem = barItemLink.Item;
                var barCheckAndDropDownButton = barItem as BarCheckAndDropDownButton;
                if (barCheckAndDropDownButton != null)
                {
                    var buttonDown = false;
                    var buttonEnabled = false;
                    var popupMenu = barCheckAndDropDownButton.DropDownControl as PopupMenu;
                    foreach (BarItemLink barPopupItemLink in popupMenu.ItemLinks)
                    {
                        var barPopupItem = barPopupItemLink.Item;
                        // A group button stays enabled while at least one popup item scanned so
                        // far is enabled.
                        buttonEnabled |= barPopupItem.Enabled;

                        var barPopupButtonItem = barPopupItem as BarButtonItem;
                        if (barPopupButtonItem != null)
                        {
                            if (barPopupButtonItem == activeBarItem)
                            {
                                buttonDown = true;
                                // The scan stops at the active item, so enabled reflects only the
                                // items up to and including it.
                                break;
                            }
                        }
                    }

                    barCheckAndDropDownButton.Down = buttonDown;
                    barCheckAndDropDownButton.Enabled = buttonEnabled;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, not from a
            // finalizer; the base class then releases the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
