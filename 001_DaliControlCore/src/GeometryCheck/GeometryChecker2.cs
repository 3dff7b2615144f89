/*
 * Validates a planned floor layout while elements are being drawn or moved, without touching the
 * live plan until asked. The constructor takes a snapshot of every room, light fixture, helper
 * line and visible device on the current floor plus any extra elements. In that snapshot, moved
 * elements are shifted by the view's logical offset, each element gets a computed placement from
 * the first room or fixture that contains it, and rooms, fixtures and devices go into quad trees.
 * Check then runs the rule checks against the snapshot and fills the invalid sets. The highlight
 * methods push these results to the view, and PerformPlacementUpdates queues undoable placement
 * commands for every computed placement that differs.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.Collections;
using DaliControl.Core.Floors;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.VirtualDevices;
using GeometryLib;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using XmlLibraryMappingFunctions;
using static DaliControl.Core.Shapes.ShapeUtils;

namespace DaliControl.Core.GeometryCheck
{
    /// <summary>
    /// Intended use is construct, then Check, then the highlight or update calls, because the
    /// highlighting of placement changes is gated on the stored Check result and the invalid sets
    /// stay empty until Check runs.
    /// </summary>
    public class GeometryChecker2
    {
        /// <summary>
        /// The view supplies the building, floor, moved elements, logical offset and device size
        /// used to build the snapshot, and it receives every highlight and invalid flag this class
        /// produces.
        /// </summary>
        private IPlanningViewControl _IPlanningView;

        /// <summary>
        /// Elements that are not in the floor yet but must take part in the checks; null means none
        /// are added.
        /// </summary>
        private IEnumerable<IPlanElement> additionalPlanElements;
        /// <summary>
        /// The element currently being drawn, compared by reference to decide where the closing
        /// edge index and the last point apply, and to skip the light point count rule for it.
        /// </summary>
        private IPlanElement newPlanElement;
        /// <summary>
        /// Index of the closing edge of the element being drawn; the value -1 makes every collision
        /// parameter builder return a null predicate.
        /// </summary>
        private int closingLineIndex;
        /// <summary>
        /// When set and the new element is a polygon, the last vertex of its cloned shape is
        /// replaced by this point.
        /// </summary>
        private Vec2? outLastPoint;

		#region prepared state

		/// <summary>
		/// Every room, fixture and device must have bounds contained in this rectangle built from
		/// 0, 0, 8191, 8191, or it is marked invalid.
		/// </summary>
		private static RectangleD coordinatesRange = new RectangleD(0, 0, 8192 - 1, 8192 - 1);

        public static RectangleD CoordinatesRange => coordinatesRange;

		/// <summary>
		/// Read once in Prepare; added to every vertex of a moved element's cloned shape and passed
		/// to the bounded wrappers of moved elements, while unmoved elements get zero.
		/// </summary>
		private Vec2 logicalOffset;

        /// <summary>
        /// These are deferred LINQ queries over the plan elements, so each foreach, including the
        /// ones in HighlightGeometryErrors, evaluates them again.
        /// </summary>
        private IEnumerable<IRoom>                  rooms;
        private IEnumerable<ILightFixture>          lightFixtures;
        private IEnumerable<IHelperLine>            helperLines;
        private IEnumerable<IVirtualDevice>       devices;

        /// <summary>
        /// Membership in these sets decides whether an element gets the logical offset applied to
        /// its snapshot shape and wrapper.
        /// </summary>
        private HashSet<IRoom>                  movedRooms;
        private HashSet<ILightFixture>          movedLightFixtures;
        private HashSet<IHelperLine>            movedHelperLines;
        private HashSet<IVirtualDevice>       movedDevices;

        /// <summary>
        /// Snapshot per live element: the offset wrapper, the possibly cloned shape and the
        /// computed placement; all checks read these rather than the elements themselves.
        /// </summary>
        private Dictionary<IRoom, RoomCheckData> roomCheckData;
        private Dictionary<ILightFixture, LightFixtureCheckData> lightFixtureCheckData;
        private Dictionary<IHelperLine, HelperLineCheckData> helperLineCheckData;
        private Dictionary<IVirtualDevice, DeviceCheckData>  deviceCheckData;

        /// <summary>
        /// Pairs an element's bounded wrapper with its check shape and computed placement; it
        /// exposes the wrapper's bounds so the data object itself can be stored in a quad tree.
        /// </summary>
        private class PlanElementCheckData<WrapperT> : IBounded
            where WrapperT          : IBounded
        {
            public WrapperT BoundedWrapper      { get; set; }
            public IShape   Shape               { get; set; }
            public Placement Placement { get; set; }

            /// <summary>
            /// Bounds come from the wrapper, which was given the logical offset for moved elements,
            /// so they track the moved position used in the tree and the range checks.
            /// </summary>
            public RectangleD Bounds => BoundedWrapper.Bounds;
        }
        private class RoomCheckData         : PlanElementCheckData<BoundedRoomWrapper>          {}
        private class LightFixtureCheckData : PlanElementCheckData<BoundedLightFixtureWrapper>  {}
        private class HelperLineCheckData   : PlanElementCheckData<BoundedHelperLineWrapper>    {}
        private class DeviceCheckData       : PlanElementCheckData<BoundedDeviceWrapper>        {}

        /// <summary>
        /// Spatial indexes used to narrow candidate pairs; helper lines have no tree because they
        /// are only checked against their own room.
        /// </summary>
        private QuadTree<RoomCheckData>             roomsTree;
        private QuadTree<LightFixtureCheckData>     lightFixturesTree;
        private QuadTree<DeviceCheckData>           devicesTree;
        #endregion

        #region invalid state

        /// <summary>
        /// These sets are only ever added to, never cleared, so an element stays invalid once any
        /// check has flagged it on this instance.
        /// </summary>
        private HashSet<IRoom>          invalidRooms          = new HashSet<IRoom>();
        private HashSet<ILightFixture>  invalidLightFixtures  = new HashSet<ILightFixture>();
        private HashSet<IHelperLine>    invalidHelperLines    = new HashSet<IHelperLine>();
        private HashSet<IVirtualDevice> invalidDevices        = new HashSet<IVirtualDevice>();

		/// <summary>
		/// Remains false until Check has run and found no invalid element, which keeps
		/// HighlightPlacementChanges from showing any change on a failing layout.
		/// </summary>
		private bool checkResult = false;
		#endregion

		/// <summary>
		/// Prepare must run before UpdatePlacements, because placement computation queries the room
		/// and light fixture trees that Prepare builds.
		/// </summary>
		public GeometryChecker2(IPlanningViewControl IPlanningViewControl
            , IEnumerable<IPlanElement> additionalPlanElements = null
            , IPlanElement newPlanElement = null
            , int closingLineIndex = -1
            , Vec2? outLastPoint = null)
		{
            _IPlanningView = IPlanningViewControl;

            this.additionalPlanElements = additionalPlanElements;
            this.newPlanElement         = newPlanElement;
            this.closingLineIndex       = closingLineIndex;
            this.outLastPoint           = outLastPoint;

            Prepare();
            UpdatePlacements();
        }

        /// <summary>
        /// Rooms are checked first so that their pair skipping depends only on room results; the
        /// fixture, helper line and device checks then add further rooms and fixtures to the
        /// invalid sets.
        /// </summary>
        public bool Check()
        {
            CheckRooms();
            CheckLightFixtures();
            CheckHelperLines();
            CheckDevices();

            // True only when all four invalid sets are empty after every check has run.
            checkResult = this.invalidRooms.Count == 0
						  && this.invalidLightFixtures.Count == 0
						  && this.invalidHelperLines.Count == 0
						  && this.invalidDevices.Count == 0;
            return checkResult;
        }

        /// <summary>
        /// Sends an explicit true or false for every element, so flags left over from an earlier
        /// validation are cleared; the update lock groups all these calls into one view update.
        /// </summary>
        public void HighlightGeometryErrors()
        {
            _IPlanningView.BeginUpdateLock();
            
            foreach (IRoom p in this.rooms)
            {
                var isInvalid = this.invalidRooms.Contains(p);
                _IPlanningView.SetEditElementsInvalid(isInvalid, p);
            }
            
            foreach (ILightFixture p in this.lightFixtures)
            {
                var isInvalid = this.invalidLightFixtures.Contains(p);
                _IPlanningView.SetEditElementsInvalid(isInvalid, p);
            }
            
            foreach (IHelperLine p in this.helperLines)
            {
                var isInvalid = this.invalidHelperLines.Contains(p);
                _IPlanningView.SetEditElementsInvalid(isInvalid, p);         
            }
            
            foreach (IVirtualDevice p in this.devices)
            {
                var isInvalid = this.invalidDevices.Contains(p);
                _IPlanningView.SetEditElementsInvalid(isInvalid, p);
            }

            _IPlanningView.EndUpdateLock();
        }

        /// <summary>
        /// Compares each device's stored placement with its computed one, and marks it as gaining
        /// or losing a room or fixture for the view.
        /// </summary>
        public void HighlightPlacementChanges()
        {
            _IPlanningView.BeginUpdateLock();

            //
            // Highlight devices with new placements
            //
            foreach(var kv in this.deviceCheckData)
            {
                var data	= kv.Value;
				var curPlacement  = kv.Value.Placement;
                var device  = data.BoundedWrapper.Device2;

                // DALI and EVG devices track both fixture and room changes, while every other
                // device type only tracks the room.
                var isEVG   = device.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.EVG;
                var isDALI  = device.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.DALI;

                bool highlightAdded   = false;
                bool highlightRemoved = false;
                // A device with no stored placement gets neither flag.
                if (null != device.Placement)
                {
                    if (isEVG || isDALI)
                    {
                        // Example: a DALI device stored with no fixture whose computed placement
                        // names fixture F gets added true and removed false, provided its room
                        // presence is unchanged.
                        highlightAdded   = (device.Placement.LightFixture == null && curPlacement.LightFixture != null)
                                        || (device.Placement.Room == null && curPlacement.Room != null);

                        highlightRemoved = (device.Placement.LightFixture != null && curPlacement.LightFixture == null)
                                        || (device.Placement.Room != null && curPlacement.Room == null);
                    }
                    else
                    {
                        highlightAdded   = (device.Placement.Room == null && curPlacement.Room != null);
                        highlightRemoved = (device.Placement.Room != null && curPlacement.Room == null);
                    }
                }

                // Both flags are forced false unless the last Check passed, so on an invalid
                // layout this call only clears highlights.
                highlightAdded   = highlightAdded && this.checkResult;
                highlightRemoved = highlightRemoved && this.checkResult;

                _IPlanningView.SetEditElementsHighlighted(highlightAdded, highlightRemoved, device);
            }

            _IPlanningView.EndUpdateLock();
        }

        /// <summary>
        /// Queues one command per fixture, helper line and device whose computed placement differs
        /// under != from its stored one; rooms get no command because their snapshot placement is
        /// only a clone.
        /// </summary>
        public void PerformPlacementUpdates()
        {
            //
            // Set light fixture placement
            //
            foreach(var kv in this.lightFixtureCheckData)
            {
                var placement   = kv.Value.Placement;
                var lightFixture = kv.Value.BoundedWrapper.LightFixture;

                                // test if placement has changed
                if(!Equals(placement, lightFixture.Placement))
                {
                    // Each change goes through the command manager, so it becomes an undoable
                    // command instead of being assigned directly.
                    var cmd = new SetPlanElementPlacementCommand();
                    cmd.PlanElement  = lightFixture;
                    cmd.NewPlacement = placement;
                    CommandInfrastructure.CommandManager.Instance.Add(cmd);
                }
            }
            //
            // Set helper line placement
            //
            foreach (var kv in this.helperLineCheckData)
            {
                var placement  = kv.Value.Placement;
                var helperLine = kv.Value.BoundedWrapper.HelperLine;

                // test if placement has changed
                if (!Equals(placement, helperLine.Placement))
                {
                    var cmd = new SetPlanElementPlacementCommand();
                    cmd.PlanElement  = helperLine;
                    cmd.NewPlacement = placement;
                    CommandInfrastructure.CommandManager.Instance.Add(cmd);
                }
            }
            //
            // Set device placement
            //
            foreach (var kv in this.deviceCheckData)
            {
                var placement = kv.Value.Placement;
                var device    = kv.Value.BoundedWrapper.Device2;

                // test if placement has changed
                if (!Equals(placement, device.Placement))
                {
                    var cmd = new SetPlanElementPlacementCommand();
                    cmd.PlanElement  = device;
                    cmd.NewPlacement = placement;
                    CommandInfrastructure.CommandManager.Instance.Add(cmd);
                }

                // Device highlights are cleared for every device, changed or not, once its update
                // has been queued.
                _IPlanningView.SetEditElementsHighlighted(false, false, device);
            }
        }

        /// <summary>
        /// Counts devices whose computed placement names this fixture, leaving out EVG devices.
        /// Example: two DALI devices and one EVG device in the fixture give 2.
        /// </summary>
        public int GetNumLightPointsThatWouldFallIntoLightFixture(ILightFixture lightFixture)
        {
            return deviceCheckData.Cast<KeyValuePair<IVirtualDevice, DeviceCheckData>>()
                         .Where(kv => kv.Value.Placement.LightFixture == lightFixture
                                    && kv.Key.VirtualDeviceTemplate.LightFixtureType != LightFixtureType.EVG)
                         .Select(kv => kv.Key).Count();
        }

        #region Placements

        /// <summary>
        /// Builds the whole snapshot: reads the offset, gathers the floor's visible plan elements
        /// plus the extra elements, then prepares each element kind separately from that combined
        /// sequence.
        /// </summary>
        private void Prepare()
		{
            //
            // Compute logical offset
            //
            this.logicalOffset = _IPlanningView.GetMoversPlanElementsOffset();

            //
            // Get all plan elements from view
            //
            var planElementsInFloor = _IPlanningView.GetCurrentBuilding().GetPlanElementsForFloor(_IPlanningView.GetCurrentFloor(), PlanElementVisibility.AllVisibleObjects);

            //
            // Add additional plan elements that are not in the floor yet
            //
            var newPlanElements = this.additionalPlanElements != null
						? planElementsInFloor.Concat(this.additionalPlanElements)
						: planElementsInFloor;

            //
            // Prepare all subtypes
            //
            PrepareRooms(newPlanElements);
            PrepareLightFixtures(newPlanElements);
            PrepareHelperLines(newPlanElements);
            PrepareDevices(newPlanElements);
        }
        /// <summary>
        /// Filters rooms from the combined elements, snapshots each with an offset wrapper, a shape
        /// and a cloned placement, and indexes the snapshots in a quad tree sized to their joint
        /// bounds.
        /// </summary>
        private void PrepareRooms(IEnumerable<IPlanElement> planElementsInFloor)
        {
            //
            // Pick rooms from all plan elements
            //
            this.rooms = (from planElement in planElementsInFloor.Cast<IPlanElement>()
                          select new 
                          { 
                              // Only the room is used; the anonymous pair merely carries the type
                              // test.
                              planElement,
                              room = planElement as IRoom
                          }
                         ).Where(a => a.room != null)
                          .Select(a => a.room);
            //
            // Store all moved rooms in a hash set
            //
            this.movedRooms = new HashSet<IRoom>();
            // Moved rooms come from the view's movers list, which is not limited to the elements
            // gathered above.
            this.movedRooms.AddRange((  from planElement in _IPlanningView.GetMoversPlanElements().Cast<IPlanElement>()
                                        select new
                                        {
                                            planElement,
                                            room = planElement as IRoom
                                        }
                                     ).Where(a => a.room != null)
                                      .Select(a => a.room));
            //
            // Create room check data
            //
            this.roomCheckData = new Dictionary<IRoom, RoomCheckData>();
            foreach (var room in this.rooms)
            {
                var checkData               = new RoomCheckData();
                // Moved rooms pass the logical offset to the wrapper so their bounds reflect the
                // dragged position; other rooms pass zero.
                checkData.BoundedWrapper    = new BoundedRoomWrapper(movedRooms.Contains(room) ? this.logicalOffset : Vec2.Zero, room);
                checkData.Shape             = CloneShapeAndApplyLogicalOffset(room);
                // The placement is cloned so that later changes to the snapshot placement cannot
                // alter the room's own placement.
                checkData.Placement         = (Placement)room.Placement.Clone();

                this.roomCheckData[room]    = checkData;
            }
            //
            // Build rooms check tree that contains all room check data
            //
            var roomsUnion = this.roomCheckData
                .Cast<KeyValuePair<IRoom, RoomCheckData>>()
                .Select(kv => kv.Value.BoundedWrapper.Bounds)
                .Aggregate(RectangleD.Empty, (r1, r2) => RectangleD.Union(r1, r2));
            // The tree is sized to the union of all room bounds, starting from RectangleD.Empty,
            // so when there are no rooms it is built on the empty rectangle.
            this.roomsTree = new QuadTree<RoomCheckData>(roomsUnion);
            foreach (var kv in this.roomCheckData)
            {
                this.roomsTree.Add(kv.Value);
            }
        }
        /// <summary>
        /// Same steps as PrepareRooms, applied to light fixtures, which are later queried by rooms
        /// and devices.
        /// </summary>
        private void PrepareLightFixtures(IEnumerable<IPlanElement> planElementsInFloor)
        {
            //
            // Pick light fixtures from all plan elements
            //
            this.lightFixtures = (  from planElement in planElementsInFloor.Cast<IPlanElement>()
                                    select new
                                    {
                                        planElement,
                                        lightFixture = planElement as ILightFixture
                                    }
                                  ).Where(a => a.lightFixture != null)
                                   .Select(a => a.lightFixture);
            //
            // Store all moved light fixtures in a hash set
            //
            this.movedLightFixtures = new HashSet<ILightFixture>();
            this.movedLightFixtures.AddRange((  from planElement in _IPlanningView.GetMoversPlanElements().Cast<IPlanElement>()
                                                select new
                                                {
                                                    planElement,
                                                    lightFixture = planElement as ILightFixture
                                                }
                                              ).Where(a => a.lightFixture != null)
                                               .Select(a => a.lightFixture));
            //
            // Create light fixture check data
            //
            this.lightFixtureCheckData = new Dictionary<ILightFixture, LightFixtureCheckData>();
            foreach (var lightFixture in this.lightFixtures)
            {
                var checkData                       = new LightFixtureCheckData();
                // Moved fixtures get the offset wrapper so the tree and the range check see their
                // moved bounds.
                checkData.BoundedWrapper            = new BoundedLightFixtureWrapper(movedLightFixtures.Contains(lightFixture) ? this.logicalOffset : Vec2.Zero, lightFixture);
                checkData.Shape                     = CloneShapeAndApplyLogicalOffset(lightFixture);
                checkData.Placement                 = (Placement)lightFixture.Placement.Clone();
                              
                this.lightFixtureCheckData[lightFixture] = checkData;
            }
            //
            // Build light fixture check tree that contains all light fixture check data
            //
            var lightFixturesUnion = this.lightFixtureCheckData
                .Cast<KeyValuePair<ILightFixture, LightFixtureCheckData>>()
                .Select(kv => kv.Value.Bounds)
                .Aggregate(RectangleD.Empty, (r1, r2) => RectangleD.Union(r1, r2));
            // The fixture tree covers the union of all fixture bounds and is used both for fixture
            // pairs and for device containment.
            this.lightFixturesTree = new QuadTree<LightFixtureCheckData>(lightFixturesUnion);
            foreach (var kv in this.lightFixtureCheckData)
            {
                this.lightFixturesTree.Add(kv.Value);
            }
        }

        /// <summary>
        /// Snapshots helper lines without building a tree, since each line is only tested against
        /// the room of its placement.
        /// </summary>
        private void PrepareHelperLines(IEnumerable<IPlanElement> planElementsInFloor)
        {
            //
            // Pick helper lines from all plan elements
            //
            this.helperLines = (from planElement in planElementsInFloor.Cast<IPlanElement>()
                                select new
                                {
                                    planElement,
                                    helperLine = planElement as IHelperLine
                                }
                                  ).Where(a => a.helperLine != null)
                                   .Select(a => a.helperLine);
            //
            // Store all moved helper lines in a hash set
            //
            this.movedHelperLines = new HashSet<IHelperLine>();
            this.movedHelperLines.AddRange((from planElement in _IPlanningView.GetMoversPlanElements().Cast<IPlanElement>()
                                            select new
                                            {
                                                planElement,
                                                helperLine = planElement as IHelperLine
                                            }
                                              ).Where(a => a.helperLine != null)
                                               .Select(a => a.helperLine));
            //
            // Create helper line check data
            //
            this.helperLineCheckData = new Dictionary<IHelperLine, HelperLineCheckData>();
            foreach (var helperLine in this.helperLines)
            {
                var checkData               = new HelperLineCheckData();
                checkData.BoundedWrapper    = new BoundedHelperLineWrapper(movedHelperLines.Contains(helperLine) ? this.logicalOffset : Vec2.Zero, helperLine);
                checkData.Shape             = CloneShapeAndApplyLogicalOffset(helperLine);
                checkData.Placement         = (Placement)helperLine.Placement.Clone();

                this.helperLineCheckData[helperLine] = checkData;
            }
        }

        /// <summary>
        /// Unlike the other kinds, only devices visible in the plan are picked, so hidden devices
        /// are neither checked nor highlighted.
        /// </summary>
        private void PrepareDevices(IEnumerable<IPlanElement> planElementsInFloor)
        {
            //
            // Pick devices from all plan elements
            //
            this.devices = ( from planElement in planElementsInFloor.Cast<IPlanElement>()
                             select new
                             {
                                 planElement,
                                 device = planElement as IVirtualDevice
                             }
                           ).Where(a => a.device != null && a.planElement.VisibleInPlan)
                            .Select(a => a.device);
            //
            // Store all moved devices in a hash set
            //
            this.movedDevices = new HashSet<IVirtualDevice>();
            this.movedDevices.AddRange((from planElement in _IPlanningView.GetMoversPlanElements().Cast<IPlanElement>()
                                        select new
                                        {
                                            planElement,
                                            device = planElement as IVirtualDevice
                                        }
                                     ).Where(a => a.device != null)
                                      .Select(a => a.device));
            //
            // Create device check data
            //
            this.deviceCheckData = new Dictionary<IVirtualDevice, DeviceCheckData>();
            // The device size rectangle is read from the view once and given to every wrapper, so
            // all devices share one bounds size.
            var logicalDevicePlanningViewBounds = _IPlanningView.CalcLogicalDeviceBounds();
            foreach (var device in this.devices)
            {
                var checkData               = new DeviceCheckData();
                checkData.BoundedWrapper    = new BoundedDeviceWrapper(movedDevices.Contains(device) ? this.logicalOffset : Vec2.Zero, 
												                       device,
												                       logicalDevicePlanningViewBounds);
                checkData.Shape             = CloneShapeAndApplyLogicalOffset(device);
                checkData.Placement         = (Placement)device.Placement.Clone();

                this.deviceCheckData[device] = checkData;
            }
            //
            // Build devices check tree that contains all device check data
            //
            var devicesUnion = this.deviceCheckData
                .Cast<KeyValuePair<IVirtualDevice, DeviceCheckData>>()
                .Select(kv => kv.Value.Bounds)
                .Aggregate(RectangleD.Empty, (r1, r2) => RectangleD.Union(r1, r2));
            this.devicesTree = new QuadTree<DeviceCheckData>(devicesUnion);
            foreach (var kv in this.deviceCheckData)
            {
                this.devicesTree.Add(kv.Value);
            }
        }
        
        /// <summary>
        /// Computes fresh placements from the snapshot trees; the three passes read only the room
        /// and fixture trees, so their order does not change the results.
        /// </summary>
        private void UpdatePlacements()
        {
            UpdateLightFixturePlacements();
            UpdateHelperLinePlacements();
            UpdateDevicePlacements();
        }

        /// <summary>
        /// For each fixture, the first queried room whose shape fully contains the fixture's shape
        /// becomes its room; the fixture slot of the placement stays null.
        /// </summary>
        private void UpdateLightFixturePlacements()
        {
            var building = _IPlanningView.GetCurrentBuilding();
            var floor    = _IPlanningView.GetCurrentFloor();

            //
            // Update light fixture placements
            //
            foreach(var kv in this.lightFixtureCheckData)
            {
                var lightFixture = kv.Key;
                var checkData    = kv.Value;

                IRoom roomCandidate         = null;
                ILightFixture lightFixtureCandidate  = null;

                // Candidate rooms come from the room tree query on the fixture's bounds, and the
                // first containing room wins, so if rooms overlap the result depends on the query
                // order.
                foreach (var otherCheckData in this.roomsTree.Query(checkData.Bounds))
                {
                    if (ShapeUtils.Contains(otherCheckData.Shape, checkData.Shape) == true)
                    {
                        roomCandidate = otherCheckData.BoundedWrapper.Room;
                        break;
                    }
                }

                checkData.Placement = new Placement(building, floor, roomCandidate, lightFixtureCandidate);
            }
        }
        /// <summary>
        /// Helper lines take the first candidate room whose shape fully contains the whole line.
        /// </summary>
        private void UpdateHelperLinePlacements()
        {
            var building = _IPlanningView.GetCurrentBuilding();
            var floor    = _IPlanningView.GetCurrentFloor();

            //
            // Update helper line placements
            //
            foreach (var kv in this.helperLineCheckData)
            {
                var helperLine       = kv.Key;
                var checkData        = kv.Value;

                IRoom roomCandidate         = null;
                ILightFixture lightFixtureCandidate  = null;

                //
                // Look from which room the helper line is inside
                //
                foreach (var otherCheckData in this.roomsTree.Query(checkData.Bounds))
                {
                    if (ShapeUtils.Contains(otherCheckData.Shape, checkData.Shape) == true)
                    {
                        roomCandidate = otherCheckData.BoundedWrapper.Room;
                        break;
                    }
                }
                // helper lines can only be placed in rooms, so there is no need to update for light fixtures

                checkData.Placement = new Placement(building, floor, roomCandidate, lightFixtureCandidate);
            }
        }

        /// <summary>
        /// A device is treated as a point: its room and its fixture are the first candidates whose
        /// shapes contain that position, searched independently.
        /// </summary>
        private void UpdateDevicePlacements()
        {
            var building = _IPlanningView.GetCurrentBuilding();
            var floor    = _IPlanningView.GetCurrentFloor();

            //
            // Update device placements
            //
            foreach(var kv in this.deviceCheckData)
            {
                var device      = kv.Key;
                var checkData   = kv.Value;

                // Device shapes are expected to be point shapes; the placement is decided only by
                // this position, not by the device's bounds.
                var position    = (checkData.Shape as IPointShape).Position;
                               
                IRoom roomCandidate         = null;
                ILightFixture lightFixtureCandidate  = null;

                foreach(var otherCheckData in this.roomsTree.Query(checkData.Bounds))
                {
                    if(ShapeUtils.Contains(otherCheckData.Shape, position) == true)
                    {
                        roomCandidate = otherCheckData.BoundedWrapper.Room;
                        break;
                    }
                }

                // The fixture search runs separately from the room search, so a device can end up
                // with a fixture and no room, or the reverse.
                foreach(var otherCheckData in this.lightFixturesTree.Query(checkData.Bounds))
                {
                    if(ShapeUtils.Contains(otherCheckData.Shape, position) == true)
                    {
                        lightFixtureCandidate = otherCheckData.BoundedWrapper.LightFixture;
                        break;
                    }
                }

                checkData.Placement = new Placement(building, floor, roomCandidate, lightFixtureCandidate);
            }
        }
		#endregion

		#region Check

		/// <summary>
		/// Marks a room invalid when its bounds leave the range, when it collides with another
		/// room, or when its polygon crosses itself or repeats a vertex.
		/// </summary>
		private void CheckRooms()
		{
            //
            // Check all rooms
            //
            foreach (var kv in this.roomCheckData)
            {
                var room   = kv.Key;
                var shape1 = kv.Value.Shape;

                // test if inside bounds
                if(coordinatesRange.Contains(kv.Value.Bounds) == false)
                {
                    // Leaving the range does not end the room's checks; the overlap tests below
                    // still run for it.
                    this.invalidRooms.Add(room);
                }

                // Each overlapping pair is met twice, once from each side, and a collision marks
                // both rooms.
                foreach (var otherCheckData in this.roomsTree.Query(shape1.Bounds))
                {
                    var otherRoom = otherCheckData.BoundedWrapper.Room;
                    var shape2    = otherCheckData.Shape;

                    // dont test room with itself
                    if (otherRoom == room)
						continue;
                    
                    // is useless if rooms are already invalid
                    if (invalidRooms.Contains(otherRoom) && invalidRooms.Contains(room))
					    continue;
                    
                    // The predicate lets the collision test leave out the closing edge of a room
                    // that is still being drawn.
                    var parameters = BuildPolyCollisionParameters(room, otherRoom);

                    // test rooms against each other
                    var isInPlace = !ShapeUtils.CollidesWith(shape1, shape2, parameters);

                    // store result
                    if (isInPlace == false)
                    {
                        this.invalidRooms.Add(room);
                        this.invalidRooms.Add(otherRoom);
                    }
                }
                // Check for self intersecting polygons
                if (!invalidRooms.Contains(room) && shape1.ShapeType == ShapeType.Polygon)
                {
                    var poly = (IPolygonalShape)shape1;
                    // Only the room being drawn passes its closing edge index; every other polygon
                    // passes -1.
                    if (poly.IsSelfIntersecting(room == newPlanElement ? closingLineIndex : -1))
                    {
                        this.invalidRooms.Add(room);
                    }// Check duplicated vertices since self-intersection check can't find these sometimes
                    else if (HasDuplicatedVertices(poly))
                    {
                        // Repeated vertices are tested separately and only when no
                        // self-intersection was found.
                        this.invalidRooms.Add(room);
                    }
                }
            }
		}
        /// <summary>
        /// Marks a fixture invalid for leaving the range, for colliding with another fixture, for
        /// crossing a room outline, for self-intersection or repeated vertices, or for having more
        /// light point devices than light points.
        /// </summary>
        private void CheckLightFixtures()
		{
            //
            // Check all light fixtures
            //
            foreach (var kv in this.lightFixtureCheckData)
            {
                var lightFixture    = kv.Key;
                var shape1          = kv.Value.Shape;

                // test if inside bounds
                if (coordinatesRange.Contains(kv.Value.Bounds) == false)
                {
                    this.invalidLightFixtures.Add(lightFixture);
                }

                // Fixture pairs are handled like room pairs: both fixtures are marked, and a pair
                // where both are already invalid is skipped.
                foreach (var otherCheckData in this.lightFixturesTree.Query(shape1.Bounds))
                {
                    var otherLightFixture   = otherCheckData.BoundedWrapper.LightFixture;
                    var shape2              = otherCheckData.Shape;

                    // dont test light fixture with itself
                    if (otherLightFixture == lightFixture)
                        continue;

                    // is useless if light fixtures are already invalid
                    if (invalidLightFixtures.Contains(otherLightFixture) && invalidLightFixtures.Contains(lightFixture))
                        continue;

                    var parameters = BuildPolyCollisionParameters(lightFixture, otherLightFixture);

                    // test light fixtures against each other
                    var isInPlace = !ShapeUtils.CollidesWith(shape1, shape2, parameters);

                    // store result
                    if(isInPlace == false)
                    {
                        this.invalidLightFixtures.Add(lightFixture);
                        this.invalidLightFixtures.Add(otherLightFixture);
                    }
                }

                // Check against rooms
                foreach (var otherCheckData in this.roomsTree.Query(shape1.Bounds))
                {
                    // Rooms other than the fixture's own room are invalid partners when the
                    // fixture collides with them without lying fully inside, and both the fixture
                    // and that room are then marked.
                    var otherRoom   = otherCheckData.BoundedWrapper.Room;
                    var shape2      = otherCheckData.Shape;

                    // is useless if both elements are already invalid
                    if (invalidRooms.Contains(otherRoom) && invalidLightFixtures.Contains(lightFixture))
                        continue;

                    // test if is own overlap
                    if (otherRoom == kv.Value.Placement.Room)
                        continue;

                    var parameters = BuildPolyCollisionParameters(lightFixture, otherRoom);

                    // test light fixture against room
                    if (ShapeUtils.CollidesWith(shape1, shape2, parameters)
                     && !ShapeUtils.Contains(shape2, shape1))
                    {
                        invalidLightFixtures.Add(lightFixture);
                        invalidRooms.Add(otherRoom);
                    }
                }

                // test if in the current parent room
                if(kv.Value.Placement.Room != null)
                {
                    // The fixture's own room is checked on its own, without a collision predicate,
                    // and a fixture crossing that room's outline invalidates both.
                    var room      = kv.Value.Placement.Room;
                    // Assumes the computed room is a key of roomCheckData; that holds whenever it
                    // came from the room tree built over the same snapshot.
                    var roomShape = roomCheckData[room].Shape;

                    if(ShapeUtils.CollidesWith(roomShape, shape1) && !ShapeUtils.Contains(roomShape, shape1))
                    {
                        invalidLightFixtures.Add(lightFixture);
                        invalidRooms.Add(room);
                    }
                }
                // Check for self intersecting polygons
                if (!invalidLightFixtures.Contains(lightFixture) && shape1.ShapeType == ShapeType.Polygon)
                {
                    var poly = (IPolygonalShape)shape1;
                    // Same self-intersection and repeated-vertex rules as for rooms, with the
                    // closing edge passed only for the element being drawn.
                    if (poly.IsSelfIntersecting(lightFixture == newPlanElement ? closingLineIndex : -1))
                    {
                        this.invalidLightFixtures.Add(lightFixture);
                    }// Check duplicated vertices since self-intersection check can't find these sometimes
                    else if (HasDuplicatedVertices(poly))
                    {
                        this.invalidLightFixtures.Add(lightFixture);
                    }
                }

                // test if connected devices have a connected light point
                if (lightFixture != newPlanElement
                    && GetNumLightPointsThatWouldFallIntoLightFixture(lightFixture) > lightFixture.LightPoints.Count)
                {
                    // Example: a fixture with two light points and three DALI devices placed in it
                    // fails; the fixture and every device placed in it, EVG devices included, are
                    // marked invalid.
                    invalidLightFixtures.Add(lightFixture);
                    foreach (var kv2 in this.deviceCheckData)
                    {
                        if(kv2.Value.Placement.LightFixture == lightFixture)
                        {
                            invalidDevices.Add(kv2.Key);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A helper line is invalid when its room's snapshot shape does not fully contain it, and
        /// that room is marked invalid with it.
        /// </summary>
        private void CheckHelperLines()
        {
            //
            // Check all helper line
            //
            foreach (var kv in this.helperLineCheckData)
            {
                var helperLine  = kv.Key;
                var shape       = (kv.Value.Shape as ILineShape);

                // When no room contains the line, the room from the line's stored placement is
                // used instead, so a dragged line is measured against the room it belonged to.
                var room            = kv.Value.Placement.Room ?? kv.Value.BoundedWrapper.HelperLine.Placement.Room;
                if (room == null)
                {
                    this.invalidHelperLines.Add(helperLine);
                    continue;
                }
                var roomShape       = this.roomCheckData[room].Shape;

                // test if helper line is outside of room
                if (!ShapeUtils.Contains(roomShape, shape))
                {
                   this.invalidHelperLines.Add(helperLine);
                   this.invalidRooms.Add(room);
                }
            }
        }
        /// <summary>
        /// Checks device range, device overlaps, crossings of room and fixture outlines, and the
        /// rules that tie a device type to its containing fixture.
        /// </summary>
        private void CheckDevices()
        {
            //
            // Check all devices
            //
            foreach (var kv in this.deviceCheckData)
            {
                var device = kv.Key;
                var shape1 = kv.Value.Shape;
                            
                // test if inside bounds
                if (coordinatesRange.Contains(kv.Value.Bounds) == false)
                {
                    this.invalidDevices.Add(device);
                }
                           
                // Check against devices
                foreach (var otherCheckData in this.devicesTree.Query(kv.Value.Bounds))
                {
                    var otherDevice = otherCheckData.BoundedWrapper.Device2;
                    if (otherDevice == device)
                        continue;

                    // Devices are compared only by their bounds rectangles; any overlap marks both
                    // devices.
                    if (kv.Value.Bounds.IntersectsWith(otherCheckData.Bounds))
                    {
                        this.invalidDevices.Add(device);
                        this.invalidDevices.Add(otherDevice);
                    }
                }

                // Check for intersections with room lines of the device room
                // Check against rooms
                foreach (var otherCheckData in this.roomsTree.Query(kv.Value.Bounds))
                {
                    var otherRoom = otherCheckData.BoundedWrapper.Room;
                    var shape2    = otherCheckData.Shape;
                    
                    // A device whose size rectangle crosses any candidate room's outline
                    // invalidates both the device and that room.
                    if (DeviceIntersectsWithRoomLines(shape1, shape2, otherRoom))
                    {
                        this.invalidRooms.Add(otherRoom);
                        this.invalidDevices.Add(device);
                    }
                }
                // Check against light fixtures
                foreach (var otherCheckData in this.lightFixturesTree.Query(kv.Value.Bounds))
                {
                    var otherLightFixture = otherCheckData.BoundedWrapper.LightFixture;
                    var shape2            = otherCheckData.Shape;

                    // The same outline test against fixtures marks both the fixture and the
                    // device.
                    if (DeviceIntersectsWithLightFixtureLines(shape1, shape2, otherLightFixture))
                    {
                        this.invalidLightFixtures.Add(otherLightFixture);
                        this.invalidDevices.Add(device);
                    }
                }
                
                //
                // Test if device center is inside any light fixture
                //
                var devicePosition = (shape1 as IPointShape).Position;
                // The containing fixture found here is the first candidate containing the device
                // point, the same rule UpdateDevicePlacements uses.
                ILightFixture containingLightFixture = null;

                // find first light fixture that contains device basically to exclude all other device check dataa
                bool foundContainingLightFixture = false;
                foreach(var checkData2 in this.lightFixturesTree.Query(kv.Value.Bounds))
                {
                    var otherLightFixture = checkData2.BoundedWrapper.LightFixture;
                    var otherShape        = this.lightFixtureCheckData[otherLightFixture].Shape;

                    // Containment is tested against the fixture's snapshot shape, so moved
                    // fixtures are tested at their offset position.
                    if (otherShape.Contains(devicePosition))
                    {
                        containingLightFixture = otherLightFixture;
                        foundContainingLightFixture = true;
                        break;
                    }
                }

                // DALI and EVG devices are checked against their containing light fixture
                if (kv.Key.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.DALI
                 || kv.Key.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.EVG)
                {
                    // if it is not inside a light fixture there is nothing more to check
                    if(foundContainingLightFixture == false)
                    {
                        // A DALI or EVG device outside every fixture needs no fixture rules.
                        continue;
                    }
                    else if(kv.Key.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.DALI)
                    {
                        // light points of the containing light fixture
                        var lightPointsOfOtherDevices = containingLightFixture.LightPoints.Cast<ILightPoint>();

                        // A DALI device already counts as served when a light point of its fixture
                        // names it as its associated device.
                        var lightPointForThisDevice = lightPointsOfOtherDevices.Where(lightPoint => (object)lightPoint.AssociatedEvg == kv.Key).FirstOrDefault();

                        // test if this device already has a light point
                        if(null != lightPointForThisDevice)
                        {
                            continue;
                        }

                        // otherwise it is a problem if the light fixture has no unused light point left
                        if (containingLightFixture.LightPoints.GetUnusedLightPoints().Count() == 0)
                        {
                            // Otherwise the DALI device needs a free light point, and it is
                            // invalid when the fixture has none left.
                            invalidDevices.Add(kv.Key);
                        }
                    }
                    else
                    {
                        var placement = lightFixtureCheckData[containingLightFixture].Placement;

                        // get lightfixture devices are connected to
                        var lightFixtureDevices = this.deviceCheckData.Values.Cast<DeviceCheckData>();

                        // Counts EVG devices whose computed placement is this fixture, this device
                        // included; a second EVG device in the same fixture makes the current one
                        // invalid.
                        int numEVGs = lightFixtureDevices
                            .Where(deviceData => deviceData.BoundedWrapper.Device2.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.EVG
                                               && deviceData.Placement.LightFixture == containingLightFixture)
                            .Count();
                        if(numEVGs > 1)
                        {
                            invalidDevices.Add(kv.Key);
                        }
                    }
                   
                }
                else if(foundContainingLightFixture == true)
                {
                    // A device that is neither DALI nor EVG may not sit inside a fixture at all.
                    this.invalidDevices.Add(kv.Key);
                }
            }
        }
		#endregion

		#region Shape helpers

		/// <summary>
		/// Returns a clone when the shape must change and the live shape otherwise. Example: a
		/// moved room with vertices (0,0), (10,0), (10,10) and offset (5,2) gets (5,2), (15,2),
		/// (15,12).
		/// </summary>
		private IShape CloneShapeAndApplyLogicalOffset(IShape shape, bool isMoved, bool isPolygonal)
		{
            // Unchanged shapes are shared with the live element, so the snapshot must never modify
            // shapes it did not clone.
            if (isMoved || isPolygonal)
            {
                // clone shape
                var shapeClone = (IShape)shape.Clone();

                // get vertices
                var planElementVertices   = shapeClone.GetVertices();
                // Positions are copied out, offset, then written back into the clone's vertices,
                // leaving the original shape untouched.
                var clonedShapeDataPoints = new Vec2[planElementVertices.Length];
                for (int i = 0; i < planElementVertices.Length; ++i)
                {
                    clonedShapeDataPoints[i] = planElementVertices[i].Position;
                }
                // apply offset
                if (isMoved)
                {
                    for (int i = 0; i < planElementVertices.Length; ++i)
                    {
                        clonedShapeDataPoints[i] += this.logicalOffset;
                    }
                }

                // apply points back to shape
                for (int i = 0; i < planElementVertices.Length; ++i)
                {
                    planElementVertices[i].Position = clonedShapeDataPoints[i];
                }

                // Set last point position for polylines and polygons
                if (isPolygonal)
                {
                    // The last vertex is overwritten after the offset, so it takes the given point
                    // exactly; callers only ask for this when the last point has a value.
                    planElementVertices[planElementVertices.Length - 1].Position = (Vec2)this.outLastPoint;
                }

                return shapeClone;
            }
            else
            {
                // Returns the same live shape instance.
                return shape;
            }
        }

        /// <summary>
        /// A room's shape counts as polygonal for the last point rule only if it is a polygon, is
        /// the element being drawn, and a last point was given.
        /// </summary>
        private IShape CloneShapeAndApplyLogicalOffset(IRoom room)
        {
            // setup
            var isMoved     = this.movedRooms.Contains(room);
            var isPolygonal = (room.Shape.ShapeType == ShapeType.Polygon
                                  && room == this.newPlanElement 
                                  && this.outLastPoint.HasValue);

            return CloneShapeAndApplyLogicalOffset(room.Shape, isMoved, isPolygonal);
        }

        private IShape CloneShapeAndApplyLogicalOffset(ILightFixture lightFixture)
        {
            // setup
            var isMoved     = this.movedLightFixtures.Contains(lightFixture);
            var isPolygonal = (lightFixture.Shape.ShapeType == ShapeType.Polygon
                                  && lightFixture == this.newPlanElement 
                                  && this.outLastPoint.HasValue);

            return CloneShapeAndApplyLogicalOffset(lightFixture.Shape, isMoved, isPolygonal);
        }

        /// <summary>
        /// Helper lines and devices never take the last point; they are only offset when moved.
        /// </summary>
        private IShape CloneShapeAndApplyLogicalOffset(IHelperLine helperLine)
        {
            // setup
            var isMoved     = this.movedHelperLines.Contains(helperLine);

            return CloneShapeAndApplyLogicalOffset(helperLine.Shape, isMoved, false);
        }

        private IShape CloneShapeAndApplyLogicalOffset(IVirtualDevice virtualDevice)
        {
            // setup
            var isMoved     = this.movedDevices.Contains(virtualDevice);

            return CloneShapeAndApplyLogicalOffset(virtualDevice.Shape, isMoved, false);
        }

        /// <summary>
        /// The predicate receives one edge index from each polygon and answers false when either
        /// edge is the closing edge of the element being drawn. Example: closing index 4 and this
        /// room being drawn gives false for the pair (4, 2) and true for (3, 2).
        /// </summary>
        private CollisionParameters BuildPolyCollisionParameters(IRoom room, IRoom otherRoom)
        {
            if(closingLineIndex == -1)
            {
                // With no closing edge, no predicate is passed at all.
                return new CollisionParameters(true, null);
            }

            return new CollisionParameters(true, (polyALineIndex, polyBLineIndex) => 
            {
                if(closingLineIndex == -1)
                {
                    return true;
                }

                if (room == this.newPlanElement && closingLineIndex != -1 && polyALineIndex == closingLineIndex)
                {
                    return false;
                }
                if (otherRoom == this.newPlanElement && closingLineIndex != -1 && polyBLineIndex == closingLineIndex)
                {
                    return false;
                }

                return true;
            });
        }
        private CollisionParameters BuildPolyCollisionParameters(ILightFixture lightFixture, ILightFixture otherLightFixture)
        {
            if (closingLineIndex == -1)
            {
                return new CollisionParameters(true, null);
            }

            return new CollisionParameters(true, (polyALineIndex, polyBLineIndex) =>
            {
                if (closingLineIndex == -1)
                {
                    return true;
                }

                if (lightFixture == this.newPlanElement && closingLineIndex != -1 && polyALineIndex == closingLineIndex)
                {
                    return false;
                }
                if (otherLightFixture == this.newPlanElement && closingLineIndex != -1 && polyBLineIndex == closingLineIndex)
                {
                    return false;
                }

                return true;
            });
        }
        /// <summary>
        /// Same predicate rule for a fixture tested against a room: the fixture's edges come as the
        /// first index and the room's as the second.
        /// </summary>
        private CollisionParameters BuildPolyCollisionParameters(ILightFixture lightFixture, IRoom otherRoom)
        {
            if (closingLineIndex == -1)
            {
                return new CollisionParameters(true, null);
            }

            return new CollisionParameters(true, (polyALineIndex, polyBLineIndex) =>
            {
                if (closingLineIndex == -1)
                {
                    return true;
                }

                if (lightFixture == this.newPlanElement && closingLineIndex != -1 && polyALineIndex == closingLineIndex)
                {
                    return false;
                }
                if (otherRoom == this.newPlanElement && closingLineIndex != -1 && polyBLineIndex == closingLineIndex)
                {
                    return false;
                }

                return true;
            });
        }
        /// <summary>
        /// Single-polygon form: only the fixture's own closing edge is answered false.
        /// </summary>
        private CollisionParameters BuildPolyCollisionParameters(ILightFixture lightFixture)
        {
            if (closingLineIndex == -1)
            {
                return new CollisionParameters(true, null);
            }

            return new CollisionParameters(true, (polyALineIndex, polyBLineIndex) =>
            {
                if (closingLineIndex == -1)
                {
                    return true;
                }

                if (lightFixture == this.newPlanElement && closingLineIndex != -1 && polyALineIndex == closingLineIndex)
                {
                    return false;
                }

                return true;
            });
        }
        /// <summary>
        /// Single-polygon form used for the device outline test against a room.
        /// </summary>
        private CollisionParameters BuildPolyCollisionParameters(IRoom room)
        {
            if (closingLineIndex == -1)
            {
                return new CollisionParameters(true, null);
            }

            return new CollisionParameters(true, (polyALineIndex, polyBLineIndex) =>
            {
                if (closingLineIndex == -1)
                {
                    return true;
                }

                if (room == this.newPlanElement && closingLineIndex != -1 && polyALineIndex == closingLineIndex)
                {
                    return false;
                }

                return true;
            });
        }
        /// <summary>
        /// Builds the device size rectangle centred on the device point and asks the room shape
        /// whether that rectangle crosses its boundary, leaving out the closing edge of a room
        /// being drawn.
        /// </summary>
        private bool DeviceIntersectsWithRoomLines(IShape deviceShape, IShape roomShape, IRoom room)
        {
            var deviceDataPointShape = deviceShape as IPointShape;
            var position = deviceDataPointShape.Position;

            var bounds = _IPlanningView.CalcLogicalDeviceBounds();
            // Shifts the rectangle by minus half its size plus the position; a 20 by 10 rectangle
            // at the origin with the device at (100,50) then starts at (90,45), centred on the
            // device.
            bounds.Offset(new Vec2(-bounds.Width / 2.0, -bounds.Height / 2.0) + position);

            var collisionParameters = BuildPolyCollisionParameters(room);

            return roomShape.IntersectsBoundary(bounds, collisionParameters);
        }

        /// <summary>
        /// Same centred device rectangle as for rooms, tested against a fixture's outline.
        /// </summary>
        private bool DeviceIntersectsWithLightFixtureLines(IShape deviceShape, IShape lightFixtureShape, ILightFixture lightFixture)
        {
            var deviceDataPointShape = deviceShape as IPointShape;
            var position = deviceDataPointShape.Position;

            var bounds = _IPlanningView.CalcLogicalDeviceBounds();
            bounds.Offset(new Vec2(-bounds.Width / 2.0, -bounds.Height / 2.0) + position);

            var collisionParameters = BuildPolyCollisionParameters(lightFixture);

            // The answer comes from the rectangle, the fixture shape and the collision parameters.
            return lightFixtureShape.IntersectsBoundary(bounds, collisionParameters);
        }
        #endregion

        /// <summary>
        /// Compares every pair of points, quadratic in the count, and reports any repeat except the
        /// first point equal to the last.
        /// </summary>
        private static bool HasDuplicatedVertices(Vec2[] polyPoints)
        {
            for (int i = 0; i < polyPoints.Length; i++)
            {
                for (int j = i + 1; j < polyPoints.Length; j++)
                {
                    // duplicated or backtrcking points means the poly points are invalid
                    if (polyPoints[i] == polyPoints[j])
                    {
                        // A repeat between the first and the last point is allowed. Example: A, B,
                        // C, A passes, while A, B, A, C fails at i 0, j 2.
                        if(i == 0 && j == polyPoints.Length -1)
                        {
                            continue;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same pairwise rule applied to a polygon's points, used by the room and fixture
        /// self-checks.
        /// </summary>
        private static bool HasDuplicatedVertices(IPolygonalShape shape)
        {
            // The points are read once and compared by ==, so only exactly equal coordinates count
            // as repeats.
            var polyPoints = shape.GetPolyPoints();

            for (int i = 0; i < polyPoints.Length; i++)
            {
                for (int j = i + 1; j < polyPoints.Length; j++)
                {
                    // duplicated or backtrcking points means the poly points are invalid
                    if (polyPoints[i] == polyPoints[j])
                    {
                        if (i == 0 && j == polyPoints.Length - 1)
                        {
                            continue;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
