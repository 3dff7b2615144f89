/*
 * Represents a light fixture on the plan. Each fixture owns a collection of light points that can
 * be tied to virtual devices. A new fixture starts with exactly one light point and a rectangle
 * shape. A copy gets the same number of light points, but they are fresh points with no associated
 * device, because the collection's copy constructor creates new points. The element type is stored
 * and settable, unlike the fixed-type plan elements, and a change to the RGB flag marks the
 * fixture dirty.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Shapes;
using DaliControl.Core.Selections;
using DaliControl.Core.Groups;

namespace DaliControl.Core.LightFixtures {
    /// <summary>
    /// A light fixture contains at least one light point, each light point can be associated with
    /// an EVG, which controls the light fixture when running. See <see cref="ILightPoint"/>
    /// </summary>
    [Serializable]
    public class LightFixture : PlanElement, ILightFixture {
        #region - Fields -------------------------------------------------------------------
        private PlanElementType planElementType;
        /// <summary>
        /// The collection object is fixed for the fixture's lifetime, so subscribers to its events
        /// stay attached. Its contents change through Resize.
        /// </summary>
        private readonly LightPoints lightPoints;
        private bool isRGB = false;
        #endregion

        #region - Constructors -------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public LightFixture()
            : base() {
            // LineWidth is set through the base setter. The base default is already 1, so this
            // does not mark the element dirty.
            LineWidth = 1;
            lightPoints = new LightPoints(this);
            // A new collection starts empty, and resizing from 0 to 1 creates one subscribed light
            // point.
            lightPoints.Resize(1); 
            Shape = ShapeFactory.CreateNewShape(ShapeType.Rectangle);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other"></param>
        public LightFixture(LightFixture other)
            : base(other) {
            planElementType = other.planElementType;
            isRGB = other.isRGB;
            // Only the count is taken from the original, so device associations are not carried
            // into the copy.
            lightPoints = new LightPoints(this, other.lightPoints);
        }
        #endregion

        #region - IPlanElement Members -----------------------------------------------------
        public override IEnumerable<IPlanElement> GetDependentPlanElements() {
            return new List<IPlanElement>();
        }

        public override object Clone() {
            return new LightFixture(this);
        }

        public override List<IPlanElement> ConnectedPlanElements {
            get {return new List<IPlanElement>();}
        }

        public override PlanElementType PlanElementType {
            get {
                return planElementType;
            }
            set {
                // Any type can be stored, because the fixture does not fix its own element type.
                planElementType = value;
            }
        }

        public override string SymbolId
        {
            // Every fixture reports the same symbol id, whatever its element type.
            get { return "LIGHT_FIXTURE"; }
        }


        #endregion

        #region - ILightFixture Members ----------------------------------------------------
        /// <summary>
        /// Color to identify the light fixture in the impulse recording window
        /// </summary>
        public Color VisualizationColor {
            get;
            set;
        }


        /// <summary>
        /// Collection of the light points
        /// </summary>
        public ILightPoints LightPoints {
            get { return lightPoints; }
        }

        /// <summary>
        /// RGB Light fixture or not
        /// </summary>
        public bool IsRGB {
            get {
                return isRGB;
            }
            set {
                // Only a real change marks the fixture dirty.
                if (isRGB != value) {
                    isRGB = value;
                    IsDirty = true;
                }
            }
        }
        #endregion


        /// <summary>
        /// Cached namespace for IDisplayHelper
        /// </summary>
        public override String NamespaceID
        {
            get
            {
                return "LightFixture";
            }
        }
    }
}
