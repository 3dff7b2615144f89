/*
 * The building of a project: its floors, and its plan elements and devices filtered by floor,
 * room, light fixture and visibility.
 */
using System.Collections.Generic;
using DaliControl.Core.Common;
using DaliControl.Core.Floors;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Buildings
{
    /// <summary>
    /// In most queries, the PlanElementVisibility argument chooses between every plan element and
    /// only those visible in the plan. GetVirtualDevices and GetGroupableUngroupedDevices take no
    /// such argument.
    /// </summary>
    public interface IBuilding : ICommon
    {
        IEnumerable<IFloor> GetFloors();
        IEnumerable<IPlanElement> GetPlanElements(PlanElementVisibility pev);
        /// <summary>
        /// Each overload narrows the previous one by one more level of placement: floor, then floor
        /// and room, then floor, room and light fixture.
        /// </summary>
        IEnumerable<IPlanElement> GetPlanElementsForFloor(IFloor floor, PlanElementVisibility pev);
        IEnumerable<IPlanElement> GetPlanElementsForFloorAndRoom(IFloor floor, IRoom room, PlanElementVisibility pev);
        /// <summary>
        /// Only this overload gives pev a default, AllVisibleObjects, so a caller that omits it
        /// gets visible elements only.
        /// </summary>
        IEnumerable<IPlanElement> GetPlanElementsForFloorRoomAndLightFixture(IFloor floor, IRoom room, ILightFixture lightFixture, PlanElementVisibility pev = PlanElementVisibility.AllVisibleObjects);
        IEnumerable<IVirtualDevice> GetDevicesForFloor(IFloor floor, PlanElementVisibility pev);
        IEnumerable<IVirtualDevice> GetDevicesForFloorAndRoom(IFloor floor, IRoom room, PlanElementVisibility pev);
        IEnumerable<IVirtualDevice> GetVirtualDevices();
        /// <summary>
        /// Unplaced devices are filtered by visibility, unlike GetVirtualDevices, which returns the
        /// building's devices without a visibility argument.
        /// </summary>
        IEnumerable<IVirtualDevice> GetUnplacedDevices(PlanElementVisibility pev);
        IEnumerable<IVirtualDevice> GetGroupableUngroupedDevices();
    }
}
