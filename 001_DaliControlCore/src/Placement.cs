/*
 * Where a plan element lies: building, floor, and optionally the room and the light fixture it
 * belongs to. Placements are compared by these four references and copied by Clone.
 */
using System;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;

namespace DaliControl.Core
{
    /// <summary>
    /// Placement compares by reference identity throughout. Two placements are equal only if they
    /// hold the very same building, floor, room and fixture objects.
    /// </summary>
    public class Placement : ICloneable, IEquatable<Placement>
    {
        private IBuilding building;
        private IFloor floor;
        private IRoom room;
        private ILightFixture lightFixture;

        /// <summary>
        /// Room and light fixture default to null, so an element placed only on a floor needs just
        /// the building and floor.
        /// </summary>
        public Placement(IBuilding building, IFloor floor, IRoom room = null, ILightFixture lightFixture = null)
        {
            this.building = building;
            this.floor = floor;
            this.room = room;
            this.lightFixture = lightFixture;
        }

        protected Placement(Placement other)
            : this(other.building, other.floor, other.room, other.lightFixture)
        {
        }

        public IBuilding Building { get { return building; } }
        public IFloor Floor { get { return floor; } }
        public IRoom Room { get { return room; } }
        public ILightFixture LightFixture { get { return lightFixture; } }

        /// <summary>
        /// Clone shares the four referenced objects with the original. A subclass that does not
        /// override Clone gets a plain Placement back.
        /// </summary>
        public virtual object Clone()
        {
            return new Placement(this);
        }

        public virtual bool Equals(Placement other)
        {
            // On interface-typed operands, == compares references and does not call the elements'
            // Equals. A null argument gives false, and two null rooms or fixtures count as equal.
            return !ReferenceEquals(other, null)
                && building == other.building
                && floor == other.floor
                && room == other.room
                && lightFixture == other.lightFixture;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Placement);
        }

        public override int GetHashCode()
        {
            // Only building and floor feed the hash, so placements differing only in room or
            // fixture collide. Equal placements still hash alike.
            return (building == null ? 0 : building.GetHashCode()) ^ (floor == null ? 0 : floor.GetHashCode());
        }

        public override string ToString()
        {
            // Null parts format as empty text, so a floor-only placement prints as
            // "building/floor//".
            return string.Format("{0}/{1}/{2}/{3}", building, floor, room, lightFixture);
        }
    }
}
