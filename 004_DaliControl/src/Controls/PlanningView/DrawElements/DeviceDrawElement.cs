/*
 * Paints one device symbol on the plan: it positions the symbol on the placement raster,
 * optionally draws a pulsing highlight frame and a selection background, then draws the symbol
 * bitmap recoloured through a colour matrix. Colour and opacity depend on ghosting, selection,
 * error and highlight state read from the DeviceEditElement, and the symbol's look comes from the
 * device state. DALI drivers that belong to a light fixture are skipped until their light point
 * has been placed. The Graphics transform is translated for the symbol and restored at the end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using XmlLibraryMappingFunctions;
using DaliControl.Core;
using DaliControl.Core.Devices;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.VirtualDevices;
using DaliControl.Symbols;
using Color = System.Drawing.Color;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    class DeviceDrawElement : BaseDrawElement
    {
        #region Felder

        /// <summary>
        /// When set, the symbol is drawn with Theme.GhostingAlpha instead of full opacity and
        /// without highlight frame or state colouring.
        /// </summary>
        private readonly bool ghosted;

        #endregion
        #region Konstruktoren

        public DeviceDrawElement(PlanningViewControl planningView, IEditElement editElement, Point offset, bool ghosted)
            : base(planningView, editElement, offset)
        {
            this.ghosted = ghosted;
        }

        #endregion
        #region Eigenschaften
        
        public bool Ghosted
        {
            get { return ghosted; }
        }

        #endregion
        #region Methoden

        public override void Draw(System.Drawing.Graphics g)
        {
            DeviceEditElement deviceEditElement = EditElement as DeviceEditElement;
            if (deviceEditElement == null)
            {
                return;
            }
            IVirtualDevice device = deviceEditElement.Device;
            // A DALI driver placed in a light fixture is shown only once the fixture's light point
            // that references it has been placed on the plan.
            if (device.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.DALI_Driver && !ReferenceEquals(device.Placement, null))
            {
                if (device.Placement.LightFixture != null && ReferenceEquals(device.Placement.LightFixture, null) != true)
                {
                    Int32 associatedLightPointIndex = -1;
                    ILightPoints lightPoints = device.Placement.LightFixture.LightPoints;
                    // Keeps the last matching light point; with no match the index stays -1 and is
                    // passed on as is.
                    for (int i = 0; i < lightPoints.Count; i++)
                    {
                        ILightPoint lightPoint = device.Placement.LightFixture.LightPoints[i];
                        if (lightPoint.AssociatedEvg == device)
                        {
                            associatedLightPointIndex = i;
                        }
                    }
                    LightFixtureEditElement lightFixtureEditElement = this.PlanningView.PVDomTree.GetEditElementsForPlanElement(device.Placement.LightFixture).Cast<IEditElement>().Select(editElement => new { editElement, lightFixtureEditElement2 = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement2 != null).Select(a => a.lightFixtureEditElement2).FirstOrDefault();
                    // Without a LightFixtureEditElement for the fixture in the DOM tree the driver
                    // is not drawn.
                    if (lightFixtureEditElement == null)
                    {
                        return;
                    }
                    if (!lightFixtureEditElement.GetLightPointWasPlaced(associatedLightPointIndex))
                    {
                        return;
                    }
                }
            }

            // Saved before translating and put back at the end so the offset does not carry over
            // to later draw elements; the early returns above leave the transform untouched.
            Matrix transformBackup = g.Transform;

            // The offset is snapped to the placement raster in logical coordinates and mapped
            // back, so symbols sit on the grid at any zoom.
            PointF position = deviceEditElement.LogicalToPhysical(PlacementRaster.SnapToRaster(deviceEditElement.PhysicalToLogical(new PointF(Offset.X, Offset.Y))));
            g.TranslateTransform((int)position.X, (int)position.Y);

            bool selected = deviceEditElement.Selected;
            bool highlighted = deviceEditElement.Highlighted;
            bool isDeviceHighlighted = PlanningView.IsInFunctionHighlightSelection(device) || BlinkLinkableDevicesHelper.IsPossibleDragTarget(device);
            int alpha = ghosted ? Theme.GhostingAlpha : 255;

            RectangleF bounds = deviceEditElement.CalcDeviceBounds();
            RectangleF extBounds = deviceEditElement.CalcExtendedBounds(bounds);

            // Pulsierender Wert für die Hervorhebung
            float value = (float)Math.Sin((deviceEditElement.LastUpdatedAnimationTime / 1000.0f) * Math.PI * 2) * 0.5f + 0.5f;

            if (isDeviceHighlighted && !ghosted)
            {
                RectangleF extBoundsRect = PlanningView.SnapToIntCoords(extBounds);

                using (Pen pen = new Pen(Color.FromArgb((byte)(value * 255), Theme.DeviceHighlightingFrameColor)))
                {
                    // Width and height are reduced by one because DrawRectangle draws one pixel
                    // past the given size.
                    g.DrawRectangle(pen, extBoundsRect.X, extBoundsRect.Y, extBoundsRect.Width - 1, extBoundsRect.Height - 1);
                }

                extBoundsRect.Inflate(-1, -1);
                extBoundsRect.Offset(-0.5f, -0.5f);

                Color c = Color.FromArgb((int)(value * 255), Theme.DeviceHighlightingBackColor);
                using (SolidBrush brush = new SolidBrush(c))
                {
                    g.FillRectangle(brush, extBoundsRect);
                }
            }

            RectangleF boundsRect = PlanningView.SnapToIntCoords(bounds);
            boundsRect.Offset(-0.5f, -0.5f);

            // Falls ausgewählt, Hintergrund füllen
            if (selected)
            {
                Color colSelBack = Theme.RoomLabelColorSelected;
                // Half the element's alpha, for example 127 for a non-ghosted device.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha / 2, colSelBack)))
                {
                    g.FillRectangle(brush, boundsRect);
                }
            }

            DeviceState deviceState = device.GetDeviceState();
            // Fire alarm addressable units show the state of their parent's parent instead of
            // their own.
            if (device.Device != null && device.Device.DeviceClass == DeviceClass.FireAlarmAddressableUnit && device.Device.Parent != null && device.Device.Parent.Parent != null)
            {
                deviceState = device.Device.Parent.Parent.GetDeviceState();
            }

            ExtendedParameterObject eparams = new ExtendedParameterObject(deviceState);

            string symName = device.SymbolId;
            // Symbols are 16 units square scaled by zoom; factor 1.5 requests 24x24 pixels.
            Bitmap bmp = Manager.Instance.Get(symName, eparams, PageMode.SinglePage, false, new Size((int)(PlanningView.ZoomFactor.Factor * 16.0f), (int)(PlanningView.ZoomFactor.Factor * 16.0f)));
            Color colErr = Color.FromArgb(Theme.RoomLabelErrorneousColor.ToArgb());
            Color colOnHighlight = Color.FromArgb(Theme.RoomLabelHighlightingColor.ToArgb());
            Color colDefault = Color.FromArgb(Theme.RoomLabelErrorneousColor.ToArgb());
            Color textColor = selected ? Theme.RoomLabelColorSelected : Color.White;
            // Integer division keeps alphaFactor near a quarter: alpha 255 gives 63/255, about
            // 0.25, so the colour becomes about one quarter textColor and three quarters white;
            // white stays white.
            float alphaFactor = alpha / 4 / 255.0f;
            textColor = Color.FromArgb(255, (byte)(textColor.R * alphaFactor + 255 * (1 - alphaFactor)), (byte)(textColor.G * alphaFactor + 255 * (1 - alphaFactor)), (byte)(textColor.B * alphaFactor + 255 * (1 - alphaFactor)));
            // Ghosted symbols keep the washed colour; otherwise error wins over highlight, which
            // wins over inverse highlight.
            if (!ghosted)
            {
                if (deviceEditElement.Error)
                {
                    textColor = colErr;
                    value = 0;
                }
                else if (highlighted)
                {
                    textColor = colOnHighlight;
                }
                else if (deviceEditElement.InverseHighlighted)
                {
                    textColor = colDefault;
                }
            }
            // From here value is 0, so the matrix below tints purely by textColor.
            value = 0.0f;

            ImageAttributes imageAttr = new ImageAttributes();
            ColorMatrix colorMat = new ColorMatrix()
            {
                Matrix00 = 1,
                Matrix11 = 1,
                Matrix22 = 1,
                Matrix33 = 1,
                Matrix44 = 1
            };
            // Diagonal entries scale each channel of the symbol: a white textColor leaves it
            // unchanged, a coloured one pulls the channels toward that colour.
            colorMat.Matrix00 = textColor.R / 255.0f * (1.0f - value) + 1 * value;
            colorMat.Matrix11 = textColor.G / 255.0f * (1.0f - value) + 1 * value;
            colorMat.Matrix22 = textColor.B / 255.0f * (1.0f - value) + 1 * value;
            // Opacity follows the ghosting alpha and, for selected devices, also textColor's
            // alpha.
            colorMat.Matrix33 = alpha / 255.0f * (selected ? (textColor.A / 255.0f) : 1.0f);
            imageAttr.SetColorMatrix(colorMat);
            g.DrawImage(bmp, deviceEditElement.RectangleFToRectangle(bounds), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, imageAttr);
            imageAttr.Dispose();

            g.Transform = transformBackup;
            transformBackup.Dispose();
        }

        #endregion
    }
}
