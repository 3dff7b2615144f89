/*
 * Sets the background image bounds of a floor as an undoable step. Both rectangles come from the
 * caller: Execute writes NewBounds and Unexecute writes PreviousBounds. Nothing is read from the
 * floor, so PreviousBounds must hold the floor's current bounds before execution for undo to put
 * them back.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources.Commands;
using DaliControl.Core.Util;

namespace DaliControl.Core.Groups.Commands
{
    public class SetBackgroundImageBoundsCommand : BaseCommand
    {
        private GeometryLib.RectangleD newBounds;
        /// <summary>
        /// Not captured automatically; whatever is stored here is exactly what undo applies.
        /// </summary>
        public GeometryLib.RectangleD PreviousBounds
        {
            get { return previousBounds; }
            set { previousBounds = value; }
        }
        private GeometryLib.RectangleD previousBounds;

        public GeometryLib.RectangleD NewBounds
        {
            get { return newBounds; }
            set { newBounds = value; }
        }
        private DaliControl.Core.Floors.IFloor floor;

        public DaliControl.Core.Floors.IFloor Floor
        {
            get { return floor; }
            set { floor = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            floor.BackgroundImageBounds = newBounds;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            floor.BackgroundImageBounds = previousBounds;
        }

        public override string Description
        {
            get { return CommonCommandResources.SetBackgroundImageBoundsCommand_Description; }
        }
    }
}
