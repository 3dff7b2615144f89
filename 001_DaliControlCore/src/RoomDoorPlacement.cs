/*
 * Holds one door placement. The building, floor and room go to the shared Placement base, and this
 * class adds a line index, a start and end value on that line, and an orientation. The copy
 * constructor and Clone duplicate all four door fields. The equality forms below weigh the base
 * and door fields differently.
 */
using System;

using DaliControl.Core.LightFixtures;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;
using DaliControl.Core.Rooms;

namespace DaliControl.Core {

	public class RoomDoorPlacement : Placement, IEquatable<RoomDoorPlacement> {
		/// <summary>
		/// The fourth base argument is always null here, and start and end are stored as given,
		/// with no check of their order or range.
		/// </summary>
		public RoomDoorPlacement(IBuilding building, IFloor floor, IRoom room, int lineIndex, double start, double end, RoomDoorOrientation orientation)
			: base(building, floor, room, null) {
			this.lineIndex = lineIndex;
			this.start = start;
			this.end = end;
			this.orientation = orientation;
		}

		public RoomDoorPlacement(RoomDoorPlacement other)
			: base(other) {
			this.lineIndex = other.lineIndex;
			this.start = other.start;
			this.end = other.end;
			this.orientation = other.orientation;
		}

		public override object Clone() {
			return new RoomDoorPlacement(this);
		}

		public override bool Equals(Placement other) {
			if (!(other is RoomDoorPlacement))
				return false;
			return this.Equals(other as RoomDoorPlacement);
		}

		public override bool Equals(object obj) {
			if (!(obj is RoomDoorPlacement))
				return false;
			return this.Equals(obj as RoomDoorPlacement);
		}

		/// <summary>
		/// Uses only the base hash, so doors that differ only in their own four fields get the same
		/// hash code.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return base.ToString() + " @ " + this.LineIndex + " (" + this.start + " to " + this.end + ", " + this.orientation.ToString() + ")";
		}

		public int LineIndex { get { return this.lineIndex; } }
		public double Start { get { return this.start; } }
		public double End { get { return this.end; } }
		public RoomDoorOrientation Orientation { get { return this.orientation; } }

		private int lineIndex;
		private double start;
		private double end;
		private RoomDoorOrientation orientation;

		/// <summary>
		/// Two nulls are equal and one null is not. Otherwise only the four door fields are
		/// compared, with exact double equality, and the base placement is not consulted.
		/// </summary>
		public static bool operator ==(RoomDoorPlacement a, RoomDoorPlacement b) {
			bool aNull = object.ReferenceEquals(a, null), bNull = object.ReferenceEquals(b, null);
			return aNull == bNull && (aNull || (a.lineIndex == b.lineIndex && a.start == b.start && a.end == b.end && a.orientation == b.orientation));
		}

		public static bool operator !=(RoomDoorPlacement a, RoomDoorPlacement b) {
			bool aNull = object.ReferenceEquals(a, null), bNull = object.ReferenceEquals(b, null);
			if (aNull && bNull)
				return false;
			return (aNull && !bNull) || (!aNull && bNull) || a.lineIndex != b.lineIndex || a.start != b.start || a.end != b.end || a.orientation != b.orientation;
		}

		#region IEquatable<RoomDoorPlacement> Members

		/// <summary>
		/// Stricter than the == operator: the base placement must match as well as line index,
		/// start, end and orientation.
		/// </summary>
		public bool Equals(RoomDoorPlacement other) {
			return base.Equals(other)
				&& (this.lineIndex == other.lineIndex)
				&& (this.start == other.start)
				&& (this.end == other.end)
				&& (this.orientation == other.orientation);
		}

		#endregion

	}

}
