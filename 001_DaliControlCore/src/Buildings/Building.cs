/*
 * Answers queries about what lies in a building by reading the shared repositories from
 * RepositoryService at each call. GetPlanElements joins rooms, helper lines, light fixtures,
 * doors, windows and virtual devices into one sequence and can drop those not visible in the plan.
 * The floor, room and fixture queries narrow that sequence by Placement, and the device queries
 * keep only virtual devices. All results are lazy LINQ queries, so they reflect the repository
 * contents when they are enumerated, not when they are called.
 */
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Common;
using DaliControl.Core.Floors;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Repository;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.VirtualDevices;


namespace DaliControl.Core.Buildings
{
    public sealed class Building : Common.Common, IBuilding
    {
        /// <summary>
        /// The name goes through Common.Name, so a new building starts dirty with its name set.
        /// </summary>
        public Building(string name)
        {
            Name = name;
        }

        public IEnumerable<IVirtualDevice> GetDevicesForFloor(IFloor floor, PlanElementVisibility pev)
        {
            // Casting with as turns every non-device element into null, and the where clause drops
            // those, leaving only the virtual devices among the floor's elements.
            return from aa in from planElement in GetPlanElementsForFloor(floor, pev) select new { planElement = planElement, device = planElement as IVirtualDevice }
                    where aa.device != null
                    select aa.device;
        }

        public IEnumerable<IVirtualDevice> GetDevicesForFloorAndRoom(IFloor floor, IRoom room, PlanElementVisibility pev)
        {
            return from aa in from planElement in GetPlanElementsForFloorAndRoom(floor, room, pev) select new { planElement = planElement, device = planElement as IVirtualDevice }
                   where aa.device != null
                   select aa.device;
        }

        public IEnumerable<IPlanElement> GetPlanElementsForFloor(IFloor floor, PlanElementVisibility pev)
        {
            // Elements with no Placement are left out, and the floor match uses reference
            // equality, since == on interface types compares references.
            return from planElement in GetPlanElements(pev).Cast<IPlanElement>()
                   where !ReferenceEquals(planElement.Placement, null) && planElement.Placement.Floor == floor
                   select planElement;
        }

        public IEnumerable<IPlanElement> GetPlanElementsForFloorAndRoom(IFloor floor, IRoom room, PlanElementVisibility pev)
        {
            return from planElement in GetPlanElements(pev).Cast<IPlanElement>()
                   where !ReferenceEquals(planElement.Placement, null) && planElement.Placement.Floor == floor && planElement.Placement.Room == room
                   select planElement;
        }

        public IEnumerable<IPlanElement> GetPlanElementsForFloorRoomAndLightFixture(IFloor floor, IRoom room, ILightFixture lightFixture, PlanElementVisibility pev)
        {
            // Floor, room and fixture must all match; passing null for the room or the fixture
            // matches only elements whose Placement has that member null.
            return from planElement in GetPlanElements(pev).Cast<IPlanElement>()
                   where !ReferenceEquals(planElement.Placement, null) && planElement.Placement.Floor == floor && planElement.Placement.Room == room && planElement.Placement.LightFixture == lightFixture
                   select planElement;
        }

        #region Common Overrides

        public override string SymbolId
        {
            get
            {
                return "BUILDING";
            }
        }

        public override string NamespaceID
        {
            get
            {
                return "Building";
            }
        }

        #endregion

        #region IBuilding Member

        public IEnumerable<IFloor> GetFloors()
        {
            IRepository<IFloor> floors = RepositoryService.GetFloorRepository();
            // Keeps only floors whose Building is this very object, so floors of other buildings
            // in the same repository are excluded.
            return from floor in floors.Cast<IFloor>() where floor.Building == this select floor;
        }

        /// <summary>
        /// Filtert die Elemente auf der pev (Planelement Visibility)
        /// The old filter SelectedFloorVisiblity.Ansehen => PlanElementVisibility.All
        /// The old filter SelectedFloorVisiblity.Verändern => PlanElementVisibility.OnlyVirtual
        /// </summary>
        /// <param name="pev">PlanElementVisibility</param>
        /// <returns></returns>
        public IEnumerable<IPlanElement> GetPlanElements(PlanElementVisibility pev)
        {
            IRepository <IRoom> rooms = RepositoryService.GetRoomRepository();
            IRepository<IHelperLine> helperLines = RepositoryService.GetHelperLineRepository();
            IRepository<ILightFixture> lightFixtures = RepositoryService.GetLightFixtureRepository();
            IRepository<IRoomDoor> roomDoors = RepositoryService.GetRoomDoorRepository();
            IRepository<IRoomWindow> roomWindows = RepositoryService.GetRoomWindowRepository();
            IRepository<IVirtualDevice> virtualDevices = RepositoryService.GetVirtualDeviceRepository();

            var r = from planElement in rooms.Cast<IPlanElement>() select planElement;
            var h = from planElement in helperLines.Cast<IPlanElement>() select planElement;
            var l = from planElement in lightFixtures.Cast<IPlanElement>() select planElement;
            var d = from planElement in roomDoors.Cast<IPlanElement>() select planElement;
            var w = from planElement in roomWindows.Cast<IPlanElement>() select planElement;
            var v = from planElement in virtualDevices.Cast<IPlanElement>() select planElement;

            // Concat keeps this order: rooms first, then helper lines, light fixtures, doors and
            // windows, with virtual devices last; nothing is enumerated until the caller iterates.
            var ele = r.Concat(h).Concat(l).Concat(d).Concat(w).Concat(v);


            // Any value other than All applies the VisibleInPlan filter.
            if (pev == PlanElementVisibility.All)
            {
                return ele;
            }
            else
            {
                return from element in ele.Cast<IPlanElement>() where element.VisibleInPlan select element;
            }
        }

        /// <summary>
        /// Zeigt alle VituellenGeräte im Gebäude
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IVirtualDevice> GetVirtualDevices()
        {
            // Returns the repository object itself, so callers enumerate every virtual device it
            // holds, with no filter by building.
            return RepositoryService.GetVirtualDeviceRepository();
        }
        
        /// <summary>
        /// Zeigt alle VirtualDevices die nicht platziert wurden
        /// </summary>
        /// <param name="pev">PlanElementVisibility</param>
        public IEnumerable<IVirtualDevice> GetUnplacedDevices(PlanElementVisibility pev)
        {
            // A null floor matches only elements that have a Placement whose Floor is null;
            // elements with no Placement at all are not returned.
            return GetDevicesForFloor(null, pev);
        }

        public IEnumerable<IVirtualDevice> GetGroupableUngroupedDevices()
        {
            // A device counts here when it belongs to no group and its template allows grouping.
            return from device in GetVirtualDevices().Cast<IVirtualDevice>()
                    where device.Groups.Count == 0 && device.VirtualDeviceTemplate.IsGroupable
                    select device;
        }

        #endregion

    }
}
