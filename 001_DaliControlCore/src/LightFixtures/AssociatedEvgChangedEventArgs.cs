/*
 * Carries immutable event data about a light point whose associated virtual device has changed. It
 * holds the point, the previous device and the new device. LightPoint creates one each time its
 * association changes to a different reference, and LightPoints passes the same instance on to its
 * own subscribers, so the sender differs between the two levels while the data stays the same.
 * Either device may be null: the previous one when a free point gets its first device, and the new
 * one when an association is cleared.
 */
using System;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.LightFixtures {
    /// <summary>
    /// This class holds the information about the event that the 
    /// associated EVG of a <see cref="LightPoints"/> has changed
    /// </summary>
    public class AssociatedEvgChangedEventArgs : EventArgs {
        private readonly ILightPoint lightPoint;
        private readonly IVirtualDevice previousAssociatedVirtualDevice;
        private readonly IVirtualDevice newAssociatedVirtualDevice;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lightPoint">Light point instance that has triggered the event</param>
        /// <param name="previousAssociatedVirtualDevice">Previously associated EVG/SN</param>
        /// <param name="newAssociatedVirtualDevice">New associated EVG/SN</param>
        public AssociatedEvgChangedEventArgs(ILightPoint lightPoint, IVirtualDevice previousAssociatedVirtualDevice, IVirtualDevice newAssociatedVirtualDevice) {
            // All three values are fixed at construction, so a handler cannot alter what later
            // subscribers see.
            this.lightPoint = lightPoint;
            this.previousAssociatedVirtualDevice = previousAssociatedVirtualDevice;
            this.newAssociatedVirtualDevice = newAssociatedVirtualDevice;
        }


        /// <summary>
        /// Light point instance that has triggered the event
        /// </summary>
        public ILightPoint LightPoint {
            get { return lightPoint; }
        }

        /// <summary>
        /// Previously associated EVG/SN
        /// </summary>
        public IVirtualDevice PreviousAssociatedVirtualDevice {
            get { return previousAssociatedVirtualDevice; }
        }

        /// <summary>
        /// New associated EVG/SN 
        /// </summary>
        public IVirtualDevice NewAssociatedVirtualDevice {
            get { return newAssociatedVirtualDevice; }
        }
    }
}
