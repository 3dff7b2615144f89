/*
 * Handles drag-and-drop onto the floor-plan drawing panel and passes mouse wheel and mouse enter
 * events to the current tool. DragOver runs on every mouse move while something is dragged over
 * the panel. It works out the drag effect, keeps a preview virtual device at the cursor and
 * highlights geometry errors. DragDrop then reads the effect left by the last DragOver and adds
 * the real commands to CommandManager. Two fields carry state from DragOver to DragDrop: the
 * preview device, and the placed device under the cursor, which DragDrop uses as the link target.
 * A positive toolEventsLockCount makes every handler here do nothing, so drags and tool mouse
 * handling do not interfere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Controls.StructureTree;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.Common;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Floors;
using DaliControl.Core.Floors.Commands;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.PlanElements;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Resources.Controls;
using DaliControl.Util;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using GeometryLib;

namespace DaliControl.Controls
{
	public partial class PlanningViewControl : DevExpress.XtraEditors.XtraUserControl, DaliControl.Util.IUpdateLockable, DaliControl.Core.Selections.ISelectionBindable, DaliControl.Core.GeometryCheck.IPlanningViewControl
	{
		#region private void panelControlDrawing_DragOver(object sender, DragEventArgs e)
		/// <summary>
		/// Decides the drag effect for three kinds of payload. A virtual-device tree node can be
		/// moved to another floor. A real-device tree node can be dropped as a new virtual device
		/// or linked onto a placed one. A selection of plan elements being moved on this floor is
		/// shifted by the mouse offset. Each case sets e.Effect, which is read back in DragDrop.
		/// </summary>
		private void panelControlDrawing_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Sind zur Zeit gerade irgendwelche Tool-Interaktionen mit der Maus aktiv?
			if(toolEventsLockCount > 0)
			{
				// While a tool interaction holds the lock, no drop is offered, so a drag cannot
				// start changes in the middle of a tool's mouse sequence.
				e.Effect = DragDropEffects.None;
				return;
			}

			// Prüfen, ob alle benötigten Kommandos ausführbar sind
			if(	(this.CurrentBuilding == null) ||
				(this.CurrentFloor == null) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddToSelectionCommand       ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (ClearSelectionCommand     ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (RemoveFromSelectionCommand))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetSelectionCommand      ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetShapeCommand          ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetPlanElementPlacementCommand))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetShapeVertexPositionCommand     ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddPlanElementCommand          ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (CopyParameterFormDeviceToVirtualDeviceProxyCommand))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (LinkVirtualDeviceToDeviceCommand       ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (LinkVirtualDeviceToDeviceProxyCommand  ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddVirtualDeviceCommand            ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddVirtualDeviceProxyCommand       ))) == false)
				)
			{
				// Leaves early if there is no building or floor, or if the user level falls short
				// for any command a drop might issue. e.Effect is not touched on this path, so the
				// check covers every command, even ones a given payload never uses.
				return;
			}

			#region Drag mit PVDeviceStructureTree-Nodes (virtuelle Geräte)
			// Tree nodes arrive as BaseStructureTreeNode data. The two casts below pick the
			// virtual-device and real-device branches.
			if(e.Data.GetDataPresent(typeof(DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode)))
			{
				// Tree nodes are only handled when the drag source allows Copy. Otherwise e.Effect
				// stays as the event supplied it.
				if((e.AllowedEffect & DragDropEffects.Copy) != 0)
				{
					DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode node = e.Data.GetData(typeof(DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode)) as DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode;
					DaliControl.Core.StructureTrees.Nodes.VirtualDeviceStructureTreeNode nodePVDevice = node as DaliControl.Core.StructureTrees.Nodes.VirtualDeviceStructureTreeNode;
					DaliControl.Core.StructureTrees.Nodes.DeviceStructureTreeNode nodeDevice = node as DaliControl.Core.StructureTrees.Nodes.DeviceStructureTreeNode;

					// A virtual device qualifies only if it is visible in the plan and its
					// placement is on a different floor than the one shown. Dropping it on its own
					// floor yields None.
					if(nodePVDevice != null)
					{
						// Node ziehen: Virtuelle Geräte aus dem StructureTree können auf beliebige Grundrisse gezogen werden
						if((nodePVDevice.VirtualDevice.VisibleInPlan)&&(nodePVDevice.VirtualDevice.Placement != null)&&(nodePVDevice.VirtualDevice.Placement.Floor != this.CurrentFloor))
						{
							// Returning here skips the real-device preview logic below, so no
							// preview device is created for virtual-device nodes.
							e.Effect = DragDropEffects.Move;
							return;
						}
						else
						{
							e.Effect = DragDropEffects.None;
						}
					}

					#region Drag mit Device-StructureTree-Nodes (reale Geräte)
					// A real device can either be placed as a new virtual device at the cursor or
					// linked to an existing placed device that the cursor is over.
					if(nodeDevice != null)
					{
						// Drag: Geräte aus dem Strukturbaum können auf den LE-Platzierungserlaubnisbereich gezogen werden
						// Optional können sie auch auf ein anderes virtuelles Gerät gezogen werden. In diesem Fall wird
						// keine Platzierung stattfinden
						DaliControl.Core.Devices.Device device = nodeDevice.GetData() as DaliControl.Core.Devices.Device;
						// Only devices with a virtual device template marked visible in plan get a
						// preview. All others give None and leave both drag fields as they were.
						if((device.VirtualDeviceTemplate != null) && (device.VirtualDeviceTemplate.IsVisibleInPlan))
						{
							// Mausposition im PlanningView-Client holen und ggf. auf den Placement-Raster ausrichten
							Point mouseLocation = panelControlDrawing.PointToClient(new Point(e.X, e.Y));

							// _virtualDeviceHitWhileDraggingDeviceStructureTreeNode und Effect ermitteln
							DaliControl.Core.VirtualDevices.IVirtualDevice virtualDeviceHit = null;
							// The hit test is filtered by the delegate, so only DeviceEditElement
							// instances count as hits. Walls, rooms and other plan elements under
							// the cursor are ignored when looking for a link target.
							DaliControl.Controls.PlanningView.HitTestInfo hitTestInfo = CalcHitTestInfo(mouseLocation, 1f,
								delegate(DaliControl.Controls.PlanningView.EditElements.IEditElement editElement) 
								{
									return editElement is DaliControl.Controls.PlanningView.EditElements.DeviceEditElement;
								}
							);
							// The hit field is rewritten on every DragOver, so it always describes
							// the element under the last cursor position. DragDrop relies on it to
							// choose between linking and creating.
							if(hitTestInfo.Type == DaliControl.Controls.PlanningView.HitTestType.PlanElement)
							{
								DaliControl.Controls.PlanningView.EditElements.DeviceEditElement deviceEditElement = hitTestInfo.EditElement as DaliControl.Controls.PlanningView.EditElements.DeviceEditElement;
								if(deviceEditElement != null)
								{
									virtualDeviceHit = deviceEditElement.Device;
									_virtualDeviceHitWhileDraggingDeviceStructureTreeNode = virtualDeviceHit;
								}
								else
								{
									_virtualDeviceHitWhileDraggingDeviceStructureTreeNode = null;
								}
							}
							else
							{
								_virtualDeviceHitWhileDraggingDeviceStructureTreeNode = null;
							}

							// Virtuelles Gerät erzeugen, um es am Mauszeiger anpinnen zu können
							if(_virtualDeviceWhileDraggingDeviceStructureTreeNode == null)
							{
								// The preview device is built only once per drag and reused on
								// later DragOver events until DragDrop clears the field.
								// GetDragDevice only produces the device; no command is added to
								// CommandManager here. The preview gets a placement on the current
								// building and floor so the geometry checker sees it on this plan.
								DaliControl.Core.Devices.Commands.CreateVirtualDeviceFromDeviceProxyCommand createVirtualDeviceFromDeviceProxyCommand2 = new DaliControl.Core.Devices.Commands.CreateVirtualDeviceFromDeviceProxyCommand();
								createVirtualDeviceFromDeviceProxyCommand2.Device = (nodeDevice.GetData() as DaliControl.Core.Devices.Device) as DaliControl.Core.Devices.IDevice;
								DaliControl.Core.VirtualDevices.IVirtualDevice virtualDevice = createVirtualDeviceFromDeviceProxyCommand2.GetDragDevice(DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment);
								_virtualDeviceWhileDraggingDeviceStructureTreeNode = virtualDevice;
								(virtualDevice as DaliControl.Core.IPlanElement).Placement = new DaliControl.Core.Placement(this.CurrentBuilding, this.CurrentFloor, null, null);
							}

							// Virtuelles Gerät auf Mausposition ziehen
							Vec2 logicalMouseLocation = PhysicalToLogical(mouseLocation);
							// The cursor is converted to logical plan coordinates first and
							// snapped there, so the preview lands on the same raster points a
							// later drop would use.
							logicalMouseLocation = PlanningView.PlacementRaster.SnapToRaster(logicalMouseLocation);
							// The preview is positioned through vertex 0 of its shape, the same
							// vertex index DragDrop sets on the created device.
							_virtualDeviceWhileDraggingDeviceStructureTreeNode.Shape.GetVertices()[0].Position = logicalMouseLocation;

							// Drag&Drop-Effects
							e.Effect = DragDropEffects.None;
							// The geometry check treats the preview as a plan element of this
							// view. Its result decides whether the drop is offered at all.
							if(_virtualDeviceWhileDraggingDeviceStructureTreeNode != null)
							{
								// IGeometryChecker erzeugen
								IPlanElement[] notAllowedToOverlapPlanElements = _virtualDeviceHitWhileDraggingDeviceStructureTreeNode != null ? new IPlanElement[] { } : new IPlanElement[] {_virtualDeviceWhileDraggingDeviceStructureTreeNode};
								GeometryChecker2 geometryChecker2 = new GeometryChecker2(this, notAllowedToOverlapPlanElements);

								// Prüfung durchführen
								bool isValid = geometryChecker2.Check();

								// Nachträgliche Korrekturen an einzelnen PlanElementen ausführen (zum Bsp. schwarzes Highlighting)
								geometryChecker2.HighlightGeometryErrors();
								// Highlighting only marks errors and placement changes for
								// display. PerformPlacementUpdates is not called while dragging;
								// only DragDrop applies them.
								geometryChecker2.HighlightPlacementChanges();

								// Ergebnis
								e.Effect = isValid ? _virtualDeviceHitWhileDraggingDeviceStructureTreeNode != null ? DragDropEffects.Move : DragDropEffects.Copy : DragDropEffects.None;

								// DB-Check: Darf das Gerät, welches im structureTree gedraggt wird, mit this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode verlinkt werden?
								if(_virtualDeviceHitWhileDraggingDeviceStructureTreeNode != null && e.Effect != DragDropEffects.None)
								{
									// The effect just set encodes the outcome: a valid check with
									// a hit gives Move (link), a valid check without a hit gives
									// Copy (new device), and an invalid check gives None. For
									// Move, the link command is also asked whether this device may
									// be linked to the hit device, and a refusal turns the effect
									// to None.
									DaliControl.Core.Devices.Commands.LinkVirtualDeviceToDeviceProxyCommand linkVirtualDeviceToDeviceProxyCommand2 = new DaliControl.Core.Devices.Commands.LinkVirtualDeviceToDeviceProxyCommand();
									linkVirtualDeviceToDeviceProxyCommand2.Device = nodeDevice.GetData() as DaliControl.Core.Devices.IDevice;
									linkVirtualDeviceToDeviceProxyCommand2.VirtualDevice = this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode;
									// CanExecute is evaluated against the global CommandManager
									// environment; the command is only probed here and never
									// added.
									if(linkVirtualDeviceToDeviceProxyCommand2.CanExecute(DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment) == false)
									{
										e.Effect = DragDropEffects.None;
									}
								}
							}
							else
							{
								e.Effect = DragDropEffects.None;
							}

							// Zeichnung aktualisieren
							UpdateDrawing();
						}
						else
						{
							// kein virtuelles Gerät vorhanden oder nicht Floor-darstellbar.
							e.Effect = DragDropEffects.None;
						}
					}
					#endregion
				}
			}
			#endregion

			#region Drag mit PlanElements aus dem Planviewer
			else if(e.Data.GetDataPresent(typeof(DaliControl.Controls.PlanningView.DragPlanElementsSelection)) && ((e.AllowedEffect & DragDropEffects.Move) != 0))
			{
				// Screen coordinates of the cursor. The offset to
				// PlanElementsMover.StartMouseLocation, recorded when the move began, gives the
				// drag distance.
				currentDragMouseLocation = new Point(e.X, e.Y);

				// Relativen Offset in physikalischen Koordinaten zu den gespeicherten mouseDown-Koordinaten ermitteln
				Point relMouseOffsetPhysical = new Point(currentDragMouseLocation.X - PlanElementsMover.StartMouseLocation.X, currentDragMouseLocation.Y - PlanElementsMover.StartMouseLocation.Y);

				// Relativen Offset in Logical-Coordinates ermitteln
				Vec2 relLogicalOffsetLogical = PhysicalToLogical(new PointF(relMouseOffsetPhysical.X, relMouseOffsetPhysical.Y));
				// The offset is snapped in logical units, not pixels, so the moved elements keep
				// their raster alignment whatever the zoom.
				relLogicalOffsetLogical = PlanningView.PlacementRaster.SnapToRaster(relLogicalOffsetLogical);

				// Auf physikalische Koordinaten zurueckrechnen und auf Int32 abrunden
				PointF relPhysicalOffsetPhysical = LogicalToPhysical(relLogicalOffsetLogical);
				// The cast truncates toward zero, so for example 19.6 becomes 19 and -3.7 becomes
				// -3.
				Point relOffsetPhysical = new Point((int)relPhysicalOffsetPhysical.X, (int)relPhysicalOffsetPhysical.Y);

				// Gleich geblieben? Dann machen wir nix.
				if(PlanElementsMover.Offset == relOffsetPhysical)
				{
					// If the snapped offset equals the mover's current offset, the selection would
					// not move visibly, so the redraw and geometry check are skipped for this
					// mouse move.
					return;
				}

				// The UpdateLock gathers the invalidations and the redraw below until it is
				// disposed at the end of the block.
				using(new UpdateLock(this))
				{
					// Davor die PlanElements sauber ausblenden
					DaliControl.Controls.PlanningView.DragPlanElementsSelection dps = (DaliControl.Controls.PlanningView.DragPlanElementsSelection) e.Data.GetData(typeof(DaliControl.Controls.PlanningView.DragPlanElementsSelection));
					// The old positions are invalidated before the offset changes so their area is
					// repainted. Otherwise stale copies would remain on screen.
					foreach(IPlanElement planElement in dps.Selection)
					{
						IEnumerable<IEditElement> editElements = this.pvDomTree.GetEditElementsForPlanElement(planElement);
						foreach(IEditElement editElement in editElements)
						{
							editElement.Invalidate();
						}
					}

					// Offset in Physical Coordinates setzen
					PlanElementsMover.SetOffset(relMouseOffsetPhysical);

					// Danach die PlanElements - jetzt an der neuen Position - neu zeichnen und einsammeln
					foreach(IPlanElement planElement in dps.Selection)
					{
						// After SetOffset, the same edit elements are invalidated again so they
						// are drawn at their new positions.
						IEnumerable<IEditElement> editElements = this.pvDomTree.GetEditElementsForPlanElement(planElement);
						foreach(IEditElement editElement in editElements)
						{
							editElement.Invalidate();
						}
					}

					// Platzierung prüfen
					e.Effect = DragDropEffects.Move;

					// IGeometryChecker erzeugen
					GeometryChecker2 geometryChecker2 = new GeometryChecker2(this);

					// Prüfung durchführen
					bool isValid = geometryChecker2.Check();

					// Nachträgliche Korrekturen an einzelnen PlanElementen ausführen (zum Bsp. schwarzes Highlighting)
					geometryChecker2.HighlightGeometryErrors();	
					// The effect is first set to Move and then replaced by the check result, so an
					// overlap or misplacement shows the None cursor.
					geometryChecker2.HighlightPlacementChanges();

					// Ergebnis
					e.Effect = isValid ? DragDropEffects.Move : DragDropEffects.None;

					// Zeichnung aktualisieren
					UpdateDrawing();
				}
			}
			#endregion
		}
		#endregion

		#region private void panelControlDrawing_DragDrop(object sender, DragEventArgs e)
		/// <summary>
		/// Commits the drop that the last DragOver allowed. The decision rests on e.Effect and on
		/// the two drag fields set during DragOver, so the branches here match those in DragOver.
		/// </summary>
		private void panelControlDrawing_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Sind zur Zeit gerade irgendwelche Tool-Interaktionen mit der Maus aktiv?
			if(toolEventsLockCount > 0)
			{
				// Same lock as in DragOver; a drop during a tool interaction is ignored entirely.
				return;
			}

			// Prüfen, ob alle benötigten Kommandos ausführbar sind
			if( (UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddToSelectionCommand       ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (ClearSelectionCommand     ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (RemoveFromSelectionCommand))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetSelectionCommand      ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetShapeCommand          ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetPlanElementPlacementCommand))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (SetShapeVertexPositionCommand     ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddPlanElementCommand          ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (CopyParameterFormDeviceToVirtualDeviceProxyCommand))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (LinkVirtualDeviceToDeviceCommand       ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (LinkVirtualDeviceToDeviceProxyCommand  ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddVirtualDeviceCommand            ))) == false) ||
				(UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof (AddVirtualDeviceProxyCommand       ))) == false)
				)
			{
				// Same user-level gate as DragOver, without the building and floor test, so a drop
				// still needs every listed command to be permitted.
				return;
			}

			#region Drag mit BaseStructureTreeNode-Nodes
			if(e.Data.GetDataPresent(typeof(DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode)))
			{
				// e.Effect holds the last value set in DragOver. None means the drop was refused
				// there and nothing is changed.
				if(e.Effect != DragDropEffects.None)
				{
					DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode node = e.Data.GetData(typeof(DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode)) as DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode;
					DaliControl.Core.StructureTrees.Nodes.VirtualDeviceStructureTreeNode nodePVDevice = node as DaliControl.Core.StructureTrees.Nodes.VirtualDeviceStructureTreeNode;
					DaliControl.Core.StructureTrees.Nodes.DeviceStructureTreeNode nodeDevice = node as DaliControl.Core.StructureTrees.Nodes.DeviceStructureTreeNode;

					// A virtual device placed on a different floor is moved to this floor after
					// the user confirms.
					if(nodePVDevice != null)
					{
						// Node ziehen: Virtuelle Geräte aus dem StructureTree können auf beliebige Grundrisse gezogen werden
						if((nodePVDevice.VirtualDevice.Placement != null) && (nodePVDevice.VirtualDevice.Placement.Floor != this.CurrentFloor))
						{
							// Zug auf anderen Grundriss hat stattgefunden (virtuelles Gerät)
							// Rückfrage, ob das virtuelle Gerät auf den gewünschten Grundriss gezogen werden soll

							// Attribute des Devices holen
							IVirtualDevice virtualDevice = nodePVDevice.VirtualDevice;

							// String der dem Nutzer angezeigt wird
							string messageText;
							// A placement without a floor uses the "from unplaced" message, which
							// has no source floor name.
							if(virtualDevice.Placement.Floor != null)
							{
								messageText = string.Format(DaliControl.Resources.Controls.PlanningViewControl.MoveDeviceToDifferentFloor_Text, virtualDevice.Name, virtualDevice.Placement.Floor.Name, this.CurrentFloor.Name);
							}
							else
							{
								messageText = string.Format(DaliControl.Resources.Controls.PlanningViewControl.MoveDeviceToDifferentFloor_Text_FromUnplaced, virtualDevice.Name, this.CurrentFloor.Name);
							}
							// Answering No leaves the device, the commands and the drawing
							// unchanged.
							if(XtraMessageBox.Show(messageText, DaliControl.Resources.Controls.PlanningViewControl.MoveDeviceToDifferentFloor_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								Point positionLocation = this.panelControlDrawing.PointToClient(new Point(e.X, e.Y));
								Vec2 logicalMouseLocation = PhysicalToLogical(positionLocation);
								logicalMouseLocation = PlanningView.PlacementRaster.SnapToRaster(logicalMouseLocation);

								// A fresh point shape at the snapped drop position replaces the
								// device's shape; its old geometry is not reused.
								IPointShape pointShape = ((DaliControl.Core.Shapes.IPointShape)DaliControl.Core.Shapes.ShapeFactory.CreateNewShape(DaliControl.Core.Shapes.ShapeType.Point));
								pointShape.Position = logicalMouseLocation;

								// Setzen der shape.position auf die Mousedropposition
								SetShapeCommand setShapeCommand = new SetShapeCommand();
								setShapeCommand.PlanElement = virtualDevice;
								setShapeCommand.NewShape = pointShape;
								// The shape command is added before the placement command, so the
								// device already has its new position when it is assigned to this
								// floor.
								CommandManager.Instance.Add(setShapeCommand);

								// Placement des virtuellen Geräts auf den aktuellen Grundriss setzen
								Placement placement = new DaliControl.Core.Placement(virtualDevice.Placement.Building, this.CurrentFloor);
								// The building is taken from the device's existing placement and
								// only the floor is switched to the one shown.
								SetPlanElementPlacementCommand setPlanElementPlacementCommand = new SetPlanElementPlacementCommand();
								setPlanElementPlacementCommand.NewPlacement = placement;
								setPlanElementPlacementCommand.PlanElement = virtualDevice;
								CommandManager.Instance.Add(setPlanElementPlacementCommand);

								// IGeometryChecker erzeugen
								GeometryChecker2 gc2 = new GeometryChecker2(this);

								// Prüfung durchführen
								gc2.Check();

								// Nachträgliche Korrekturen an einzelnen PlanElementen ausführen (zum Bsp. schwarzes Highlighting)
								gc2.HighlightGeometryErrors();
								gc2.HighlightPlacementChanges();
								// Unlike DragOver, the drop calls PerformPlacementUpdates, which
								// applies the placement changes the checker found instead of only
								// highlighting them.
								gc2.PerformPlacementUpdates();

								// The marker is set after all commands of the move, labelled with
								// the move-to-floor resource text.
								CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningViewControl.MoveDeviceToDifferentFloor);

								// Wesentliche Anzeigeelemente sollen entfernt werden.
								foreach(DaliControl.Controls.PlanningView.EditElements.IEditElement editElement in this.pvDomTree.GetEditElementsForPlanElement(nodePVDevice.VirtualDevice))
								{
									// The device's edit elements are invalidated so its drawing is
									// rebuilt at the new position on this floor.
									editElement.Invalidate();
								}

								// Zeichnung aktualisieren
								UpdateDrawing();
							}
						}
					}

					#region mit Device-StructureTree-Nodes (reale Geräte drag)
					// A real device is linked to the device hit during DragOver if there was one.
					// Otherwise a new virtual device is created at the drop point.
					if(nodeDevice != null)
					{
						// Drag: Geräte aus dem Strukturbaum können auf den LE-Platzierungserlaubnisbereich gezogen werden
						// Optional können sie auch auf ein anderes virtuelles Gerät gezogen werden. In diesem Fall wird
						// keine Platzierung stattfinden
						if((nodeDevice.GetData() != null) && (nodeDevice.GetData() is DaliControl.Core.Devices.Device))
						{
							DaliControl.Core.Devices.Device device = nodeDevice.GetData() as DaliControl.Core.Devices.Device;
							// A non-null hit field means the cursor was over a placed device at
							// the last DragOver, so the drop links instead of placing.
							if(this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode != null)
							{
								// LinkVirtualDeviceToDeviceProxyCommand ausführen
								DaliControl.Core.Devices.Commands.LinkVirtualDeviceToDeviceProxyCommand linkVirtualDeviceToDeviceProxyCommand = new DaliControl.Core.Devices.Commands.LinkVirtualDeviceToDeviceProxyCommand();
								linkVirtualDeviceToDeviceProxyCommand.Device = device as IDevice;
								linkVirtualDeviceToDeviceProxyCommand.VirtualDevice = this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode;
									// CanExecute is checked again at drop time. If it fails, the
									// command's ErrorReason is shown and nothing is added.
									if(linkVirtualDeviceToDeviceProxyCommand.CanExecute(DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment))
									{
										CommandManager.Instance.Add(linkVirtualDeviceToDeviceProxyCommand);

										// Setze selection auf das this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode, da die selection scheinbar nicht automatisch gesetzt wird.
										DaliControl.Core.Selections.Commands.SetSelectionCommand setSelectionCommand = new DaliControl.Core.Selections.Commands.SetSelectionCommand() { Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default"), Selectables = new Dictionary<ISelectable, bool>() { { this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode as ISelectable, true } }, ClearFirst = true };
										// The linked device becomes the only selected item in the
										// selection fetched as "Default", because ClearFirst is
										// true.
										CommandManager.Instance.Add(setSelectionCommand);
										CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningViewControl.CreateVirtualDeviceFromDevice);
									}
									else
									{
										XtraMessageBox.Show(linkVirtualDeviceToDeviceProxyCommand.ErrorReason, DaliControl.Resources.Controls.PlanningViewControl.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
									}
							}
							else
							{
								// Erzeuge ein neues VirtualDevice und platziere es auf die Stelle an der der Drop ausgeführt wurde
								// CreateVirtualDeviceFromDeviceProxyCommand ausführen
								DaliControl.Core.Devices.Commands.CreateVirtualDeviceFromDeviceProxyCommand createVirtualDeviceFromDeviceProxyCommand = new DaliControl.Core.Devices.Commands.CreateVirtualDeviceFromDeviceProxyCommand();
								// The create command is checked with CanExecute first. If it
								// fails, its ErrorReason is shown and no device is created.
								createVirtualDeviceFromDeviceProxyCommand.Device = device as IDevice;
								if(createVirtualDeviceFromDeviceProxyCommand.CanExecute(DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment))
								{
									CommandManager.Instance.Add(createVirtualDeviceFromDeviceProxyCommand);
									// If the command yields no visible virtual device,
									// positioning, placement, selection and the geometry check are
									// skipped, but the marker below is still set.
									IVirtualDevice iVirtualDevice = createVirtualDeviceFromDeviceProxyCommand.VisibleVirtualDevice;
									if(iVirtualDevice != null)
									{
										Point positionLocation = this.panelControlDrawing.PointToClient(new Point(e.X, e.Y));

										SetShapeVertexPositionCommand setShapeVertexPositionCommand = new DaliControl.Core.Shapes.Commands.SetShapeVertexPositionCommand();
										setShapeVertexPositionCommand.PlanElement = iVirtualDevice;
										// Vertex 0 receives the snapped drop position, using the
										// same conversion and snapping as the preview in DragOver.
										setShapeVertexPositionCommand.ShapeVertexIndex = 0;
										setShapeVertexPositionCommand.NewPosition = PlanningView.PlacementRaster.SnapToRaster(PhysicalToLogical(positionLocation));
										CommandManager.Instance.Add(setShapeVertexPositionCommand);

										// SetPlanElementPlacementCommand erzeugen
										DaliControl.Core.PlanElements.Commands.SetPlanElementPlacementCommand setPlanElementPlacementCommand = new DaliControl.Core.PlanElements.Commands.SetPlanElementPlacementCommand();
										// The new device is placed on the building and floor
										// currently shown.
										setPlanElementPlacementCommand.NewPlacement = new Placement(this.CurrentBuilding, this.currentFloor);
										setPlanElementPlacementCommand.PlanElement = iVirtualDevice;
										CommandManager.Instance.Add(setPlanElementPlacementCommand);

										// Das neu erzeugte virtuelle Gerät selektieren
										SetSelectionCommand setSelectionCommand = new DaliControl.Core.Selections.Commands.SetSelectionCommand() { Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default"), Selectables = new Dictionary<DaliControl.Core.Selections.ISelectable, bool>() { { ((DaliControl.Core.Selections.ISelectable)(iVirtualDevice)), true } }, ClearFirst = true };
										// Selecting the new device with ClearFirst replaces any
										// previous selection in the "Default" selection.
										CommandManager.Instance.Add(setSelectionCommand);

										// IGeometryChecker erzeugen
										GeometryChecker2 gc2 = new GeometryChecker2(this);

										// Prüfung durchführen
										gc2.Check();

										// Nachträgliche Korrekturen an einzelnen PlanElementen ausführen (zum Bsp. schwarzes Highlighting)
										gc2.HighlightGeometryErrors();
										gc2.HighlightPlacementChanges();
										// Placement changes found by the checker are applied as
										// part of this drop.
										gc2.PerformPlacementUpdates();
									}
									CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningViewControl.CreateVirtualDeviceFromDevice);
								}
								else
								{
									XtraMessageBox.Show(createVirtualDeviceFromDeviceProxyCommand.ErrorReason, DaliControl.Resources.Controls.PlanningViewControl.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
						}
						// Both drag fields are cleared after every real-device drop, whether it
						// linked, created or failed, so the next drag builds a fresh preview and
						// starts with no hit.
						this._virtualDeviceWhileDraggingDeviceStructureTreeNode = null;
						this._virtualDeviceHitWhileDraggingDeviceStructureTreeNode = null;
					}
					#endregion
				}
			}
			#endregion

			#region Drag mit PlanElements aus dem Planviewer,
			else if(e.Data.GetDataPresent(typeof(DaliControl.Controls.PlanningView.DragPlanElementsSelection)) && (e.Effect == DragDropEffects.Move))
			{
				// Handles the end of a plan-element move. It requires that DragOver left Move as
				// the effect.
				currentDragMouseLocation = new Point(e.X, e.Y);

				// Relativen Offset in physikalischen Koordinaten zu den am mouseDown gespeicherten Koordinaten ermitteln
				Point relMouseOffsetPhysical = new Point(currentDragMouseLocation.X - PlanElementsMover.StartMouseLocation.X, currentDragMouseLocation.Y - PlanElementsMover.StartMouseLocation.Y);

				// Offset in Physical Coordinates zur Übernahme für die Zeichnung setzen
				PlanElementsMover.SetOffset(relMouseOffsetPhysical);

				// PlanElementen sauber ausblenden
				DaliControl.Controls.PlanningView.DragPlanElementsSelection ips = (DaliControl.Controls.PlanningView.DragPlanElementsSelection) e.Data.GetData(typeof(DaliControl.Controls.PlanningView.DragPlanElementsSelection));
				// Here the raw, unsnapped mouse offset is passed to SetOffset and there is no
				// equality shortcut. The edit elements are invalidated afterwards so they redraw
				// at the final offset.
				foreach(IPlanElement planElement in ips.Selection)
				{
					IEnumerable<IEditElement> editElements = this.pvDomTree.GetEditElementsForPlanElement(planElement);
					foreach(IEditElement editElement in editElements)
					{
						editElement.Invalidate();
					}
				}

				// IGeometryChecker erzeugen
				GeometryChecker2 geometryChecker2 = new GeometryChecker2(this);

				// Prüfung durchführen
				bool isValid = geometryChecker2.Check();

				// Nachträgliche Korrekturen an einzelnen PlanElementen ausführen (zum Bsp. schwarzes Highlighting)
				geometryChecker2.HighlightGeometryErrors();	
				// The resulting effect, Move if valid and None otherwise, is only used for
				// display; no placement updates are performed in this branch.
				geometryChecker2.HighlightPlacementChanges();

				// Ergebnis für e.Effect zur Anzeige
				e.Effect = isValid ? DragDropEffects.Move : DragDropEffects.None;

				// Zeichnung aktualisieren
				UpdateDrawing();
			}
			#endregion
		}
		#endregion

		#region private void panelControlDrawing_MouseWheel(object sender, MouseEventArgs e)
		/// <summary>
		/// Wheel events are ignored while no floor is loaded. Otherwise they go to the current
		/// tool, but only when no tool interaction holds the lock.
		/// </summary>
		private void panelControlDrawing_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.currentFloor == null)
			{
				return;
			}

			if((this.CurrentTool != null) && (this.toolEventsLockCount == 0))
			{
				// The WinForms event arguments are converted with
				// MouseEventArgs2HandledMouseEventArgs before being passed to the tool.
				this.CurrentTool.MouseWheel(MouseEventArgs2HandledMouseEventArgs(e));
			}
		}
		#endregion

		#region private void panelControlDrawing_MouseEnter(object sender, EventArgs e)
		/// <summary>
		/// The placement hint is turned on and refreshed before the floor check, so it is updated
		/// even when no floor is loaded. The tool is only notified when a floor exists and the lock
		/// is free.
		/// </summary>
		private void panelControlDrawing_MouseEnter(object sender, System.EventArgs e)
		{
			// Pre Phase
			this.devicePlacementHintVisible = true;
			this.SetDevicePlacementHint();

			if(this.currentFloor == null)
			{
				return;
			}

			if((this.CurrentTool != null) && (this.toolEventsLockCount == 0))
			{
				this.CurrentTool.MouseEnter();
			}
		}
		#endregion
	}
}
