/*
 * Limits the devices that can be added to a stub by both the stub class capacity and the power
 * budget of the nearest power-source ancestor. The capacity is the stub class maximum minus the
 * DALI devices already used, divided by the DALI count of the device to add. The power limit is
 * the spare power divided by the consumption of one such device. The smaller of the two is
 * returned.
 */
using DaliControl.Core.Expressions;
using System;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Util;
using Log;
using System.Diagnostics;

namespace DaliControl.Core.VirtualDevices
{
    /// <summary>
    /// Listing IAddVirtualDevicePossible again makes this public method the interface
    /// implementation in place of the base's explicit one.
    /// </summary>
    public class SolrodorAddVirtualDevicePossible : DefaultAddVirtualDevicePossible, IAddVirtualDevicePossible
    {
        // SOLRODOR max maxStubCount
        public int GetMaxAddableDevices(IVirtualDeviceStub stub, IVirtualDeviceTemplate deviceToAdd)
        {
            // With no template to add, only the stub class capacity is returned, and the power
            // check is skipped.
            int maxSubDevices = stub.StubTypeTemplate.StubClass.MaxStubCount - StubClassChildrenCount(stub);
            if (deviceToAdd == null)
            {
                return maxSubDevices;
            }
            int devicesCount = deviceToAdd.DaliDeviceCount;
            // Integer division. A template with a DaliDeviceCount of zero throws
            // DivideByZeroException.
            maxSubDevices = maxSubDevices / devicesCount;

            IVirtualDevice powerSourceParent = GetPowerSourceParent(stub);
            int powerSource = powerSourceParent.VirtualDeviceTemplate.PowerSource;

            int calculatedConsumption = CalculatePowerConsumption(powerSourceParent);
            int available = powerSource - calculatedConsumption;

            // For example, with 54 free capacity and a DaliDeviceCount of 2 the limit is 27. With
            // a power source of 250, a use of 200 and 10 per device, 5 more fit, so 5 is returned.
            int possible = available / GetPowerConsumptionOfVirtualDeviceTemplate(deviceToAdd);
            Log.Logger.SLogByLine(TraceLevel.Info,"stub {0} deviceToAdd {1} calculated power consuption {2} power source {3}",stub,deviceToAdd.GetId(),calculatedConsumption,powerSource);

            if (possible > maxSubDevices)
            {
                return maxSubDevices;
            }
            return possible;
        }

        // powerConsumption only in sub device
        public int GetPowerConsumptionOfVirtualDeviceTemplate(IVirtualDeviceTemplate device)
        {

            // A template to add that has zero consumption stops the calculation, because it would
            // be used as a divisor.
            var consumption = device.PowerConsumption;
            if (consumption == 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"device without power consumption found");
                throw new Exception("device without power consumption found");
            }
            return consumption;
        }

        /// <summary>
        /// Adds each child's own consumption. A child with zero consumption is searched
        /// recursively, and any device without stubs on that path throws.
        /// </summary>
        public int CalculatePowerConsumption(IVirtualDevice parent)
        {
            int consumption = 0;
            if (parent.Stubs.Length == 0)
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"no child with power consumption found {0}",parent.Id);
                throw new Exception("no child with power consumption found");
            }
            foreach (var subStub in parent.Stubs)
            {
                foreach (var devicein in subStub.Children)
                {
                    if (devicein.VirtualDeviceTemplate.PowerConsumption != 0)
                    {
                        consumption += devicein.VirtualDeviceTemplate.PowerConsumption;
                    }
                    else
                    {
                        consumption += CalculatePowerConsumption(devicein);
                    }
                }
            }
            return consumption;
        }

        /// <summary>
        /// Walks up from the stub's device through its parent stubs until a template has a nonzero
        /// PowerSource. It throws at the top of the tree if none does.
        /// </summary>
        public IVirtualDevice GetPowerSourceParent(IVirtualDeviceStub stub)
        {
            if (stub.Parent.VirtualDeviceTemplate.PowerSource != 0)
            {
                return stub.Parent;
            }
            if (stub.Parent.Parent == null)
            {
                Log.Logger.SLogByLine(TraceLevel.Error,"no power source parent found {0}",stub.Id);
                throw new Exception("no power source parent found");
            }
            return GetPowerSourceParent(stub.Parent.Parent);
        }
    }
}
