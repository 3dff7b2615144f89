/*
 * Marks as identified every enabled, found DALI device whose template enables at least one
 * identification method, then updates the project. Any exception is only logged: devices marked
 * before it stay marked, and the project update is skipped.
 */
using System;
using System.Linq;
using DaliControl.Core.Devices;
using DaliControl.Core.Repository;
using System.Diagnostics;
using DaliControl.Core.Project;

namespace DaliControl.Core.FastConfigUtils
{
    public class IdentifyDevices
    {
        public static void IdentifyAllDevices()
        {
            try
            {
                // The anonymous pair keeps the IDevice alongside its DaliDevice cast. The cast is
                // null for other device types, and those are filtered out. Cast throws
                // InvalidCastException for any element that is not an IDevice.
                var vdevs = RepositoryService.GetDeviceRepository()
                            .Cast<IDevice>()
                            .Select(device => new
                            {
                                device,
                                dd = device as DaliDevice
                            })
                            .Where(a => a.dd != null &&
                                        !a.dd.Disabled &&
                                        a.dd.DeviceFound &&
                                        // Check if there are singnificant identification methods set?
                                        (a.dd.VirtualDeviceTemplate.IdentMethodActuatorBinarySearch ||
                                         a.dd.VirtualDeviceTemplate.IdentMethodActuatorOnOff ||
                                         a.dd.VirtualDeviceTemplate.IdentMethodBlinkingChain ||
                                         a.dd.VirtualDeviceTemplate.IdentMethodReceivePushButton ||
                                         a.dd.VirtualDeviceTemplate.IdentMethodReceiveSensor ||
                                         a.dd.VirtualDeviceTemplate.IdentMethodSensorsBinarySearch ||
                                         a.dd.VirtualDeviceTemplate.IdentMethodSensorsOnOff)
                            ).Select(a => a.device);

                foreach (var v in vdevs)
                {
                    v.Identified = true;
                }

                // The project is updated once, after all flags are set, not once per device.
                Project.Project.Instance.Update();
            }
            catch (Exception e)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "Exception caught", e);
            }
        }
    }
}
