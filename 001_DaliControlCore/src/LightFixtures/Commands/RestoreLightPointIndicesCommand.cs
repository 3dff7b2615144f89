/*
 * Makes a change to light point indices undoable. PrepareExecute stores a snapshot of the
 * fixture's light points, and Unexecute hands that snapshot back to the same collection.
 */
using DaliControl.Core.Attributes;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Functions;

namespace DaliControl.Core.LightFixtures.Commands
{

    #region UnBound
    /// <summary>
    /// Command that restores the <see cref="ILightPoint.Index"/> values of the
    /// light points of a light fixture to allow undo/redo.
    /// </summary>
    public class RestoreLightPointIndicesCommand : BaseCommand
    {
        #region private fields
        /// <summary>
        /// An opaque snapshot from LightPoints.GetSnapShot; only RestoreSnapShot on that collection
        /// interprets it.
        /// </summary>
        private object _snapShot;
        #endregion

        #region methods
        /// <summary>
        /// Reverts the changes this command has done.
        /// </summary>
        /// <param name="env">The command environment for use.</param>
        public override void Unexecute(ICommandEnvironment env)
        {
            // Needs the snapshot taken by PrepareExecute on this same command object.
            LightFixture.LightPoints.RestoreSnapShot(_snapShot);
        }

        /// <summary>
        /// Returns <c>true</c> if a light fixture is assigned.
        /// </summary>
        /// <param name="env">Command environment for use.</param>
        /// <returns><b>true</b> if the command is executable, <b>false</b> otherwise</returns>
        public override bool CanExecute(ICommandEnvironment env)
        {
            // PrepareExecute and Unexecute use LightFixture without a null check of their own.
            return LightFixture != null;
        }

        /// <summary>
        /// Creates a snap shot of all <see cref="ILightPoint.Index"/>
        /// </summary>
        /// <returns></returns>
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            // Always returns true, so preparing never cancels the command.
            _snapShot = LightFixture.LightPoints.GetSnapShot();
            return true;
        }
        #endregion

        #region properties

        /// <summary>
        /// Returns the affected light fixture.
        /// </summary>
        public ILightFixture LightFixture { get; set; }
        #endregion
    }
    #endregion
}
