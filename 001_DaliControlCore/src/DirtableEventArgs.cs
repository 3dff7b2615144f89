/*
 * Event argument that carries the IDirtable object an event concerns; it is set once at
 * construction and is read-only after that.
 */
using System;

namespace DaliControl.Core {
  public class DirtableEventArgs : EventArgs {
    Interfaces.IDirtable dirtable;
    public DirtableEventArgs(Interfaces.IDirtable dirtable) {
      this.dirtable = dirtable;
    }

    public Interfaces.IDirtable Dirtable {
      get {
        return dirtable;
      }
    }

  }
}
