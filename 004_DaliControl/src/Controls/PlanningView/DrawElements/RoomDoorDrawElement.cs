/*
 * Draws a door opening as a swing symbol, using geometry from
 * RoomDoorEditElement.CalcDoorGeometry. A highlighted door first gets a half-transparent filled
 * pie. A wide white or error-colored line then runs from the center to ArcStart over the wall. A
 * thin line in the room's color draws the arc and the line from the center to ArcEnd. All widths
 * derive from the room's wall width times zoom, so the symbol scales with the wall.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    internal class RoomDoorDrawElement : BaseDrawElement
    {
        public RoomDoorDrawElement(PlanningViewControl planningView, RoomDoorEditElement editElement, Point offset) : base(planningView, editElement, offset)
        {
        }

        public override void Draw(Graphics g)
        {
            RoomDoorEditElement doorEditElement = EditElement as RoomDoorEditElement;
            var roomDoor = doorEditElement.RoomDoor;         
            RoomDoorEditElement.DoorGeometry doorGeometry = RoomDoorEditElement.CalcDoorGeometry(roomDoor, PlanningView, doorEditElement.RoomEditElement);
            Core.RoomDoorPlacement roomDoorPlacement = roomDoor.Placement as Core.RoomDoorPlacement;
            // The wall width in pixels is never below 1, and dy is a tenth of it but at least 1;
            // e.g. a wall width of 3 at zoom 2 gives 6 and dy = 1.
            float lineWidth = Math.Max(roomDoorPlacement.Room.LineWidth*PlanningView.ZoomFactor.Factor, 1.0f);
            float dy = Math.Max(lineWidth/10.0f, 1.0f);           
            float dx = (float)PlanningView.PhysicalToLogical(new PointF(lineWidth - dy, 0)).X;

            // An arc rectangle with zero width or height draws nothing.
            if (doorGeometry.ArcRect.Width != 0 && doorGeometry.ArcRect.Height != 0 )
            {
                if (doorEditElement.Highlighted)
                {
                    // The pie fill uses half the alpha of the theme color.
                    using (var pieBrush = new SolidBrush(doorEditElement.Error ? Color.FromArgb(Theme.RoomLabelErrorneousColor.A / 2, Theme.RoomLabelErrorneousColor) : Color.FromArgb(Theme.RoomLabelColorSelected.A / 2, Theme.RoomLabelColorSelected)))
                    {
                        RectangleF arcRectF = PlanningView.LogicalToPhysical(doorGeometry.ArcRect);
                        g.FillPie(pieBrush, arcRectF.X, arcRectF.Y, arcRectF.Width, arcRectF.Height, (float)doorGeometry.ArcStartAngle, (float)doorGeometry.ArcSweepAngle);
                    }
                }

                // The pen width is the wall width minus 2·dy, e.g. 6 − 2 = 4, which leaves dy of
                // the wall width uncovered on each side of the opening.
                using (var pieRadiusPen = new Pen(doorEditElement.Error ? Theme.RoomLabelErrorneousColor : Color.White, lineWidth - dy * 2))
                {
                    pieRadiusPen.StartCap = LineCap.Flat;
                    pieRadiusPen.EndCap = LineCap.Flat;
                    g.DrawLine(pieRadiusPen, PlanningView.LogicalToPhysical(doorGeometry.Center), PlanningView.LogicalToPhysical(doorGeometry.ArcStart));
                }

                // The arc and the line to ArcEnd use the thin dy pen in the room's color, or red
                // on error.
                using (var pieRoomWallPen = new Pen(doorEditElement.Error || doorEditElement.Error  ? Color.Red : PlanningView.CoreColorToDrawingColor(roomDoorPlacement.Room.Color), dy))
                {
                    pieRoomWallPen.StartCap = LineCap.Flat;
                    pieRoomWallPen.EndCap = LineCap.Flat;
                    g.DrawArc(pieRoomWallPen, PlanningView.LogicalToPhysical(doorGeometry.ArcRect), (float)doorGeometry.ArcStartAngle, (float)doorGeometry.ArcSweepAngle);
                    g.DrawLine(pieRoomWallPen, PlanningView.LogicalToPhysical(doorGeometry.Center), PlanningView.LogicalToPhysical(doorGeometry.ArcEnd));
                }
            }
        }
    }
}
