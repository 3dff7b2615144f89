/*
 * Anything drawn on the plan: its shape, colour, line width, label offset and placement in
 * building, floor, room and light fixture, and the elements that depend on it or are connected to
 * it.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Common;
using DaliControl.Core.Selections;
using DaliControl.Core.Shapes;
using GeometryLib;

namespace DaliControl.Core
{
    public interface IPlanElement : ICommon, ISelectable, ICloneable, IEquatable<IPlanElement>
    {
        IShape Shape { get; set; }
        Color Color { get; set; }
        float LineWidth { get; set; }
        RectangleD GetBounds();
        Vec2 LabelOffset { get; set; }
        Placement Placement { get; set; }
        IEnumerable<IPlanElement> GetDependentPlanElements();
        List<IPlanElement> ConnectedPlanElements { get; }
        PlanElementType PlanElementType { get; set; }
        bool VisibleInPlan { get; }
    }

    /// <summary>
    /// Kind of plan element; names and order as in the project file.
    /// </summary>
    public enum PlanElementType
    {
        Point,
        Rectangle,
        Polygon,
        Door,
        Window,
        HelperLine,
        Circle,
        Ellipse
    }

    /// <summary>
    /// Which plan elements a query returns: All of them, or (any other value) only those visible in
    /// the plan.
    /// </summary>
    public enum PlanElementVisibility
    {
        All,
        OnlyVirtual,
        AllVisibleObjects
    }

    /// <summary>
    /// Side a door opens to and whether it opens into the room; names as in the project file.
    /// </summary>
    public enum RoomDoorOrientation
    {
        LeftIn,
        LeftOut,
        RightIn,
        RightOut
    }

    /// <summary>
    /// What changed in an object reported by an ItemChanged event.
    /// </summary>
    public enum CommonChangeReason
    {
        Content,
        Geometry,
        Placement
    }
}
