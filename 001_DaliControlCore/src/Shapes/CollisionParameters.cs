/*
 * Bundles two collision settings, an interior-only flag and an optional polygon line filter
 * callback, and exposes them only through getters. No shown member changes them after
 * construction.
 */
using GeometryLib;

namespace DaliControl.Core.Shapes {
	public class CollisionParameters {
		private CollisionParameters() {
			this.interiorOnly = false;
			this.polygonLineFilter = null;
		}

		public CollisionParameters(bool interiorOnly) {
			this.interiorOnly = interiorOnly;
			this.polygonLineFilter = null;
		}

		public CollisionParameters(bool interiorOnly, PolygonLineFilterCallback polygonLineFilter) {
			this.interiorOnly = interiorOnly;
			this.polygonLineFilter = polygonLineFilter;
		}

		/// <summary>
		/// A single shared instance with the interior-only flag off and no filter, built once
		/// through the private constructor.
		/// </summary>
		public static CollisionParameters Default {
			get { return defaultParameters; }
		}

		public bool InteriorOnly {
			get { return this.interiorOnly; }
		}

		public PolygonLineFilterCallback PolygonLineFilter {
			get { return this.polygonLineFilter; }
		}

		private bool interiorOnly;
		private PolygonLineFilterCallback polygonLineFilter;
		private static CollisionParameters defaultParameters = new CollisionParameters();
	}

}
