/*
 * Static registry of all connected interface units, held in one shared container. It adds and
 * removes units, finds a unit's port container or a single port by index, and can close all units
 * or close them and empty the list.
 */
using Common;

namespace DaliCommunication
{
    public class DaliUnitCenter
    {
        // global list of all DaliUnits
        public static DaliUnitContainer daliUnitContainer = new DaliUnitContainer();

        public static int AddDaliUnit(DaliCommunication.DaliUnit_Base daliUnit)
        {
            return daliUnitContainer.Add(daliUnit);
        }

        public static int RemoveDaliUnit(DaliUnit_Base daliUnit)
        {
            return daliUnitContainer.Delete(daliUnit);
        }

        /// <summary>
        /// Returns null if no unit exists at unitIndex.
        /// </summary>
        public static DaliCommunication.DaliPortContainer GetDaliPortContainer(byte unitIndex)
        {
            DaliUnit_Base daliUnit = (DaliUnit_Base)daliUnitContainer.GetElement(unitIndex);
            if (daliUnit != null)
                return (daliUnit.daliPortContainer);
            return (null);
        }

        /// <summary>
        /// Despite its name, this overload returns one port of the unit, or null if there is no
        /// unit at unitIndex.
        /// </summary>
        public static DaliCommunication.DaliPort GetDaliPortContainer(byte unitIndex, byte portIndex)
        {
            DaliUnit_Base daliUnit = (DaliUnit_Base)daliUnitContainer.GetElement(unitIndex);
            if (daliUnit != null)
                return ((DaliPort)daliUnit.daliPortContainer.GetElement(portIndex));
            return (null);
        }
        /// <summary>
        /// A control info container is returned only when exactly one unit is registered; with none
        /// or with several the result is null.
        /// </summary>
        public static ControlInfoContainer GetControlInfoContainer()
        {
            // at the moment only 1 Unit is allowed. This Unit is returned!!
            if (daliUnitContainer.Count == 0)
                return (null);
            else if (daliUnitContainer.Count == 1)
            {
                DaliUnit_Base daliUnit = (DaliUnit_Base)daliUnitContainer.GetElement(0);
                return (daliUnit.controlInfoContainer);
            }
            return (null);
        }

        public static bool CloseDaliUnit(int index)
        {
            return (false);
        }

        public static void Terminate()
        {
            daliUnitContainer.Terminate();
        }

        /// <summary>
        /// Units and their adapters are closed before the list is emptied.
        /// </summary>
        public static void RemoveAll()
        {
            daliUnitContainer.Terminate();
            if (daliUnitContainer.container != null)
            {
                daliUnitContainer.container.Clear();
            }
        }
    }
}
