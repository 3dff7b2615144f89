/*
 * Collects, for one device, the plan elements it is linked to through functions. It starts from
 * the source device and all its descendants, follows each function connection to the owning
 * function, then to every group on that function's stubs, and then to every device in those
 * groups. Each group member is resolved to a device visible in the plan, and only visible devices
 * are added. The results are written into the target device's ConnectedPlanElements, which are
 * cleared first, so every call rebuilds the list from scratch.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Interfaces;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Util;
using System.Collections.Generic;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.VirtualDevices
{
    public class ConnectedDevices
    {
        public static void FillConnectedDevices(IVirtualDevice targetDevice)
        {
            FillConnectedDevices(targetDevice, targetDevice);
        }

        /// <summary>
        /// The source device can differ from the target, so one device's function links can be
        /// shown on another device. The target list is cleared even when nothing is found.
        /// </summary>
        public static void FillConnectedDevices(IVirtualDevice sourceDevice, IVirtualDevice targetDevice)
        {
            targetDevice.ConnectedPlanElements.Clear();
            List<IVirtualDevice> devices = new List<IVirtualDevice> { sourceDevice };
            devices.AddRange(AddSubDevices(sourceDevice));
            foreach (var device in devices)
            {
                foreach (var functionStub in device.FunctionConnections)
                {
                    AddTargetFunction(functionStub, targetDevice);
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order list of all descendants, excluding the device itself.
        /// </summary>
        private static List<IVirtualDevice> AddSubDevices(IVirtualDevice dev)
        {
            List<IVirtualDevice> subDevices = new List<IVirtualDevice>();
            foreach (var subDev in dev.SubDevices)
            {
                subDevices.Add(subDev);
                subDevices.AddRange(AddSubDevices(subDev));
            }
            return subDevices;
        }

        private static void AddTargetFunction(IFunctionStub functionStub, IVirtualDevice targetDevice)
        {
            // Goes up to the whole function, so devices on every stub of it count as connected,
            // not only those on the matching stub.
            IFunction function = functionStub.Parent;
            foreach (var stub in function.Stubs)
            {
                foreach (var group in stub.Groups)
                {
                    AddTargetGroup(group, targetDevice);
                }
            }
        }

        private static void AddTargetGroup(IGroupCommon group, IVirtualDevice targetDevice)
        {
            foreach (var device in group.Children)
            {
                IVirtualDevice sourceDevice = GetVisibleOrLastDevice(device);
                AddTargetDevice(sourceDevice, targetDevice);
            }
        }

        /// <summary>
        /// Follows the first sub-device until a visible one or a leaf is reached. For example, an
        /// invisible device with an invisible child A whose first child B is visible resolves to B.
        /// </summary>
        private static IVirtualDevice GetVisibleOrLastDevice(IVirtualDevice device)
        {
            while (!device.VisibleInPlan && device.SubDevices != null && device.SubDevices.Count > 0)
            {
                device = device.SubDevices[0];
            }
            return device;
        }

        private static void AddTargetDevice(IVirtualDevice sourceDevice, IVirtualDevice targetDevice)
        {
            // The chain can end at an invisible leaf; such devices are skipped.
            if (sourceDevice.VisibleInPlan)
            {
                targetDevice.ConnectedPlanElements.Add(sourceDevice);
            }
        }

        /// <summary>
        /// Queues a command that clears the selection named "FunctionConnectionElements" instead of
        /// changing it directly.
        /// </summary>
        public static void ClearConnectionLines()
        {
            ClearSelectionCommand clearSelectionCmd = new ClearSelectionCommand();
            clearSelectionCmd.Selection = SelectionManager.Instance.Get("FunctionConnectionElements");
            CommandManager.Instance.Add(clearSelectionCmd);
        }
    }
}
