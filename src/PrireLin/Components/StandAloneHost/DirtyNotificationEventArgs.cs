/*
 * Event arguments carrying a single read-only IsDirty flag, fixed at construction.
 */
using System;

namespace PrireLin.Components.StandAloneHost {
  public class DirtyNotificationEventArgs : EventArgs {
    public readonly bool IsDirty;
    public DirtyNotificationEventArgs( bool isDirty ) {
      this.IsDirty=isDirty;
    }
  }
}
