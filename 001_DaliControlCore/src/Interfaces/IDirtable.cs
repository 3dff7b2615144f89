/*
 * Tracks unsaved changes through a settable flag, a clear call and a change event.
 */
using System;

namespace DaliControl.Core.Interfaces
{
  public interface IDirtable
  {
    void ClearDirty();
    bool IsDirty { get; set; }
    event EventHandler<DirtableEventArgs> IsDirtyChanged;
  }
}
