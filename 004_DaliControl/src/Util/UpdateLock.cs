/*
 * Brackets a batch of changes on an IUpdateLockable: the constructor calls BeginUpdate, and
 * disposing calls EndUpdate once, so a using block keeps the two calls paired.
 */
using System;

#pragma warning disable 1591

namespace DaliControl.Util {
  sealed class UpdateLock : IDisposable {
    IUpdateLockable lockable;
    bool isDisposed;

    public UpdateLock(IUpdateLockable lockable) {
      if (lockable == null) {
        throw new ArgumentNullException("lockable");
      }
      this.lockable = lockable;
      lockable.BeginUpdate();
    }

    public IUpdateLockable Lockable {
      get { return lockable; }
    }

    /// <summary>
    /// If Dispose never ran, the finalizer still calls EndUpdate, on the finalizer thread.
    /// </summary>
    ~UpdateLock() {
      if (!isDisposed) {
        DisposeCore();
      }
    }

    public void Dispose() {
      if (!isDisposed) {
        DisposeCore();
        isDisposed = true;
        GC.SuppressFinalize(this);
      }
    }

    void DisposeCore() {
      lockable.EndUpdate();
    }
  }
}
