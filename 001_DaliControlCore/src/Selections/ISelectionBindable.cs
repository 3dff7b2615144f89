/*
 * Binds a selection to a binding point, and pairs that with unbind and update calls for the same
 * point.
 */
using System;

namespace DaliControl.Core.Selections
{
  public interface ISelectionBindable
  {
    void BindSelection(Object bindingPoint, Selection selection);
    void UnbindSelection(Object bindingPoint);
    void Update(Object bindingPoint);
  }

  /// <summary>
  /// Well-known selection names, one default and three used by function editing.
  /// </summary>
  public static class SelectionNames
  {
    public const string Default = "Default";
    public const string FunctionBaseElements = "FunctionBaseElements";
    public const string FunctionSelectedElements = "FunctionSelectedElements";
    public const string FunctionConnectionElements = "FunctionConnectionElements";
  }
}
