/*
 * Declares the callback that reports whether a control gear search succeeded.
 */
namespace DaliControlGear
{
  public delegate void ControlGearSearchResultEventHandler
  (
    bool      ok
  );
//...............................................................................
}
