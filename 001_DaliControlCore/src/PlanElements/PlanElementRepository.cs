/*
 * Presents the plan's virtual devices, helper lines, light fixtures, doors, rooms and windows as
 * one repository of plan elements, without storing any element itself. Initialize fetches the six
 * typed repositories from RepositoryService and subscribes to their dirty events. Every other
 * member either works across all six in a fixed order (device, helper line, light fixture, door,
 * room, window) or picks one by testing the item's interface type. The dirty flag here is an OR
 * over the children's events and is reset together with theirs by ClearDirty. Lookups by id, by
 * predicate or by index are not supported and always throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Interfaces;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Repository;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.PlanElements
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Virtuelles Repository welches alle Repositories mit Plan-Elementen zusammenfasst.
    /// </summary>
    /// <remarks>
    /// Alle IPlanElement - Interfaces (IVirtualDevice, IHelperLine, ILightFixture, IRoomDoor, IRoomWindow, IRoom)
    /// müssen von IPlanElement erben.
    /// </remarks>
    internal class PlanElementRepository : IRepository<IPlanElement>
    {
        public PlanElementRepository()
        { }

        /// <summary>
        /// Aggregate flag that stays set: any child reporting dirty sets it, and only ClearDirty or
        /// the IsDirty setter clears it.
        /// </summary>
        private bool isDirty;
        // ReSharper disable once EventNeverSubscribedTo.Local
        // ReSharper disable once InconsistentNaming
        public event EventHandler<DirtableEventArgs> IsDirtyChanged;

        /// <summary>
        /// The six child repositories stay null until Initialize runs, so every forwarding member
        /// throws NullReferenceException if it is called before Initialize.
        /// </summary>
        private IRepository<IVirtualDevice> deviceRepository;
        private IRepository<IHelperLine> helperLineRepository;
        private IRepository<ILightFixture> lightFixtureRepository;
        private IRepository<IRoomDoor> roomDoorRepository;
        private IRepository<IRoom> roomRepository;
        private IRepository<IRoomWindow> roomWindowRepository;

        /// <summary>
        /// Handles the dirty events of all six children. Because the child's state is ORed in, a
        /// child turning clean never clears this repository: devices going dirty and then clean
        /// leave IsDirty true until ClearDirty.
        /// </summary>
        private void repository_IsDirtyChanged(object sender, DirtableEventArgs e)
        {
            // Going through the property raises IsDirtyChanged only on the first false-to-true
            // change; later dirty reports find the flag already true and raise nothing.
            IsDirty |= e.Dirtable.IsDirty;
        }

        protected virtual void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                // Passes this repository as the Dirtable, so subscribers see the aggregate flag,
                // not the child that triggered it.
                IsDirtyChanged(this, new DirtableEventArgs(this));
            }
        }

        /// <summary>
        /// Initialisiert das Repository mit allen anderen Repositories.
        /// </summary>
        public void Initialize()
        {
            deviceRepository = RepositoryService.GetVirtualDeviceRepository();
            helperLineRepository = RepositoryService.GetHelperLineRepository();
            lightFixtureRepository = RepositoryService.GetLightFixtureRepository();
            roomDoorRepository = RepositoryService.GetRoomDoorRepository();
            roomRepository = RepositoryService.GetRoomRepository();
            roomWindowRepository = RepositoryService.GetRoomWindowRepository();

            // All six children share one handler, so the aggregate flag cannot tell which kind of
            // element changed.
            deviceRepository.IsDirtyChanged += repository_IsDirtyChanged;
            helperLineRepository.IsDirtyChanged += repository_IsDirtyChanged;
            lightFixtureRepository.IsDirtyChanged += repository_IsDirtyChanged;
            roomDoorRepository.IsDirtyChanged += repository_IsDirtyChanged;
            roomRepository.IsDirtyChanged += repository_IsDirtyChanged;
            roomWindowRepository.IsDirtyChanged += repository_IsDirtyChanged;
        }

        public IEnumerable<IPlanElement> GetDirtyEntities()
        {
            // Chains the children's dirty elements in the fixed repository order. Cast and Concat
            // are deferred, so the children's sequences are only walked when the result is
            // enumerated.
            return
                deviceRepository.GetDirtyEntities().Cast<IPlanElement>().Concat(
                    helperLineRepository.GetDirtyEntities().Cast<IPlanElement>().Concat(
                        lightFixtureRepository.GetDirtyEntities().Cast<IPlanElement>().Concat(
                            roomDoorRepository.GetDirtyEntities().Cast<IPlanElement>().Concat(
                                roomRepository.GetDirtyEntities().Cast<IPlanElement>().Concat(
                                    roomWindowRepository.GetDirtyEntities().Cast<IPlanElement>())))));
        }

        public IEnumerable<IPlanElement> GetAddedEntities()
        {
            // Same fixed order and deferred chaining as GetDirtyEntities, over each child's added
            // elements.
            return
                deviceRepository.GetAddedEntities().Cast<IPlanElement>().Concat(
                    helperLineRepository.GetAddedEntities().Cast<IPlanElement>().Concat(
                        lightFixtureRepository.GetAddedEntities().Cast<IPlanElement>().Concat(
                            roomDoorRepository.GetAddedEntities().Cast<IPlanElement>().Concat(
                                roomRepository.GetAddedEntities().Cast<IPlanElement>().Concat(
                                    roomWindowRepository.GetAddedEntities().Cast<IPlanElement>())))));
        }

        public IEnumerable<IPlanElement> GetRemovedEntities()
        {
            // Same fixed order and deferred chaining as GetDirtyEntities, over each child's
            // removed elements.
            return
                deviceRepository.GetRemovedEntities().Cast<IPlanElement>().Concat(
                    helperLineRepository.GetRemovedEntities().Cast<IPlanElement>().Concat(
                        lightFixtureRepository.GetRemovedEntities().Cast<IPlanElement>().Concat(
                            roomDoorRepository.GetRemovedEntities().Cast<IPlanElement>().Concat(
                                roomRepository.GetRemovedEntities().Cast<IPlanElement>().Concat(
                                    roomWindowRepository.GetRemovedEntities().Cast<IPlanElement>())))));
        }

        public IPlanElement FindById(int id)
        {
            // Always throws; lookup by id has to go to the typed child repository.
            throw new InvalidOperationException("FindById() cannot be called for PlanElementRepository");
        }

        public IPlanElement FindBy(Predicate<IPlanElement> predicate)
        {
            // Always throws; searching by predicate has to go to a typed child repository or use
            // enumeration.
            throw new InvalidOperationException("FindBy() cannot be called for PlanElementRepository");
        }

        /// <summary>
        /// Both accessors always throw, so positional access has to use enumeration or CopyTo.
        /// </summary>
        public IPlanElement this[int index]
        {
            get { throw new InvalidOperationException("Indexer of PlanElementRepository cannot be used"); }
            set { throw new InvalidOperationException("Indexer of PlanElementRepository cannot be used"); }
        }

        /// <summary>
        /// Dispatches on the first of the six interfaces the item implements, tested in the fixed
        /// order, and adds it to that child only. An item matching none of them, null included, is
        /// ignored without error.
        /// </summary>
        public void Add(IPlanElement item)
        {
            var virtualDevice = item as IVirtualDevice;
            if (virtualDevice != null)
            {
                deviceRepository.Add(virtualDevice);
                return;
            }

            var helperLine = item as IHelperLine;
            if (helperLine != null)
            {
                helperLineRepository.Add(helperLine);
                return;
            }

            var lightFixture = item as ILightFixture;
            if (lightFixture != null)
            {
                lightFixtureRepository.Add(lightFixture);
                return;
            }

            var roomDoor = item as IRoomDoor;
            if (roomDoor != null)
            {
                roomDoorRepository.Add(roomDoor);
                return;
            }

            var room = item as IRoom;
            if (room != null)
            {
                roomRepository.Add(room);
                return;
            }

            var roomWindow = item as IRoomWindow;
            if (roomWindow != null)
            {
                roomWindowRepository.Add(roomWindow);
            }
        }

        /// <summary>
        /// Empties all six children. The aggregate flag is not touched here and follows whatever
        /// dirty events the children raise.
        /// </summary>
        public void Clear()
        {
            deviceRepository.Clear();
            helperLineRepository.Clear();
            lightFixtureRepository.Clear();
            roomDoorRepository.Clear();
            roomRepository.Clear();
            roomWindowRepository.Clear();
        }

        /// <summary>
        /// Uses the same type dispatch as Add, so an element is looked up only in the child that
        /// its first matching interface selects; null or an unknown type gives false.
        /// </summary>
        public bool Contains(IPlanElement item)
        {
            var virtualDevice = item as IVirtualDevice;
            if (virtualDevice != null)
            {
                return deviceRepository.Contains(virtualDevice);
            }

            var helperLine = item as IHelperLine;
            if (helperLine != null)
            {
                return helperLineRepository.Contains(helperLine);
            }

            var lightFixture = item as ILightFixture;
            if (lightFixture != null)
            {
                return lightFixtureRepository.Contains(lightFixture);
            }

            var roomDoor = item as IRoomDoor;
            if (roomDoor != null)
            {
                return roomDoorRepository.Contains(roomDoor);
            }

            var room = item as IRoom;
            if (room != null)
            {
                return roomRepository.Contains(room);
            }

            var roomWindow = item as IRoomWindow;
            if (roomWindow != null)
            {
                return roomWindowRepository.Contains(roomWindow);
            }

            return false;
        }

        /// <summary>
        /// Writes devices first, then helper lines, light fixtures, doors, rooms and windows,
        /// advancing arrayIndex after each element. Nothing checks bounds: the array needs Count
        /// free slots from arrayIndex, so 3 devices and 2 rooms need 5. Otherwise
        /// IndexOutOfRangeException stops the copy with the earlier slots already written.
        /// </summary>
        public void CopyTo(IPlanElement[] array, int arrayIndex)
        {
            foreach (var device in deviceRepository)
            {
                array[arrayIndex++] = device;
            }

            foreach (var helperLine in helperLineRepository)
            {
                array[arrayIndex++] = helperLine;
            }

            foreach (var lightFixture in lightFixtureRepository)
            {
                array[arrayIndex++] = lightFixture;
            }

            foreach (var roomDoor in roomDoorRepository)
            {
                array[arrayIndex++] = roomDoor;
            }

            foreach (var room in roomRepository)
            {
                array[arrayIndex++] = room;
            }

            foreach (var roomWindow in roomWindowRepository)
            {
                array[arrayIndex++] = roomWindow;
            }
        }

        public int Count
        {
            get
            {
                // Sum of the six child counts: 4 devices, 10 helper lines and 2 rooms give 16,
                // matching the number of elements that GetEnumerator and CopyTo produce.
                return deviceRepository.Count + helperLineRepository.Count + lightFixtureRepository.Count + roomDoorRepository.Count +
                       roomRepository.Count + roomWindowRepository.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Same dispatch as Add. Returns the child's result, or false without touching any child
        /// for null or an item of none of the six types.
        /// </summary>
        public bool Remove(IPlanElement item)
        {
            var virtualDevice = item as IVirtualDevice;
            if (virtualDevice != null)
            {
                return deviceRepository.Remove(virtualDevice);
            }

            var helperLine = item as IHelperLine;
            if (helperLine != null)
            {
                return helperLineRepository.Remove(helperLine);
            }

            var lightFixture = item as ILightFixture;
            if (lightFixture != null)
            {
                return lightFixtureRepository.Remove(lightFixture);
            }

            var roomDoor = item as IRoomDoor;
            if (roomDoor != null)
            {
                return roomDoorRepository.Remove(roomDoor);
            }

            var room = item as IRoom;
            if (room != null)
            {
                return roomRepository.Remove(room);
            }

            var roomWindow = item as IRoomWindow;
            if (roomWindow != null)
            {
                return roomWindowRepository.Remove(roomWindow);
            }

            return false;
        }

        public IEnumerator<IPlanElement> GetEnumerator()
        {
            // Deferred concatenation in the fixed order; each child is enumerated only after the
            // previous one is exhausted.
            return
                deviceRepository.Cast<IPlanElement>().Concat(
                    helperLineRepository.Cast<IPlanElement>().Concat(
                        lightFixtureRepository.Cast<IPlanElement>().Concat(
                            roomDoorRepository.Cast<IPlanElement>().Concat(
                                roomRepository.Cast<IPlanElement>().Concat(
                                    roomWindowRepository.Cast<IPlanElement>()))))).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic form required by IEnumerable, returning the same chained enumerator.
            return GetEnumerator();
        }

        public void ClearDirty()
        {
            // Writes the field, not the property, so the reset raises no IsDirtyChanged from this
            // repository; each child then resets its own flag.
            isDirty = false;
            deviceRepository.ClearDirty();
            helperLineRepository.ClearDirty();
            lightFixtureRepository.ClearDirty();
            roomDoorRepository.ClearDirty();
            roomRepository.ClearDirty();
            roomWindowRepository.ClearDirty();
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set
            {

                // Setting the current value again does nothing, so the event fires only on a real
                // change: setting true twice raises it once.
                if (isDirty != value)
                {
                    isDirty = value;
                    OnIsDirtyChanged();
                }
            }
        }
    }
}
