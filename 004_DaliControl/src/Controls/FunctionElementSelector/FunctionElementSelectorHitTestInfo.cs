/*
 * Carries the result of a hit test as a fixed record: the point tested, the selectable and virtual
 * device found there, and the kind of area hit. The constructor sets all four values, and
 * getter-only properties read them back.
 */
using System.Drawing;

namespace DaliControl.Controls.FunctionElementSelector
{
  public class FunctionElementSelectorHitTestInfo
  {
    /// <summary>
    /// The constructor always overwrites this initializer.
    /// </summary>
    private Point position = new Point();
    private Core.Selections.ISelectable selectable;
    private FunctionElementSelectorHitTestType hitTestType;
    private Core.VirtualDevices.IVirtualDevice device;

    public FunctionElementSelectorHitTestInfo(Point position, Core.Selections.ISelectable selectable, Core.VirtualDevices.IVirtualDevice device, FunctionElementSelectorHitTestType hitTestType)
    {
      this.position = position;
      this.selectable = selectable;
      this.hitTestType = hitTestType;
      this.device = device;
    }

    public Point Position
    {
      get { return position; }
    }
    public Core.Selections.ISelectable Selectable
    {
      get { return selectable; }
    }
    public Core.VirtualDevices.IVirtualDevice Device
    {
      get { return device; }
    }
    public FunctionElementSelectorHitTestType HitTestType
    {
      get { return hitTestType; }
    }
  }
}
