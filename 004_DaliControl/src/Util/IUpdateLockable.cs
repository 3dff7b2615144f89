/*
 * Begin and end pair that UpdateLock calls around a batch of updates.
 */
#pragma warning disable 1591


namespace DaliControl.Util {
  interface IUpdateLockable {
    void BeginUpdate();
    void EndUpdate();
  }
}
