/*
 * Abstract base for bus operations on one found unit: reading its data, scanning it against the
 * list of found units on a port, and setting its groups. Each takes the unit by ref together with
 * the connected interface and returns a bool.
 */
using System.Collections.Generic;
using DaliCommunication;

namespace Common.FindUnits
{
    public abstract class DaliControl
    {
        public abstract bool ReadData(ref FoundUnit unit, DaliUnit_Base connectedUnit);

        public abstract bool ScanData(ref FoundUnit unit, List<FoundUnit> unitList, DaliUnit_Base connectedUnit, Port port);

        public abstract bool SetGroups(ref FoundUnit unit, DaliUnit_Base connectedUnit);
    }
}
