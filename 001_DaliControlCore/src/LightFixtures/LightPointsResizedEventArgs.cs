/*
 * Carries the event data for a Resized event: the light point collection, which already has its
 * new size.
 */
using System;

namespace DaliControl.Core.LightFixtures {
    public class LightPointsResizedEventArgs : EventArgs {
        private ILightPoints lightPoints;

        public LightPointsResizedEventArgs(ILightPoints lightPoints) {
            this.lightPoints = lightPoints;
        }

        public ILightPoints LightPoints {
            get { return lightPoints; }
        }
    }
}
