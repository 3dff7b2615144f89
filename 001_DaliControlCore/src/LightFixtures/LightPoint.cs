/*
 * Models a single light point of a fixture, which can be tied to one virtual device. Assigning a
 * different device reference raises AssociatedEvgChanged with the old and the new device.
 * Assigning the current one raises nothing.
 */
using System;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Util;

namespace DaliControl.Core.LightFixtures {
    class LightPoint : ILightPoint {
        private ILightFixture lightFixture;
        private IVirtualDevice associatedEvg;

        public LightPoint(ILightFixture lightFixture) {
            this.lightFixture = lightFixture;
        }

        public override string ToString() {
            // Tools.GetId is given the associated device even when it is null, as it is for a free
            // point.
            return String.Format("LightFixture({0}) VirtualDevice({1})", Tools.GetId(lightFixture), Tools.GetId(associatedEvg));
        }

        #region - ILightPoint Members -------------------------------------

        /// <summary>	
        /// Back reference to light fixture		
        /// </summary>	
        public ILightFixture LightFixture {
            get { return lightFixture; }
        }

        /// <summary>	
        /// The associated device (EvgGroup or Selenia)	
        /// </summary>	
        public IVirtualDevice AssociatedEvg {
            get {
                return associatedEvg;
            }
            set {
                // The comparison is by reference, because both sides are interfaces, so only a
                // different instance counts as a change.
                if (associatedEvg != value) {
                    // The old value is kept before it is overwritten so that the event can report
                    // both sides.
                    IVirtualDevice previousAssociatedEvg = associatedEvg;
                    associatedEvg = value;
                    OnAssociatedEvgChanged(previousAssociatedEvg, associatedEvg);
                }
            }
        }
        #endregion

        #region - Event handling ------------------------------------------
        public event EventHandler<AssociatedEvgChangedEventArgs> AssociatedEvgChanged;
        protected virtual void OnAssociatedEvgChanged(IVirtualDevice previousAssociatedEvg, IVirtualDevice newAssociatedEvg) {
            if (AssociatedEvgChanged != null) {
                AssociatedEvgChanged(this, new AssociatedEvgChangedEventArgs(this, previousAssociatedEvg, newAssociatedEvg));
            }
        }
        #endregion
    }
}
