/*
 * Creates a plan representation for every device that has none and places it. The root device (the
 * first with no parent) comes first, then each device whose template is visible in the plan. Each
 * creation is a chain of commands sent through the shared CommandManager instance: create the
 * representation, set its first shape vertex from a shared AutoPos, set its placement, and select
 * the new element. After all devices are done, a geometry check runs over the planning view and a
 * command marker is set.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.Util;

#endregion

namespace DaliControl.Core.FastConfigUtils
{
    /// <summary>
    ///     Creates and places virtual devices for all devices
    /// </summary>
    public class CreateAndPlaceVirtualDevices
    {
        /// <summary>
        ///     Creates the and place virtual devices for every device.
        /// </summary>
        /// <param name="planningViewControl">The planning view control.</param>
        public void CreateVirtualDevicesForEveryDevice(IPlanningViewControl planningViewControl)
        {
            // Any exception is only logged. Commands added before it stay in the command manager,
            // and no marker is set.
            try
            {
                var autoPos = new AutoPos();

                // create virtualdevice for root device first
                var rootDevice =
                    RepositoryService.GetDeviceRepository().Where(dev => dev.Parent == null).FirstOrDefault();
                // The root gets its representation before the loop so that it takes the first
                // position from autoPos. The loop then skips the root, because CreateVirtualDevice
                // returns early once VirtualDevice is set.
                if (rootDevice != null && rootDevice.VirtualDevice == null)
                {
                    CreateVirtualDevice(rootDevice, autoPos);
                }

                foreach (var device in RepositoryService.GetDeviceRepository().Where(
                    dev => dev.VirtualDeviceTemplate.IsVisibleInPlan))
                {
                    CreateVirtualDevice(device, autoPos);
                }

                // refresh and update
                var geometryChecker = new GeometryChecker2(planningViewControl);
                // Checking, highlighting and placement updates run once, after every device has
                // been created, not once per device.
                geometryChecker.Check();
                geometryChecker.HighlightGeometryErrors();
                geometryChecker.HighlightPlacementChanges();
                geometryChecker.PerformPlacementUpdates();

                CommandManager.Instance.SetMarker(DaliControl.Core.Resources.FastConfigUtils.MarkerCreateVirtualDevicesForEveryDevice);

            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "Exception caught in _barButtonItemCreateVirtualDevicesForEveryDevice_ItemClick", ex);
            }


        }


        private void CreateVirtualDevice(IDevice device, AutoPos pos)
        {
            // Devices that already have a virtual device are left untouched, so repeated runs do
            // not create duplicates.
            if (device.VirtualDevice != null) return;
            var cmd = new CreateVirtualDeviceFromDeviceProxyCommand();
            cmd.Device = device;
            CommandManager.Instance.Add(cmd);
            var visibleVirtualDevice = cmd.VisibleVirtualDevice;
            // When the creation command yields no visible element, the device gets only its
            // virtual device, with no placement, position or selection.
            if (visibleVirtualDevice != null)
            {
                // The element is placed on the first building and the first floor of their
                // repositories. Either one is null when its repository is empty.
                cmd.Device.VirtualDevice.Placement = new Placement(RepositoryService.GetBuildingRepository().FirstOrDefault(), 
                                                                   RepositoryService.GetFloorRepository().FirstOrDefault(), 
                                                                   null, 
                                                                   null);

                var cmd2 = new SetShapeVertexPositionCommand();
                cmd2.PlanElement = visibleVirtualDevice;
                cmd2.ShapeVertexIndex = 0;
                cmd2.NewPosition = pos.NextPos;
                CommandManager.Instance.Add(cmd2);
                var cmd3 = new SetPlanElementPlacementCommand();
                cmd3.NewPlacement = cmd.Device.VirtualDevice.Placement;
                cmd3.PlanElement = visibleVirtualDevice;
                CommandManager.Instance.Add(cmd3);

                // This clears the Default selection and selects only the new element, so after a
                // full run the last created element is the one selected.
                var cmd4 = new SetSelectionCommand
                {
                    ClearFirst = true,
                    Selectables = new Dictionary<ISelectable, bool> { { (ISelectable)visibleVirtualDevice, true } },
                    Selection = SelectionManager.Instance.Get("Default")
                };

                CommandManager.Instance.Add(cmd4);
            }
        }
    }
}
