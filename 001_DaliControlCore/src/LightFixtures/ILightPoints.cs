/*
 * Fixed-size set of light points belonging to one fixture. Each point can be bound to a virtual
 * device: Associate binds a device to a point, and Unassociate releases a point or every point of
 * a device. Resize changes how many points there are and raises Resized, while binding changes are
 * passed on through AssociatedEvgChanged. Snapshots let callers save and restore the whole state.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Common;
using DaliControl.Core.Interfaces;
using DaliControl.Core.VirtualDevices;
using RenteLor;

namespace DaliControl.Core.LightFixtures
{
  public interface ILightPoints : IEnumerable<ILightPoint>
  {
    void Resize(int newSize);

    int Count { get; }

    ILightPoint this[int index] { get; }

    int IndexOf(ILightPoint lightPoint);

    event EventHandler<LightPointsResizedEventArgs> Resized;

    event EventHandler<AssociatedEvgChangedEventArgs> AssociatedEvgChanged;

    ILightFixture LightFixture { get; }

    /// <summary>
    /// Returns the light point the device was bound to.
    /// </summary>
    ILightPoint Associate(IVirtualDevice virtualDevice);

	void Unassociate(ILightPoint lightPoint);

    void Unassociate(IVirtualDevice virtualDevice);

    /// <summary>
    /// Used points have a device bound; unused points have none.
    /// </summary>
    IEnumerable<ILightPoint> GetUsedLightPoints();

    IEnumerable<ILightPoint> GetUnusedLightPoints();

	IEnumerable<ILightPoint> GetLightPointsForDevice(IVirtualDevice virtualDevice);

    bool IsDirty { get; set; }

    /// <summary>
    /// The snapshot is opaque: only pass it back to RestoreSnapShot on the same set.
    /// </summary>
    object GetSnapShot();

    void RestoreSnapShot(object snapshot);
  }
}
