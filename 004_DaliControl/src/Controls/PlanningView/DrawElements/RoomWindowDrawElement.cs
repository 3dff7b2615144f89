/*
 * Draws a window as one straight stroke between the Start and End of the geometry from
 * RoomWindowEditElement.CalcWindowGeometry, in white or the error color. The width follows the
 * same rule as for doors: the room's wall width times zoom, at least 1, minus two times dy. Here
 * dy is a tenth of that width but at least 1; e.g. a wall width of 10 px gives dy = 1 and a stroke
 * of 8.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    internal class RoomWindowDrawElement : BaseDrawElement
    {
        public RoomWindowDrawElement(PlanningViewControl planningView, RoomWindowEditElement editElement, Point offset) : base(planningView, editElement, offset)
        {
        }

        public override void Draw(Graphics g)
        {
            RoomWindowEditElement roomWindowEditElement = EditElement as RoomWindowEditElement;
            var roomWindow = roomWindowEditElement.RoomWindow;
            RoomWindowEditElement.WindowGeometry windowGeometry = RoomWindowEditElement.CalcWindowGeometry(roomWindow, PlanningView, roomWindowEditElement.RoomEditElement);
            Core.RoomDoorPlacement roomDoorPlacement = roomWindow.Placement as Core.RoomDoorPlacement;
            float lineWidth = Math.Max(roomDoorPlacement.Room.LineWidth * PlanningView.ZoomFactor.Factor, 1.0f);
            float dy = Math.Max(lineWidth / 10.0f, 1.0f);
            float dx = (float)PlanningView.PhysicalToLogical(new PointF(lineWidth - dy, 0)).X;

            using (var roomWallPen = new Pen(roomWindowEditElement.Error ? Theme.RoomLabelErrorneousColor : Color.White, lineWidth - dy * 2))
            {
                // Flat caps keep the stroke from reaching past the window's start and end points.
                roomWallPen.StartCap = LineCap.Flat;
                roomWallPen.EndCap = LineCap.Flat;
                g.DrawLine(roomWallPen, PlanningView.LogicalToPhysical(windowGeometry.Start), PlanningView.LogicalToPhysical(windowGeometry.End));
            }
        }
    }
}
