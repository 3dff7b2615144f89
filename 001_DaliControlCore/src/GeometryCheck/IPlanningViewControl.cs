/*
 * Planning view as seen by checking code. Callers wrap batches of changes in BeginUpdateLock and
 * EndUpdateLock, and mark single elements invalid or highlighted. They can also read the elements
 * being moved, the offset they moved by, and the current building and floor.
 */
using System.Collections.Generic;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;
using GeometryLib;

namespace DaliControl.Core.GeometryCheck
{
  public interface IPlanningViewControl
  {
    void BeginUpdateLock();
    void EndUpdateLock();
    void SetEditElementsInvalid(bool isInvalid, IPlanElement _IPlanElement);
    void SetEditElementsHighlighted(bool isHighlighted, bool isInverseHighlighted, IPlanElement virtualDevice);
    IEnumerable<IPlanElement> GetMoversPlanElements();
    Vec2 GetMoversPlanElementsOffset();
    IBuilding GetCurrentBuilding();
    IFloor GetCurrentFloor();
    /// <summary>
    /// Returns one rectangle computed from the logical devices in the view.
    /// </summary>
    RectangleD CalcLogicalDeviceBounds();
  }
}
