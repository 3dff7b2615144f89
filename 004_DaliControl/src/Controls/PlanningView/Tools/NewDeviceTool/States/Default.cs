/*
 * Handles mouse input in the device placement tool's default state. Moving the mouse snaps a ghost
 * preview to the raster. Each valid left click creates the device and its subdevices from the
 * tool's template as commands, then updates surrounding placements, selects the new device and
 * lays out the light points of the fixture it lands in. Tool.PlacementCounter limits how many
 * devices may be placed, and the placement hint shows how many remain. At zero the tool is reset
 * and popped from the planning view.
 */
using System.Windows.Forms;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Interfaces;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Util;
using System;
using GeometryLib;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.PlanElements.Commands;
using System.Windows.Forms.Integration;
using DaliControl.Resources.Controls;
using System.Collections.Generic;
using DaliControl.Core.Rooms;
using DaliControl.Core.Names;

namespace DaliControl.Controls.PlanningView.Tools.NewDeviceTool.States
{
    #region Default

    /// <summary>
    /// Object representing the <see cref="NewDeviceTool"/> default state.
    /// </summary>
    internal sealed class Default : BaseToolState<NewDeviceTool>
    {
        #region Properties

        #region Singleton pattern

        /// <summary>
        /// Created on first read of Instance; the state holds no fields of its own, so one object
        /// serves every use of the tool.
        /// </summary>
        private static Default instance;

        public static Default Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Default();
                }
                return instance;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Singleton pattern

        private Default()
        {
        }

        #endregion

        /// <summary>
        /// Ignores anything but a left click, and clicks while the ghost preview is reported
        /// invalid.
        /// </summary>
        public override void MouseDown(HandledMouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (!Tool.IsGhostEditElementValid())
            {
                return;
            }

            System.Drawing.Point screenPos = e.Location;
            Vec2 pt = Tool.PlanningView.PhysicalToLogical(screenPos);
            pt = PlacementRaster.SnapToRaster(pt);

            string name = Tool.NewVirtualDeviceTemplate.DefaultDeviceName;

            IVirtualDevice newVirtualDevice = null;

            // The commands are always built, but they reach the command manager only when
            // placements remain; otherwise they are discarded.
            List<ICommand> commands = DaliControl.Core.VirtualDevices.Commands.AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
                Tool.DeviceName,
                Tool.NewVirtualDeviceTemplate, 
                Tool.VirtualDeviceStub, 
                Tool.PlanningView.CurrentBuilding,
                Tool.PlanningView.CurrentFloor, 
                pt,
                out newVirtualDevice, null);

            // With a counter of 3, three clicks place three devices; the third brings it to 0,
            // which resets and pops the tool below.
            if (Tool.PlacementCounter > 0)
            {
                using (UpdateLock updateLock = new UpdateLock(Tool.PlanningView))
                {
                    // First add all commands
                    foreach (ICommand cmd in commands)
                    {
                        CommandManager.Instance.Add(cmd);
                    }

                    // Handle surrounding effects through GeometryChecker
                    GeometryChecker2 geometryChecker = new GeometryChecker2(Tool.PlanningView, null, null, -1, null);
                    // The checker gets no elements of its own here, so PerformPlacementUpdates
                    // works on the plan as the just-added device commands left it.
                    geometryChecker.PerformPlacementUpdates();

                    // Select the added device
                    DaliControl.Core.Selections.Commands.ClearSelectionCommand clearSelectionCommand = new DaliControl.Core.Selections.Commands.ClearSelectionCommand();
                    clearSelectionCommand.Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default");
                    CommandManager.Instance.Add(clearSelectionCommand);

                    if (newVirtualDevice != null)
                    {
                        DaliControl.Core.Selections.Commands.AddToSelectionCommand addSelectionCommand = new DaliControl.Core.Selections.Commands.AddToSelectionCommand();
                        addSelectionCommand.Selection =
                            DaliControl.Core.Selections.SelectionManager.Instance.Get("Default");
                        addSelectionCommand.Selectables = new DaliControl.Core.Selections.ISelectable[] { newVirtualDevice };
                        CommandManager.Instance.Add(addSelectionCommand);
                    }
                    // Layout new LightPoints
                    if (newVirtualDevice != null && newVirtualDevice.Placement.LightFixture != null)
                    {
                        LightPointLayouter.LayoutLightPoints(new DaliControl.Core.LightFixtures.ILightFixture[] { newVirtualDevice.Placement.LightFixture });
                    }

                    CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningViewControl.AddNewDevice);
                    Tool.PlacementCounter--;
                }

                // Redraws the ghost at the click point once the device has been placed.
                Tool.UpdateGhostEditElement(pt, true);
            }

            // The hint is refreshed on every left click that passes the ghost check, even when no
            // placement was left.
            Tool.PlanningView.SetDevicePlacementHint(Tool.PlacementCounter);

            // Reset runs before PopTool, so the tool leaves its state before the view removes it.
            if (Tool.PlacementCounter == 0)
            {
                Tool.Reset();
                Tool.PlanningView.PopTool();
            }
        }

        /// <summary>
        /// Snaps the same way MouseDown does, so a device lands exactly where the ghost preview is
        /// drawn.
        /// </summary>
        public override void MouseMove(HandledMouseEventArgs e)
        {
            // as we have to align with the raster, we use logical coordinates
            Vec2 pt = Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            pt = PlacementRaster.SnapToRaster(pt);
            Tool.UpdateGhostEditElement(pt);
        }

        #endregion
    }

    #endregion
}
