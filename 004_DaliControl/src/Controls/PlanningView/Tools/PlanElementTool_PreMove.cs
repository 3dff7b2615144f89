/*
 * Decides whether a press on selected plan elements becomes a drag, then runs a drag-and-drop and
 * either rolls the move back or commits it. MouseStartLocation must hold the press point. Once a
 * left-button move passes the threshold, a PlanElementsMover is placed on the view for the whole
 * drag and cleared afterwards. A committed move shifts the elements and rechecks geometry. It
 * applies placement updates only if that check finds no errors, then lays out the affected
 * fixtures again and refreshes the tree. A double-click instead opens label editing for a label on
 * the current floor or for a virtual device, then resets the tool.
 */
using System;
using System.Windows.Forms;
using GeometryLib;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Buildings;
using DaliControl.Core;
using DaliControl.Resources.Controls.PlanningView.Tools;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Util;
using System.Diagnostics.Contracts;

namespace DaliControl.Controls.PlanningView.Tools {
	internal class PlanElementTool_PreMove<T, TDefaultState> : BaseToolState<T>
		where T : class, IStateMachine, ITool, IGeometryCheckableTool
		where TDefaultState : BaseToolState<T> 
	{
		private Point mouseStartLocation;
		private TDefaultState defaultState;

		/// <summary>
		/// Subclasses pass the state to return to after a release or drag.
		/// </summary>
		protected PlanElementTool_PreMove(TDefaultState defaultState) {
			this.defaultState = defaultState;
		}

		public override void MouseMove(HandledMouseEventArgs e) {
			if (e.Button != MouseButtons.Left)
				return;

			Point location = e.Location;
			Point difference = new Point(location.X - mouseStartLocation.X, location.Y - mouseStartLocation.Y);
			// Either axis reaching half the system drag size starts the drag; integer division
			// means a DragSize width of 5 gives a threshold of 2 pixels.
			if (Math.Abs(difference.X) >= SystemInformation.DragSize.Width / 2 ||
				Math.Abs(difference.Y) >= SystemInformation.DragSize.Height / 2) {
				MouseMove_Down_PreMoveSelectedElements(e);

				// A move below the threshold keeps this state, so a slow drag still starts once the
				// pointer has gone far enough.
				Tool.GotoState(defaultState);
			}
		}

		public override void MouseUp(HandledMouseEventArgs e) {
			Tool.GotoState(defaultState);
		}

		public override void MouseDoubleClick(HandledMouseEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				IEnumerable<IPlanElement> planElementsOnCurrentFloor = 
					Tool.PlanningView.CurrentBuilding.GetPlanElementsForFloor(Tool.PlanningView.CurrentFloor,
																				PlanElementVisibility.AllVisibleObjects);

				HitTestInfo hitTestInfo =
					Tool.PlanningView.CalcHitTestInfo(e.Location, 1f, HitTestFilterNoDoors);
				if (hitTestInfo.Type == HitTestType.Label) {
					// Opens the label editor only when the label's element is among those visible
					// on the current floor.
					if (planElementsOnCurrentFloor.Count(planElement => hitTestInfo.EditElement is LabelEditElement &&
											 planElement == (hitTestInfo.EditElement as LabelEditElement).PlanElement) > 0) {
						Tool.PlanningView.EditPlanElementLabel((hitTestInfo.EditElement as LabelEditElement).PlanElement);
					}
				}
				else if (hitTestInfo.Type == HitTestType.PlanElement) {
					IPlanElement planElement = (hitTestInfo.EditElement as PlanElementEditElement).PlanElement;

					if (planElement is IVirtualDevice) {
						Tool.PlanningView.EditPlanElementLabel(planElement);
					}
				}
			}

			// The tool is reset whatever was hit, including after a double-click with another
			// button.
			Tool.Reset();
		}

		private void MouseMove_Down_PreMoveSelectedElements(HandledMouseEventArgs e) {
			IEnumerable<IPlanElement> planElements = Tool.PlanningView.GetSelectedPlanElements();

			DragPlanElementsSelection dragPlanElementsSelection =
				new DragPlanElementsSelection(planElements, Tool.PlanningView.DrawingPanelPointToScreen(mouseStartLocation));

			DataObject dataObject = new DataObject();
			dataObject.SetData(typeof(DragPlanElementsSelection), dragPlanElementsSelection);

			// The mover must exist before the drag starts, since it is read back below to apply or
			// undo the offset.
			Tool.PlanningView.PlanElementsMover = new PlanElementsMover(
				Tool.PlanningView, Tool.PlanningView.CalcEffectiveSelection(planElements),
				Tool.PlanningView.DrawingPanelPointToScreen(e.Location));

			DragDropEffects dragDropEffect = Tool.PlanningView.DoDragDrop(dataObject,
				DragDropEffects.Copy | DragDropEffects.Move);

			Tool.PlanningView.ResetDrawDraggedElements();

			switch (dragDropEffect) {
				case DragDropEffects.None:
				// Copy and None both count as a failed move: the offset goes back to zero and the
				// highlight and error flags are cleared before the mover is dropped and geometry
				// is rechecked.
				case DragDropEffects.Copy:
					// Move not possible => Cancel operation
					Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));

					foreach (var planElement in Tool.PlanningView.PlanElementsMover.PlanElements) {
						foreach (var editElement in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement)) {
							editElement.Highlighted = false;
							editElement.InverseHighlighted = false;
							editElement.Error = false;
						}
					}

					Tool.PlanningView.PlanElementsMover = null;

					GeometryChecker2 cancelChecker;
					Tool.CheckGeometry2(true, out cancelChecker);

					break;
				case DragDropEffects.Move:
					// Move went well => Perform move operation
					using (UpdateLock updateLock = new UpdateLock(Tool.PlanningView)) {
						Tool.PlanningView.PlanElementsMover.PerformMove();
						Tool.PlanningView.PlanElementsMover.SetOffset(new Point(0, 0));

						// Copied because the mover is cleared below.
						List<IPlanElement> movedPlanElements = new List<IPlanElement>(Tool.PlanningView.PlanElementsMover.PlanElements);

						// Collects fixtures moved directly plus fixtures placed under moved
						// virtual devices, each once; the query is deferred, so placements are
						// read at layout time, after the placement updates.
						var movedLightFixtures = (
													from planElement in movedPlanElements.Cast<IPlanElement>()
													select new {planElement, lightFixture = planElement as ILightFixture} into a
													where a.lightFixture != null
													select a.lightFixture
												).Concat(
													from planElement in movedPlanElements.Cast<IPlanElement>()
													select new {planElement, virtualDevice = planElement as IVirtualDevice} into a
													where a.virtualDevice != null &&
														  !object.ReferenceEquals(a.virtualDevice.Placement, null) &&
														  a.virtualDevice.Placement.LightFixture != null
													select a.virtualDevice.Placement.LightFixture
												).Distinct();

						Tool.PlanningView.PlanElementsMover = null;

						GeometryChecker2 checker = new GeometryChecker2(Tool.PlanningView);

						bool checkErrorFree = checker.Check();

						checker.HighlightGeometryErrors();

						// Placement changes are highlighted and applied only when the geometry
						// check found no errors; errors are highlighted either way.
						if (checkErrorFree) {
							checker.HighlightPlacementChanges();

							checker.PerformPlacementUpdates();
						}

						LightPointLayouter.LayoutLightPoints(movedLightFixtures);

						foreach (IPlanElement planElement in movedPlanElements) {
							foreach (IEditElement editElement in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement)) {
								Tool.PlanningView.PVDomTree.UpdateInTree(editElement);
							}
						}

						// Sets an undo marker labelled with the plural move description.
						CommandManager.Instance.SetMarker(
							NewRectangleRoomTool2.MoveSelectedRoomsCommandDescription_Plural);
					}
					break;
			}

			// Runs after every drag outcome, including effects the switch does not handle.
			IGeometryCheckableTool geometryCheckableTool = Tool;
			if (geometryCheckableTool != null) {
				GeometryChecker2 finalChecker;
				geometryCheckableTool.CheckGeometry2(true, out finalChecker);
			}
		}

		/// <summary>
		/// Filter passed to hit testing so that door and window elements are skipped.
		/// </summary>
		public bool HitTestFilterNoDoors(IEditElement editElement) {
			return !(editElement is RoomDoorEditElement) && !(editElement is RoomWindowEditElement);
		}

		public Point MouseStartLocation {
			get { return mouseStartLocation; }
			set { mouseStartLocation = value; }
		}
	}
}
