/*
 * Moves one vertex of a plan element's shape (for a device: its position) and moves it back on
 * undo.
 */
namespace DaliControl.Core.Shapes.Commands
{
    using DaliControl.Core.CommandInfrastructure;
    using GeometryLib;

    public class SetShapeVertexPositionCommand : BaseCommand
    {
        /// <summary>
        /// Holds the vertex position from the last Execute, which Unexecute puts back.
        /// </summary>
        private Vec2 previousPosition;

        public IPlanElement PlanElement { get; set; }

        public int ShapeVertexIndex { get; set; }

        public Vec2 NewPosition { get; set; }

        public override void Execute(ICommandEnvironment env)
        {
            // The vertex is changed in place, so the shape object stays the same. Its old position
            // is saved before the move.
            ShapeVertex vertex = this.PlanElement.Shape.GetVertices()[this.ShapeVertexIndex];
            this.previousPosition = vertex.Position;
            vertex.Position = this.NewPosition;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            // The vertex is looked up again by index. Undo relies on the shape and its vertex
            // order being unchanged since Execute.
            this.PlanElement.Shape.GetVertices()[this.ShapeVertexIndex].Position = this.previousPosition;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return this.PlanElement != null;
        }
    }
}
