/*
 * Undoable command that changes how many light points a fixture has and whether it is RGB.
 * PrepareExecute asks the user for the new values through the environment's form. Execute records
 * the old count, the RGB flag and each point's associated device, then applies the new values.
 * Unexecute puts all of them back.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources.Commands;

namespace DaliControl.Core.LightFixtures.Commands
{
    public class ConfigureLightFixtureLightPointsCommand : BaseCommand
    {
        private ILightFixture _lightFixture;
        private int _newLightPointsCount;
        private bool _newIsRGB;
        private int _oldLightPointsCount;
        private bool _oldIsRGB;
        /// <summary>
        /// One entry per light point present before Execute, in point order; Unexecute uses them to
        /// reattach devices.
        /// </summary>
        private VirtualDevices.IVirtualDevice[] _oldAssociatedVirtualDevices;
        /// <summary>
        /// Passed to the form shown by PrepareExecute together with the fixture.
        /// </summary>
        private int _minNumLightPoints;

        public ILightFixture LightFixture
        {
            get { return _lightFixture; }
            set { _lightFixture = value; }
        }

        public int MinNumLightPoints
        {
            get { return _minNumLightPoints; }
            set { _minNumLightPoints = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // The old state is captured on every Execute, so a redo after undo records what
            // Unexecute restored.
            _oldLightPointsCount = _lightFixture.LightPoints.Count;
            _oldIsRGB = _lightFixture.IsRGB;
            _oldAssociatedVirtualDevices = new VirtualDevices.IVirtualDevice[_lightFixture.LightPoints.Count];
            for (int i = 0; i < _lightFixture.LightPoints.Count; i++)
            {
                _oldAssociatedVirtualDevices[i] = _lightFixture.LightPoints[i].AssociatedEvg;
            }
            // The snapshot above must come first; after shrinking, the removed points and their
            // AssociatedEvg values are no longer reachable through LightPoints.
            _lightFixture.LightPoints.Resize(_newLightPointsCount);
            _lightFixture.IsRGB = _newIsRGB;
            _lightFixture.IsDirty = true;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            // Resizing back first gives every saved index a point again. For example, 4 points
            // shrunk to 2 are back to 4 before the loop reassigns all four saved devices.
            _lightFixture.LightPoints.Resize(_oldLightPointsCount);
            _lightFixture.IsRGB = _oldIsRGB;
            _lightFixture.IsDirty = true;
            for(int i = 0; i < _oldAssociatedVirtualDevices.Length; i++)
            {
                _lightFixture.LightPoints[i].AssociatedEvg = _oldAssociatedVirtualDevices[i];
            }
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            int newLightPointsCount;
            bool newIsRGB;
            // Returns false when the form is not confirmed and leaves the new values as they were.
            if (env.ShowFormAddLightFixture(_lightFixture, _minNumLightPoints, out newLightPointsCount, out newIsRGB))
            {
                _newLightPointsCount = newLightPointsCount;
                _newIsRGB = newIsRGB;
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            // Only a fixture is required here; the new values come from PrepareExecute.
            return (_lightFixture != null);
        }

        public override string Description
        {
            get { return DaliControl.Core.Resources.Commands.ConfigureLightFixtureLightPointsCommand.Description; }
        }
    }
}
