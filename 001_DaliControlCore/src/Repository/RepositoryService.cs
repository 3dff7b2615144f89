/*
 * The one store of each kind of project element, created on first use, and the plan-element view
 * over the six stores of plan elements. GetElementById finds an element of any store by its Id.
 */
using System.Collections;
using System.Collections.Generic;
using DaliControl.Core.Buildings;
using DaliControl.Core.Devices;
using DaliControl.Core.Floors;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Interfaces;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.PlanElements;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Repository
{
    public static class RepositoryService
    {
        /// <summary>
        /// Each field stays null until its getter first runs. Go through the getters, not the
        /// fields.
        /// </summary>
        private static IRepository<IBuilding> buildingRepository;
        private static IRepository<IFloor> floorRepository;
        private static IRepository<IFunction> functionRepository;
        private static IRepository<IGroupCommon> groupRepository;
        private static IRepository<IDevice> deviceRepository;
        private static IRepository<IVirtualDevice> virtualDeviceRepository;
        private static IRepository<ILightFixture> lightFixtureRepository;
        private static IRepository<IHelperLine> helperLineRepository;
        private static IRepository<IRoom> roomRepository;
        private static IRepository<IRoomDoor> roomDoorRepository;
        private static IRepository<IRoomWindow> roomWindowRepository;
        private static IRepository<IPlanElement> planElementRepository;

        public static IRepository<IBuilding> GetBuildingRepository()
        {
            // The ?? operator creates and stores the repository on the first call. Every later
            // call returns that same instance.
            return buildingRepository ?? (buildingRepository = new BuildingsRepository());
        }

        public static IRepository<IFloor> GetFloorRepository()
        {
            return floorRepository ?? (floorRepository = new FloorRepository());
        }

        public static IRepository<IFunction> GetFunctionRepository()
        {
            return functionRepository ?? (functionRepository = new FunctionRepository());
        }

        public static IRepository<IGroupCommon> GetGroupRepository()
        {
            return groupRepository ?? (groupRepository = new GroupRepository());
        }

        public static IRepository<IDevice> GetDeviceRepository()
        {
            return deviceRepository ?? (deviceRepository = new DeviceRepository());
        }

        public static IRepository<IVirtualDevice> GetVirtualDeviceRepository()
        {
            return virtualDeviceRepository ?? (virtualDeviceRepository = new VirtualDeviceRepository());
        }

        public static IRepository<ILightFixture> GetLightFixtureRepository()
        {
            return lightFixtureRepository ?? (lightFixtureRepository = new LightFixtureRepository());
        }

        public static IRepository<IHelperLine> GetHelperLineRepository()
        {
            return helperLineRepository ?? (helperLineRepository = new HelperLineRepository());
        }

        public static IRepository<IRoom> GetRoomRepository()
        {
            return roomRepository ?? (roomRepository = new RoomRepository());
        }

        public static IRepository<IRoomDoor> GetRoomDoorRepository()
        {
            return roomDoorRepository ?? (roomDoorRepository = new RoomDoorRepository());
        }

        public static IRepository<IRoomWindow> GetRoomWindowRepository()
        {
            return roomWindowRepository ?? (roomWindowRepository = new RoomWindowRepository());
        }

        /// <summary>
        /// All plan elements (virtual devices, helper lines, light fixtures, doors, rooms, windows).
        /// </summary>
        public static IRepository<IPlanElement> GetPlanElementRepository()
        {
            // The plan element repository is initialized exactly once, right after creation and
            // before it is first returned. Later calls hand it out without initializing again.
            if (planElementRepository == null)
            {
                planElementRepository = new PlanElementRepository();
                planElementRepository.Initialize();
            }
            return planElementRepository;
        }

        /// <summary>
        /// The element of any store whose Id is the given one, or null.
        /// </summary>
        public static IId GetElementById(string id)
        {
            // The stores are typed as plain IEnumerable so stores of different element types can
            // be walked in one loop. Building this array calls every getter, so it creates any
            // store not made yet. The plan element store is not in the list.
            IEnumerable[] stores =
            {
                GetBuildingRepository(), GetFloorRepository(), GetFunctionRepository(), GetGroupRepository(),
                GetDeviceRepository(), GetVirtualDeviceRepository(), GetLightFixtureRepository(),
                GetHelperLineRepository(), GetRoomRepository(), GetRoomDoorRepository(), GetRoomWindowRepository()
            };
            // Stores are searched in the order listed, and the first match wins. If a building and
            // a floor shared an Id, the building would be returned.
            foreach (IEnumerable store in stores)
            {
                foreach (object element in store)
                {
                    // Elements that do not implement IId are skipped rather than causing an error.
                    IId withId = element as IId;
                    // String == compares ordinally and case-sensitively, so "Abc" does not match
                    // "abc". A null id matches an element whose Id is null.
                    if (withId != null && withId.Id == id)
                    {
                        return withId;
                    }
                }
            }
            // Null is returned when no element matches, including when every store is empty.
            return null;
        }
    }

    public static class RepositoryUtils
    {
        /// <summary>
        /// The elements ordered by DisplayId when sort is set, else as they are.
        /// </summary>
        public static IEnumerable<T> OptionalSortByDisplayId<T>(IEnumerable<T> source, bool sort) where T : IEntity
        {
            // OrderBy is deferred, so sorting happens when the result is enumerated. It is stable,
            // so elements with equal DisplayIds keep their source order. With sort false the
            // source itself is returned, not a copy.
            return sort ? System.Linq.Enumerable.OrderBy(source, entity => entity.DisplayId) : source;
        }
    }
}
