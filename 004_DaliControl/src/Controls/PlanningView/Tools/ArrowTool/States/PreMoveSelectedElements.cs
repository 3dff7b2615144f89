/*
 * Handles the pointer after a press on elements that are already selected, before any drag has
 * begun. Moving past half the system drag size starts a Windows Forms drag-and-drop that carries
 * the selection, with a PlanElementsMover set on the view for its whole length. The returned
 * effect then decides whether the move is committed or the elements are put back. A mouse up or
 * double click ends the state instead, and the double click can open label editing. State changes
 * go through GotoState, which the owning tool applies only after the handler returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DaliControl.Util;
using GeometryLib;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Controls.PlanningView.Tools.ArrowTool.States {
	internal sealed class PreMoveSelectedElements : BaseToolState<ArrowTool> {
		private static PreMoveSelectedElements instance; 
		
		private PreMoveSelectedElements() {
		}

		public override void MouseMove(HandledMouseEventArgs e) {
			Point screenPoint = e.Location;
			Point offset = new Point(screenPoint.X - Tool.MouseStartLocation.X, screenPoint.Y - Tool.MouseStartLocation.Y);
			// The threshold is half the system drag size, tested on each axis separately: with a
			// drag size of 4 by 4, a 2-pixel move in X alone is enough. Smaller moves do nothing
			// and the state stays active.
			if((Math.Abs(offset.X) >= SystemInformation.DragSize.Width/2) ||  (Math.Abs(offset.Y) >= SystemInformation.DragSize.Height/2)) {
				IEnumerable<IPlanElement> selectedPlanElements = Tool.PlanningView.GetSelectedPlanElements();
				// The drag payload keeps the raw selection and the press point in screen
				// coordinates.
				DragPlanElementsSelection dragPlanElementsSelection =
					new DragPlanElementsSelection(selectedPlanElements, Tool.PlanningView.DrawingPanelPointToScreen(Tool.MouseStartLocation));
				var dataObject = new DataObject();
				dataObject.SetData(typeof (DragPlanElementsSelection), dragPlanElementsSelection);
				
				// The mover gets the selection from CalcEffectiveSelection, not the raw one, and
				// is set on the view before the drag starts; both handled outcomes below clear it
				// again.
				Tool.PlanningView.PlanElementsMover = new PlanElementsMover(Tool.PlanningView, Tool.PlanningView.CalcEffectiveSelection(selectedPlanElements), Tool.PlanningView.DrawingPanelPointToScreen(Tool.MouseStartLocation));
				
				// DoDragDrop does not return until the drop or cancel, and gives back the effect
				// the drop target accepted.
				DragDropEffects effect = Tool.PlanningView.DoDragDrop(dataObject, DragDropEffects.Copy | DragDropEffects.Move);
	
				// After the drag drop the mouse event Mouse_Up will NOT occur, so we do a "manual" state transition
				Tool.GotoState(Default.Instance);
				// No MouseUp follows the drag, so the pressed flag and the drawing of dragged
				// elements are reset here.
				Tool.MouseIsDown = false;
				Tool.PlanningView.ResetDrawDraggedElements();

				switch(effect) {
					// A cancelled drag or a copy both put the elements back: a zero offset shows
					// them at their start, and their highlight and error flags are cleared before
					// the geometry check runs again.
					case DragDropEffects.None:
					case DragDropEffects.Copy: {
						using (new UpdateLock(Tool.PlanningView)) {
							Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));
							foreach (var planElement in Tool.PlanningView.PlanElementsMover.PlanElements) {
								foreach(var editElement in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement)) {
									editElement.Highlighted = false;
									editElement.InverseHighlighted = false;
									editElement.Error = false;
								}
							}
							Tool.PlanningView.PlanElementsMover = null;
							Tool.CheckGeometry(true);
						}
						break;
					}
					case DragDropEffects.Move: {
						using (new UpdateLock(Tool.PlanningView)) { //  Update of the Listener map and geometry check (MoveIn / Out) require a consistent state, that is why the update lock is needed 
							// PerformMove commits the positions before the offset is zeroed, and
							// the moved elements are copied out because the mover is dropped next.
							Tool.PlanningView.PlanElementsMover.PerformMove();
							Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));
							List<IPlanElement> affectedPlanElements = new List<IPlanElement>(Tool.PlanningView.PlanElementsMover.PlanElements);
							Tool.PlanningView.PlanElementsMover = null;
							
							GeometryChecker2 checker = new GeometryChecker2(Tool.PlanningView, null, null, -1, default(Vec2?));
							// When placements change after the move, those changes are highlighted
							// and applied before the light points are laid out.
							bool placementsChanged = checker.Check();
							checker.HighlightGeometryErrors();
							if (placementsChanged) {
								checker.HighlightPlacementChanges();
								checker.PerformPlacementUpdates();
							}

							// update light points
							IEnumerable<ILightFixture> lightFixtures = affectedPlanElements.Cast<IPlanElement>().Select(planElement => new { planElement, lightFixture = planElement as ILightFixture }).Where(a => a.lightFixture != null).Select(a => a.lightFixture)
								.Concat(affectedPlanElements.Cast<IPlanElement>().Select(planElement => new { planElement, virtualDevice = planElement as IVirtualDevice }).Where(a => a.virtualDevice != null && a.virtualDevice.Placement != null && a.virtualDevice.Placement.LightFixture != null).Select(a => a.virtualDevice.Placement.LightFixture)).Distinct();
							// Fixtures that moved and fixtures holding a moved virtual device by
							// placement are both laid out again; Distinct keeps a fixture found
							// both ways from being laid out twice.
							LightPointLayouter.LayoutLightPoints(lightFixtures);
							// update edit elements
							foreach(var planElement in affectedPlanElements) {
								foreach(var editElement in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement)) {
									Tool.PlanningView.PVDomTree.UpdateInTree(editElement);
								}
							}
							// One undo marker covers the whole move and is set after every change
							// made under the lock.
							CommandManager.Instance.SetMarker(Tool.Resources.GetString("MoveSelectedRoomsCommandDescription_Plural"));
						}
						break;
					}
				}
			}
		}

		public override void MouseUp(HandledMouseEventArgs e) {
			// A release without enough movement returns to Default with nothing dragged.
			Tool.GotoState(Default.Instance);
		}

		public override void MouseDoubleClick(HandledMouseEventArgs e) {
			if (e.Button == MouseButtons.Left) 	{
				IEnumerable<IPlanElement> planElements = Tool.PlanningView.CurrentBuilding.GetPlanElementsForFloor(Tool.PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects);
				HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, 1.0f, new Predicate<IEditElement>(Tool.HitTestFilterNoDoors));
				// A label hit counts only if its plan element is visible on the current floor; a
				// plan element hit opens label editing only for virtual devices.
				if (hitTestInfo.Type == HitTestType.Label) {
					if(planElements.Count(planElement => hitTestInfo.EditElement is LabelEditElement && planElement == (hitTestInfo.EditElement as LabelEditElement).PlanElement) > 0) {
						Tool.PlanningView.EditPlanElementLabel((hitTestInfo.EditElement as LabelEditElement).PlanElement);
					}
				} else if (hitTestInfo.Type == HitTestType.PlanElement) {
					IPlanElement planElement = (hitTestInfo.EditElement as PlanElementEditElement).PlanElement;
					if(planElement is IVirtualDevice) {
						Tool.PlanningView.EditPlanElementLabel(planElement);
					}

				}
			}
			// The tool is reset after every double click, whatever the button or hit.
			Tool.Reset();
		}
		public override void KeyDown(KeyEventArgs e) {
			base.KeyDown(e);
			// The Control flag is updated on both press and release, so it follows the key while
			// this state waits.
			Tool.CtrlIsDown = e.Control;
		}

		public override void KeyUp(KeyEventArgs e) {
			base.KeyUp(e);
			Tool.CtrlIsDown = e.Control;
		}

		public static PreMoveSelectedElements Instance {
			get {
				// Created on first access and then shared by every use of this state.
				if (instance == null) {
					instance = new PreMoveSelectedElements();
				}
				return instance;
			}
		}
	}
}
