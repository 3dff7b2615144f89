/*
 * Finds the first child device of a bus device. The device must be a DaliDevice with at least one
 * stub, and that first stub must have at least one child. Each failed check is logged at error
 * level and then thrown as a plain Exception with the same text.
 */
using System;
using DaliControl.Core.Devices;

namespace DaliControl.Core.Identify
{
    class IdentifyUtils
    {
        public static DaliDevice GetFirstChild(IDevice device)
        {
            var daliDevice = device as DaliDevice;
            if (daliDevice == null)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error,
                "DaliControl.Core\\Identify\\IdentifyUtils.cs", 24u, "IdentifyUtils",
                "no DaliDevice", new object[0]);
                throw new Exception("no DaliDevice");
            }
            if (daliDevice.Stubs.Count < 1)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error,
                "DaliControl.Core\\Identify\\IdentifyUtils.cs", 29u, "IdentifyUtils",
                "not enough stubs", new object[0]);
                throw new Exception("not enough stubs");
            }
            if (daliDevice.Stubs[0].Children.Count < 1)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error,
                "DaliControl.Core\\Identify\\IdentifyUtils.cs", 34u, "IdentifyUtils",
                "not enough children", new object[0]);
                throw new Exception("not enough children");
            }
            // Returns the first child of the first stub. The cast gives null when that child is
            // not a DaliDevice, and no error is raised in that case.
            return daliDevice.Stubs[0].Children[0] as DaliDevice;
        }
    }
}
