/*
 * Handles the drawing panel's input, tooltip and drag-entry events for the planning view. The
 * mouse-up, key and double-click handlers share one gate: every listed command's required user
 * level must be met, a current floor must exist and toolEventsLockCount must be zero before the
 * event reaches CurrentTool. A right-click release can also open the context menu. The tooltip
 * handler hit-tests the cursor and builds a super tooltip for virtual devices and light fixtures.
 * The drag handlers set the drop effect for structure-tree nodes and for a dragged selection, and
 * keep IsNewDeviceDrag, doNotDrawDraggedElements and the two _virtualDevice… fields as state that
 * the rest of the class reads.
 */
using System;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools.NewDeviceTool;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Forms;
using DaliControl.Util;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Point = System.Drawing.Point;

namespace DaliControl.Controls
{
    public partial class PlanningViewControl : XtraUserControl, IUpdateLockable, ISelectionBindable, IPlanningViewControl
    {
        #region Events

        #region OnMouseUp
        /// <summary>
        /// Passes the release to the active tool first and only then may open the context menu, so
        /// whatever the tool does on release has already happened when the menu appears.
        /// </summary>
        private void panelControlDrawing_MouseUp(object sender, MouseEventArgs e)
        {
            #region RequiredUserLevel
            // All eight command levels must be satisfied; failing any one of them drops the whole
            // event, including the context menu below. The same list guards key-down, key-up and
            // double-click.
            if (!(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand)))))
            {
                return;
            }
            #endregion
            // Without a loaded floor there is nothing on the plan to edit, so the event is
            // ignored.
            if (currentFloor == null)
                return;

            // A positive toolEventsLockCount mutes the tool without affecting the menu check
            // below. The WinForms arguments are converted to the handled form the tool methods
            // take.
            if (CurrentTool != null && toolEventsLockCount == 0 && !dragDropRunning)
                CurrentTool.MouseUp(MouseEventArgs2HandledMouseEventArgs(e));

            // This test does not depend on the tool test above, so a right-click can open the menu
            // even when CurrentTool is null or tool events are locked. A nonzero contextMenuLock,
            // or a structure tree showing VDevicesWithLights, suppresses it.
            if (e.Button == MouseButtons.Right && contextMenuLock == 0 && MainForm.Instance.StructureTree.CurrentTreeType != TreeType.VDevicesWithLights)
                ShowContextMenu(e);
        }
        #endregion

        #region OnGetToolTipObjectInfo
        /// <summary>
        /// Builds the tooltip for the plan element under the cursor; any path that does not assign
        /// e.Info leaves it null, so no tooltip is shown.
        /// </summary>
        private void panelControlDrawing_GetToolTipObjectInfo(object sender, GetToolTipObjectInfoEventArgs e)
        {
            // Cleared first so that every early exit and every unmatched element type ends with no
            // tooltip.
            e.Info = null;

            // Hit-tests at the cursor with the shared click tolerance, so a tooltip appears for
            // the same element a click at that point would hit.
            HitTestInfo info = CalcHitTestInfo(e.Point, PlanningView.Tools.ClickTolerance.Tolerance, null, true);
            // Hits on anything other than a plan element never get a tooltip.
            if (info.Type == HitTestType.PlanElement)
            {
                if (info.EditElement != null)
                {
                    // Edit elements of any other type fail this cast and get no tooltip.
                    PlanElementEditElement pee = info.EditElement as PlanElementEditElement;
                    if (pee != null)
                    {
                        // Virtual devices are tested before light fixtures, so an element that is
                        // both gets the device tooltip.
                        if (pee.PlanElement is IVirtualDevice)
                        {
                            // While NewDeviceTool is active no device tooltip is built at all; for
                            // the tool's ghost device and for every other device e.Info stays
                            // null.
                            if (CurrentTool is NewDeviceTool)
                            {
                                if (NewDeviceTool.Instance.GhostVirtualDevice == pee.PlanElement)
                                {
                                    e.Info = null;
                                }
                            }
                            else
                            {
                                // Not immediate and delayed by the system hover time, so the
                                // tooltip follows the normal Windows hover delay. Object is the
                                // plan element, which lets the tooltip controller tell one hovered
                                // element from the next.
                                ToolTipControlInfo toolTipInfo = new ToolTipControlInfo
                                {
                                    IconType = ToolTipIconType.WindLogo,
                                    ImmediateToolTip = false,
                                    Interval = SystemInformation.MouseHoverTime,
                                    Object = pee.PlanElement,
                                    SuperTip = new SuperToolTip()
                                };
                                IVirtualDevice dev = pee.PlanElement as IVirtualDevice;

                                // The device tooltip's content comes entirely from ToolTipCreator;
                                // this handler only wraps it.
                                SuperToolTipSetupArgs args = ToolTipCreator.CreateVirtualDeviceSuperToolTip(dev);
                                toolTipInfo.SuperTip.Setup(args);
                                toolTipInfo.ToolTipType = ToolTipType.SuperTip;
                                e.Info = toolTipInfo;
                            }
                        }
                        else if (pee.PlanElement is ILightFixture)
                        {
                            ToolTipControlInfo toolTipInfo = new ToolTipControlInfo
                            {
                                IconType = ToolTipIconType.WindLogo,
                                ImmediateToolTip = false,
                                Interval = SystemInformation.MouseHoverTime,
                                Object = pee.PlanElement,
                                SuperTip = new SuperToolTip()
                            };
                            
                            SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                            // A fixture's tooltip shows only its name. The cast requires the
                            // fixture to implement ICommon and throws InvalidCastException
                            // otherwise.
                            args.Contents.Text = ((ICommon)pee.PlanElement).Name;
                            toolTipInfo.SuperTip.Setup(args);
                            toolTipInfo.ToolTipType = ToolTipType.SuperTip;
                            e.Info = toolTipInfo;
                        }
                    }
                }
            }
        }
        #endregion

        #region OnKeyDown
        /// <summary>
        /// Forwards key presses to the active tool under the same user-level, floor and lock checks
        /// as mouse-up.
        /// </summary>
        private void panelControlDrawing_KeyDown(object sender, KeyEventArgs e)
        {
            #region RequiredUserLevel
            if (!(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand)))))
            {
                return;
            }
            #endregion
            if (currentFloor == null)
                return;

            if (CurrentTool != null && toolEventsLockCount == 0)
                CurrentTool.KeyDown(e);
        }
        #endregion
        #region OnKeyUp
        /// <summary>
        /// Mirrors the key-down handler so the tool always sees key releases under the same
        /// conditions as key presses.
        /// </summary>
        private void panelControlDrawing_KeyUp(object sender, KeyEventArgs e)
        {
            #region RequiredUserLevel
            if (!(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand)))))
            {
                return;
            }
            #endregion
            if (currentFloor == null)
                return;

            if (CurrentTool != null && toolEventsLockCount == 0)
                CurrentTool.KeyUp(e);
        }
        #endregion
        #region OnMouseDoubleClick
        /// <summary>
        /// Forwards double-clicks to the active tool after the same checks; unlike mouse-up, it
        /// never opens a menu.
        /// </summary>
        private void panelControlDrawing_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            #region RequiredUserLevel
            if (!(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))))
                || !(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand)))))
            {
                return;
            }
            #endregion
            if (currentFloor == null)
                return;

            if (CurrentTool != null && toolEventsLockCount == 0)
                CurrentTool.MouseDoubleClick(MouseEventArgs2HandledMouseEventArgs(e));
        }
        #endregion
        #region OnDragEnter
        /// <summary>
        /// Decides what a drag entering the panel may do: a device dragged from the structure tree
        /// is allowed as a new device drag, and a dragged selection is moved with a live geometry
        /// check.
        /// </summary>
        private void panelControlDrawing_DragEnter(object sender, DragEventArgs e)
        {
            // While tool events are locked every drop is refused, before any state below is
            // touched.
            if (toolEventsLockCount > 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Reset before the remaining early returns, so a refused or unmatched drag never keeps
            // the flag from an earlier one.
            IsNewDeviceDrag = false;

            // With no building or floor, this and the user-level check return without assigning
            // e.Effect.
            if (CurrentBuilding == null || CurrentFloor == null)
                return;

            #region RequiredUserLevel
            // Dragging needs thirteen command levels: the eight used by the other handlers plus
            // those for linking, adding and parameter copying of virtual devices and proxies.
            if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(CopyParameterFormDeviceToVirtualDeviceProxyCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceProxyCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddVirtualDeviceCommand)))
                    || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddVirtualDeviceProxyCommand))))
            {
                return;
            }
            #endregion

            // Dragged elements are drawn again while the cursor is over the panel; DragLeave sets
            // this back to true.
            doNotDrawDraggedElements = false;

            if (e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
            {
                // The source must allow Copy, yet the effect chosen below is Move; a source
                // allowing only Move falls through to None.
                if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
                {
                    BaseStructureTreeNode strucNode = e.Data.GetData(typeof(BaseStructureTreeNode)) as BaseStructureTreeNode;

                    VirtualDeviceStructureTreeNode vDevNode = strucNode as VirtualDeviceStructureTreeNode;
                    DeviceStructureTreeNode devNode = strucNode as DeviceStructureTreeNode;


                    // A virtual device already placed on another floor may be dragged here. A
                    // device that is unplaced or already on this floor matches neither branch and
                    // ends with None.
                    if (vDevNode != null && vDevNode.VirtualDevice.Placement != null && vDevNode.VirtualDevice.Placement.Floor != CurrentFloor)
                    {
                        e.Effect = DragDropEffects.Move;
                        return;
                    }

                    // A physical device qualifies only if its template exists and is visible in
                    // the plan. Example: a device whose template has IsVisibleInPlan false ends
                    // with None.
                    if (devNode != null && devNode.GetData() is Device)
                    {
                        Device dev = devNode.GetData() as Device;

                        if (dev.VirtualDeviceTemplate != null && dev.VirtualDeviceTemplate.IsVisibleInPlan)
                        {
                            e.Effect = DragDropEffects.Move;
                            // Marks the drag as a new device placement and clears both tracked
                            // virtual devices, so nothing from a previous drag is reused.
                            IsNewDeviceDrag = true;
                            _virtualDeviceWhileDraggingDeviceStructureTreeNode = null;
                            _virtualDeviceHitWhileDraggingDeviceStructureTreeNode = null;
                            return;
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent(typeof(DragPlanElementsSelection)) && (e.AllowedEffect & DragDropEffects.Move) != 0)
            {
                // DragEventArgs give screen coordinates; the delta below uses them against
                // PlanElementsMover's start location.
                currentDragMouseLocation = new Point(e.X, e.Y);

                using (UpdateLock _ = new UpdateLock(this)) // sollte er schon sein, aber sicher ist sicher
                {
                    // Offset of the whole selection from where the drag began. Example: start
                    // (100, 50) and cursor (130, 40) give a delta of (30, -10).
                    Point delta = new Point(currentDragMouseLocation.X - PlanElementsMover.StartMouseLocation.X,
                                            currentDragMouseLocation.Y - PlanElementsMover.StartMouseLocation.Y);
                    // The offset is applied to the moved elements before the geometry check, so
                    // the check judges their new positions.
                    PlanElementsMover.SetOffset(delta);
                    e.Effect = DragDropEffects.Move;

                    // Checks the moved geometry, then highlights errors and placement changes, so
                    // the user sees conflicts before dropping. The update lock is released when
                    // the block ends, even if the check throws.
                    GeometryChecker2 geometryChecker = new GeometryChecker2(this);
                    geometryChecker.Check();
                    geometryChecker.HighlightGeometryErrors();
                    geometryChecker.HighlightPlacementChanges();
                }
                // Returns so the Move effect set above is not overwritten by the fallback below.
                return;
            }

            // Any other data, or a drag whose source lacks the required effect, cannot be dropped
            // here.
            e.Effect = DragDropEffects.None;
        }
        #endregion

        #region OnDragLeave

        /// <summary>
        /// Hides dragged elements when the cursor leaves the panel and redraws at once.
        /// </summary>
        private void panelControlDrawing_DragLeave(object sender, EventArgs e)
        {
            // While tool events are locked the leave is ignored, matching DragEnter refusing such
            // drags.
            if (toolEventsLockCount > 0)
                return;

            #region RequiredUserLevel
            // The same thirteen command levels as DragEnter; without them nothing is hidden or
            // redrawn.
            if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(CopyParameterFormDeviceToVirtualDeviceProxyCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(LinkVirtualDeviceToDeviceProxyCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddVirtualDeviceCommand)))
            || !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddVirtualDeviceProxyCommand))))
            {
                return;
            }
            #endregion

            // Dragged elements stop being drawn until a later DragEnter sets this back to false.
            doNotDrawDraggedElements = true;

            if (IsNewDeviceDrag)
            {
                // For a new device drag the geometry check and both highlights run again with the
                // cursor now outside the panel, and the two tracked virtual devices are cleared.
                GeometryChecker2 geometryChecker = new GeometryChecker2(this);
                geometryChecker.Check();
                geometryChecker.HighlightGeometryErrors();
                geometryChecker.HighlightPlacementChanges();

                 _virtualDeviceWhileDraggingDeviceStructureTreeNode = null;
                 _virtualDeviceHitWhileDraggingDeviceStructureTreeNode = null;
            }

            // Invalidate marks the panel dirty and Update paints it right away, so the dragged
            // elements vanish without waiting for the next paint message.
            panelControlDrawing.Invalidate();
            panelControlDrawing.Update();
        }

        #endregion
        #endregion

    }
}
