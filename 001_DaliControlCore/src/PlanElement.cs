/*
 * Serves as the abstract base for everything drawn on the plan. It holds the shape, placement,
 * color, line width and label offset, and sets IsDirty only when one of these actually changes.
 * The element listens to its shape's VertexChanged event, so edits inside the shape also mark it
 * dirty, and the Shape setter moves that subscription when the shape is swapped. Placement is
 * always stored as a clone and written through the virtual ChangePlacement. Two elements are equal
 * when their DisplayId and exact runtime type match. Subclasses supply cloning, the element type
 * and the dependent and connected elements.
 */
#region - Using directives ------------------------------------------------------------------
using System;
using System.Collections.Generic;
using DaliControl.Core.Functions;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Groups;
using DaliControl.Core.Shapes;
using GeometryLib;
using DaliControl.Core.Common;
using DaliControl.Core.Selections;
#endregion


namespace DaliControl.Core
{
    /// <summary>
    /// Base class for plan elements
    /// </summary>
    [Serializable]
    public abstract class PlanElement : Common.Common, IPlanElement
    {
        #region - Fields --------------------------------------------------------------

        /// <summary>
        /// The shape is shared, not copied, by the copy constructor, so an original and its clone
        /// reference the same IShape instance.
        /// </summary>
        private IShape shape;
        /// <summary>
        /// Null means the element has no placement. The Placement setter treats null and non-null
        /// separately.
        /// </summary>
        private Placement placement;
        private readonly bool selected;
        private Color color = new Color(0, 0, 0, 255);
        private float lineWidth = 1;
        private Vec2 labelOffset = new Vec2();

        #endregion

        #region - Constructors --------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        protected PlanElement()
            : base()
        {
            placement = null;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected PlanElement(PlanElement other)
            : base(other)
        {
            // Only the reference is copied. Vertex edits then mark both the original and the copy
            // dirty, because both subscribe below.
            shape = other.shape;
            color = other.color;
            lineWidth = other.lineWidth;
            labelOffset = other.labelOffset;
            if (Object.ReferenceEquals(other.placement, null))
            {
                placement = null;
            }
            else
            {
                // The placement is cloned so that moving the copy cannot move the original.
                placement = other.placement.Clone() as Placement;
            }
            selected = other.selected;



            // Subscription happens here because the base constructor is bypassed for the shape
            // field. The default constructor has no shape yet, and subclasses assign one through
            // the Shape setter, which subscribes.
            if (shape != null) shape.VertexChanged += new EventHandler<VertexChangedEventArgs>(shape_VertexChanged);
        }

        void shape_VertexChanged(object sender, VertexChangedEventArgs e)
        {
            // Any vertex change in the shape marks the whole element as changed.
            IsDirty = true;
        }
        #endregion

        #region - Methods -----------------------------------------------------------

        /// <summary>
        /// Change placement, only for use within PlanElement and derived
        /// classes that are the base class of another type, e.g. group
        /// since there the placment is delegated.
        /// </summary>
        /// <param name="newPlacement"></param>
        protected virtual void ChangePlacement(Placement newPlacement)
        {
            // The placement is assigned without touching IsDirty, because the public setter marks
            // the element dirty after calling this.
            this.placement = newPlacement;
        }

        #endregion

        #region - IPlanElement Members ------------------------------------------------

        /// <summary>
        /// The shape of the plan element
        /// </summary>
        public IShape Shape {
            get {
                return shape;
            }
            set {
                // Reassigning the same shape instance does nothing. This prevents a second
                // VertexChanged subscription. The removal with a new delegate instance works
                // because delegates compare by target and method.
                if (!Object.ReferenceEquals(shape, value)) {
                    if (shape != null) shape.VertexChanged -= new EventHandler<VertexChangedEventArgs>(shape_VertexChanged);
                    shape = value;
                    if (shape != null) shape.VertexChanged += new EventHandler<VertexChangedEventArgs>(shape_VertexChanged);
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Color of the element
        /// </summary>
        public Color Color {
            get {
                return color;
            }
            set {
                // Only a value that compares unequal marks the element dirty, so setting the
                // current color again leaves IsDirty as it was.
                if (this.color != value) {
                    color = value;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Line width of element, in pixels
        /// </summary>
        public float LineWidth {
            get {
                return lineWidth;
            }
            set {
                if (lineWidth != value) {
                    this.lineWidth = value;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Get coordinates rectangle of the element
        /// </summary>
        /// <returns></returns>
        public RectangleD GetBounds()
        {
            // An element without a shape reports RectangleD.Empty, so callers get a result instead
            // of a null shape.
            if (shape != null) {
                return shape.Bounds;
            }
            return RectangleD.Empty;
        }

        /// <summary>
        /// Vector to offset the position of the device label in the plan, in millimeter
        /// </summary>
        public Vec2 LabelOffset {
            get {
                return labelOffset;
            }
            set {
                if (this.labelOffset != value) {
                    this.labelOffset = value;
                    IsDirty = true;
                }
            }
        }

        public Placement Placement {
            get {
                return placement;
            }
            set {
                // A change is detected when exactly one side is null, or when both exist and
                // Equals fails. For example, null to null and a placement to an equal clone change
                // nothing, while null to a placement, or a placement to null, marks the element
                // dirty.
                bool placementExists = !Object.ReferenceEquals(placement, null);
                bool valueExists = !Object.ReferenceEquals(value, null);
                if (placementExists != valueExists
                 || placementExists && !placement.Equals(value)) {
                    if (valueExists) {
                        // A clone is stored so that later changes to the caller's object do not
                        // move this element behind its back.
                        ChangePlacement(value.Clone() as Placement);
                    } else {
                        ChangePlacement(null);
                    }
                    IsDirty = true;
                }
            }
        }

        #endregion

        #region - Public interface ----------------------------------------------------
        /// <summary>
        /// Get the other elements this plan element had changed
        /// </summary>
        /// <returns>Set containing dependend elements.</returns>
        public abstract IEnumerable<IPlanElement> GetDependentPlanElements();

        /// <summary>
        /// All devices and functionblocks this element is connected with
        /// (e.g., for light fixture light points within, rooms the light fixture is placed within)
        /// Can be implemented to be lazy, same for dependend plan element might be adviced in the CompilerSolrodor
        /// </summary>
        public abstract List<IPlanElement> ConnectedPlanElements {
            get;
        }

        /// <summary>
        /// New plan element types have to add an element with their own type to the enum PlanElementType
        /// If the plan element type is not supported by a particulary derived class, this property should
        /// throw not supported.
        /// </summary>
        public abstract PlanElementType PlanElementType {
            get;
            set;
        }

        public abstract object Clone();
        #endregion

        #region IPlanElement Members

        public bool Equals(ISelectable other)
        {
            // Anything that is not a PlanElement, including null, is never equal.
            if (!(other is PlanElement))
                return false;
            return Equals(other as PlanElement);
        }

        #endregion

        #region IPlanElement Members


        public bool Equals(IPlanElement other)
        {
            // A door and a window with the same DisplayId are still unequal, because the runtime
            // types must match exactly. The argument must not be null.
            return this.DisplayId.Equals(other.DisplayId) && this.GetType()==other.GetType();
        }

        #endregion

        #region IPlanElement Members

        /// <summary>
        /// The name or a generic description (e.g. "Room" or "Evg") of an element for in the tree control
        /// </summary>
        public string SortText {
            // The tree sorts plan elements by their Name.
            get { return Name; }
        }

        #endregion

        #region IPlanElement Members

        /// <summary>
        /// Default value.
        /// </summary>
        /// <returns></returns>
        public virtual bool VisibleInPlan {
            // Plan elements are shown by default, and subclasses override this to hide themselves.
            get { return true; }
        }

        #endregion
    }
}
