/*
 * Holds the ordered light points of one fixture and relays each point's AssociatedEvgChanged as
 * its own event, so a subscriber needs to watch only the collection. Resize keeps the existing
 * points and their associations up to the new size, appends fresh subscribed points, and
 * unsubscribes the points it drops. It raises Resized only when the size really changes.
 * GetSnapShot records the associated device of each index. RestoreSnapShot writes those devices
 * back through each point's setter, so every point whose device differs raises its change event
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Common;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.LightFixtures {
    class LightPoints : ILightPoints {

        #region - Fields -------------------------------------------------------------------
        private ILightFixture lightFixture;
        private List<ILightPoint> lightPoints = new List<ILightPoint>();
        /// <summary>
        /// Set true on creation and on every resize. Only the public setter clears it.
        /// </summary>
        private bool isDirty;
        #endregion

        #region - Constructors -------------------------------------------------------------
        /// <summary>
        /// The collection starts empty, and the owner must call Resize to create points.
        /// </summary>
        public LightPoints(ILightFixture lightFixture)
            : base() {
            this.lightFixture = lightFixture;
            this.isDirty = true;
        }

        internal LightPoints(ILightFixture lightFixture, ILightPoints lightPoints) {
            this.lightFixture = lightFixture;
            // A copy takes only the count: the new points carry no associated device.
            this.lightPoints = new List<ILightPoint>(lightPoints.Count);
            for (int i = 0; i < lightPoints.Count; i++ ) {
                this.lightPoints.Add(new LightPoint(lightFixture));
                // Each new point is subscribed so that its changes reach this collection's
                // subscribers.
                this.lightPoints[this.lightPoints.Count - 1].AssociatedEvgChanged += LightPoints_AssociatedEvgChanged;
            }
            this.isDirty = true;
        }

        void LightPoints_AssociatedEvgChanged(object sender, AssociatedEvgChangedEventArgs e) {
            OnAssociatedEvgChanged(e);
        }
        #endregion

        #region - Event handling -----------------------------------------------------------
        public event EventHandler<LightPointsResizedEventArgs> Resized;
        protected virtual void OnResized() {
            if (Resized != null) {
                Resized(this, new LightPointsResizedEventArgs(this));
            }
        }

        public event EventHandler<AssociatedEvgChangedEventArgs> AssociatedEvgChanged;
        protected virtual void OnAssociatedEvgChanged(AssociatedEvgChangedEventArgs e) {
            if (AssociatedEvgChanged != null) {
                AssociatedEvgChanged(this, e);
            }
        }
        #endregion

        #region - ILightPoints Members -----------------------------------------------------

        /// <summary>
        /// Reference to parent light fixture
        /// </summary>
        public ILightFixture LightFixture {
            get {
                return lightFixture;
            }
        }


        public void Resize(int newSize) {
            // Asking for the current size neither marks the collection dirty nor raises Resized.
            if (lightPoints.Count == newSize) return;

            var newLightPoints = new List<ILightPoint>(newSize);
            int i = 0;
            // Example with 3 points resized to 1: index 0 is kept, subscribedLightPoints becomes
            // 1, nothing is added, and points 1 and 2 are unsubscribed. With 1 point resized to 3:
            // index 0 is kept and two new points are added. Dropped points keep their device, and
            // no change event is raised for them.
            for (; i < Math.Min(newSize, lightPoints.Count); i++) {
                newLightPoints.Add(lightPoints[i]);
            }
            int subscribedLightPoints = i;
            for (; i < newSize; i++) {
                newLightPoints.Add(new LightPoint(lightFixture));
                newLightPoints[newLightPoints.Count - 1].AssociatedEvgChanged += LightPoints_AssociatedEvgChanged;
            }
            for (int j = subscribedLightPoints; j < lightPoints.Count; j++) {
                lightPoints[j].AssociatedEvgChanged -= LightPoints_AssociatedEvgChanged;
            }

            // A new list is swapped in, so an enumerator already obtained from the old list does
            // not see the change.
            lightPoints = newLightPoints;
            isDirty = true;
            OnResized();
        }

        public int Count {
            get { return lightPoints.Count; }
        }

        public ILightPoint this[int index] {
            get {
                // An index outside 0 to Count-1 throws the List ArgumentOutOfRangeException.
                return lightPoints[index];
            }
        }

        public int IndexOf(ILightPoint lightPoint) {
            return lightPoints.IndexOf(lightPoint);
        }

        // Legacy method, is only used in Designer and can only be used with single light points!
        public ILightPoint Associate(IVirtualDevice virtualDevice)
        {
            // The first free point in index order is taken. When every point is already
            // associated, null is returned and nothing changes.
            for (int i = 0; i < lightPoints.Count; i++) {
                if (lightPoints[i].AssociatedEvg == null) {
                    lightPoints[i].AssociatedEvg = virtualDevice;
                    return lightPoints[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Unassociate light point action
        /// Leagacy method, is only used in Designer and can only be used with single light points
        /// </summary>
        /// <param name="lightPoint"></param>
        public void Unassociate(ILightPoint lightPoint) {
            for (int i = 0; i < lightPoints.Count; i++) {
                // The match is by reference. An unknown point is silently ignored.
                if (lightPoints[i] == lightPoint) {
                    lightPoints[i].AssociatedEvg = null;
                    return;
                }
            }
        }
        /// <summary>
        /// Unassociate light point action
        /// Leagacy method, is only used in Designer and can only be used with single light points
        /// </summary>
        /// <param name="virtualDevice"></param>
        public void Unassociate(IVirtualDevice virtualDevice) {
            for (int i = 0; i < lightPoints.Count; i++) {
                // Only the first point tied to this device is cleared. Further points tied to the
                // same device keep it.
                if (lightPoints[i].AssociatedEvg == virtualDevice) {
                    lightPoints[i].AssociatedEvg = null;
                    return;
                }
            }
        }

        public IEnumerable<ILightPoint> GetUsedLightPoints() {
            // The query is lazy, so it reflects the associations at the time it is enumerated, not
            // when it was called.
            return lightPoints.Cast<ILightPoint>().Where(lightPoint => lightPoint.AssociatedEvg != null);
        }

        public IEnumerable<ILightPoint> GetUnusedLightPoints() {
            return lightPoints.Cast<ILightPoint>().Where(lightPoint => lightPoint.AssociatedEvg == null);
        }

        public IEnumerable<ILightPoint> GetLightPointsForDevice(IVirtualDevice virtualDevice) {
            return lightPoints.Cast<ILightPoint>().Where(lightPoint => lightPoint.AssociatedEvg == virtualDevice);
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }


        public object GetSnapShot() {
            // The list is aligned with the point indexes and holds null for every free point.
            var result = new List<IVirtualDevice>();
            foreach (ILightPoint lightPoint in lightPoints) {
                result.Add(lightPoint.AssociatedEvg);
            }
            return result;
        }

        public void RestoreSnapShot(object snapshot) {
            // The object must be a list from GetSnapShot, or the cast throws. Example: a snapshot
            // of 3 points restored after a resize to 2 uses only the first 2 entries. A snapshot
            // shorter than Count throws ArgumentOutOfRangeException.
            var restorePoints = (List<IVirtualDevice>)snapshot;

            for (int i = 0; i < lightPoints.Count; i++) {
                // Points are written through the setter, so each point whose device differs raises
                // AssociatedEvgChanged through this collection.
                lightPoints[i].AssociatedEvg = restorePoints[i];
            }
        }
        #endregion


        #region - IEnumerable Members ------------------------------------------------------
        public IEnumerator<ILightPoint> GetEnumerator() {
            return lightPoints.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return lightPoints.GetEnumerator();
        }
        #endregion
    }
}
