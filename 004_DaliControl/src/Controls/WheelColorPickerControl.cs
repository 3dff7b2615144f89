/*
 * Draws a hue/saturation wheel and lets the user pick a colour by pressing or dragging the left
 * mouse button on it. The choice is stored as an HSB value whose brightness is carried over from
 * the previous colour. The wheel is rendered once into a 256x256 bitmap and scaled on each paint
 * into a square centred in the padded client area, with a cross marker at the current colour.
 * PointToColor and ColorToPoint convert between positions and colours using the same square from
 * GetWheelRectangle. Hue 0 is at the top and increases clockwise on screen. ReadOnly blocks mouse
 * edits and draws a lock icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace DaliControl.Controls
{
    public partial class WheelColorPickerControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// This is the side length of the pre-rendered wheel. The designer caps the control at
        /// 276x276, and 10 pixels of padding on each side leaves at most 256, so the wheel is never
        /// stretched beyond its rendered size.
        /// </summary>
        private const int bitmapSize = 256;
        /// <summary>
        /// With integer division, a size of 11 gives the marker tick offsets of 5, 2 and 8 pixels.
        /// </summary>
        private static Size markerSize = new Size(11, 11);
        private static Padding internalPadding = new Padding(10, 10, 10, 10);

        /// <summary>
        /// The bitmap is rendered only in the constructor, so its pixels use the brightness of the
        /// initial white colour, which is 1.
        /// </summary>
        Bitmap wheelBitmap;

        public WheelColorPickerControl()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            RenderWheelBitmap();
        }

        /// <summary>
        /// The colour starts as white. RGB(255,255,255) gives max = min = 1, so hue 0, saturation 1
        /// - 1/1 = 0 and brightness 1, which puts the marker at the centre of the wheel.
        /// </summary>
        Controls.WheelColorPicker.HSB currentColor = new WheelColorPicker.RGB(255, 255, 255).ToHSB();
        public Controls.WheelColorPicker.HSB CurrentColor
        {
            get
            {
                return currentColor;
            }
            set
            {
                // The HSB != operator compares each component exactly, so assigning an equal
                // colour neither repaints nor raises CurrentColorChanged. For a new colour, the
                // control repaints synchronously before any handler runs.
                if (currentColor != value)
                {
                    currentColor = value;
                    this.Refresh();

                    OnCurrentColorChanged();
                }
            }
        }

        bool readOnly;
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                readOnly = value;
                this.Refresh();
            }
        }

        public event EventHandler CurrentColorChanged;

        protected virtual void OnCurrentColorChanged()
        {
            if (this.CurrentColorChanged != null)
            {
                this.CurrentColorChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The wheel square depends on ClientSize, so any size change repaints the whole control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.Refresh();

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Rectangle wheelRectangle = this.GetWheelRectangle();
            g.DrawImage(this.wheelBitmap, wheelRectangle);

            // The four lines below draw ticks around this point but leave the point itself
            // uncovered, so the picked colour stays visible.
            Point point = ColorToPoint(this.currentColor);
            using (Pen blackPen = new Pen(Color.Black))
            {
                // With markerSize 11, the left tick spans and the right tick spans X+8
                // to X+5. The vertical pair uses the same offsets on Y.
                g.DrawLine(blackPen, point.X - markerSize.Width / 2, point.Y, point.X - markerSize.Width / 4, point.Y);
                g.DrawLine(blackPen, point.X + markerSize.Width * 3 / 4, point.Y, point.X + markerSize.Width / 2, point.Y);

                g.DrawLine(blackPen, point.X, point.Y - markerSize.Height / 2, point.X, point.Y - markerSize.Height / 4);
                g.DrawLine(blackPen, point.X, point.Y + markerSize.Height * 3 / 4, point.X, point.Y + markerSize.Height / 2);
            }

            if (this.readOnly)
            {
                // The lock is drawn last, so it lies over the wheel at its natural size in the
                // top-left corner.
                Image lockImage = Resources.Controls.WheelColorPickerControl.Lock;
                g.DrawImage(lockImage, new Rectangle(0, 0, lockImage.Width, lockImage.Height));
            }
        }

        /// <summary>
        /// This flag is true between a left-button press and its release. OnMouseMove changes the
        /// colour only while it is set, which turns a drag into continuous picking.
        /// </summary>
        bool mouseIsDown = false;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!this.readOnly)
            {
                // Any other button clears the flag, so only the left button starts a pick.
                this.mouseIsDown = e.Button == System.Windows.Forms.MouseButtons.Left;
                if (this.mouseIsDown)
                {
                    // Brightness is kept from the current colour because a position on the wheel
                    // defines only hue and saturation.
                    this.CurrentColor = PointToColor(e.Location, this.currentColor.Brightness);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!this.readOnly)
            {
                this.mouseIsDown = false;
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.readOnly)
            {
                if (this.mouseIsDown)
                {
                    this.CurrentColor = PointToColor(e.Location, this.currentColor.Brightness);
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Inverts PointToColor. The hue of currentColor, shifted by -90 degrees so that 0 points
        /// up, gives the direction. The saturation of hsb gives the distance from the centre as a
        /// fraction of the radius. The only call passes currentColor, so both values come from the
        /// same colour. For example, hue 90 and saturation 1 on a square at (10,10) with side 200
        /// gives (210,110), the middle of the right edge.
        /// </summary>
        private Point ColorToPoint(Controls.WheelColorPicker.HSB hsb)
        {
            Rectangle wheelRectangle = this.GetWheelRectangle();

            double saturation = hsb.Saturation;

            double mouseXDbl = Math.Cos((this.currentColor.Hue - 90) * Math.PI / 180) * saturation * wheelRectangle.Width / 2 + wheelRectangle.X + wheelRectangle.Width / 2;
            double mouseYDbl = Math.Sin((this.currentColor.Hue - 90) * Math.PI / 180) * saturation * wheelRectangle.Height / 2 + wheelRectangle.Y + wheelRectangle.Height / 2;

            return new Point((int)mouseXDbl, (int)mouseYDbl);
        }

        /// <summary>
        /// Measures the point from the centre of the wheel square. On a square at (10,10) with side
        /// 200, point (110,10) gives x = 0 and y = -100, so Atan2 is -90 degrees and the hue is 0
        /// at the top. Point (210,110) gives x = 100 and y = 0, so the hue is 90 and the saturation
        /// is 1.
        /// </summary>
        private Controls.WheelColorPicker.HSB PointToColor(Point point, double brightness)
        {
            Rectangle wheelRectangle = this.GetWheelRectangle();

            double x = point.X - wheelRectangle.X - wheelRectangle.Width / 2;
            double y = point.Y - wheelRectangle.Y - wheelRectangle.Height / 2;

            double hue = Math.Atan2(y, x) * 180 / Math.PI + 90;
            // Atan2 plus 90 lies in (-90, 270]. Adding 360 and taking the remainder maps it into
            // [0, 360), so -45 becomes 315.
            hue = (hue + 360) % 360;

            // Width / 2 is integer division, so an odd side such as 131 gives a radius of 65.
            x /= wheelRectangle.Width / 2;
            y /= wheelRectangle.Height / 2;
            double saturation = Math.Sqrt(x * x + y * y);
            // Points outside the circle, including the corners of the square, pick the fully
            // saturated colour on the rim in their direction.
            if (saturation > 1)
            {
                saturation = 1;
            }

            return new WheelColorPicker.HSB(hue, saturation, brightness);
        }

        /// <summary>
        /// Removes 10 pixels of padding on each side and keeps the largest centred square. For
        /// example, a 200x150 client area gives 180x130 at (10,10), which becomes a 130-pixel
        /// square at (35,10).
        /// </summary>
        private Rectangle GetWheelRectangle()
        {
            Rectangle wheelRectangle = new Rectangle(internalPadding.Left, internalPadding.Top, this.ClientSize.Width - internalPadding.Left - internalPadding.Right, this.ClientSize.Height - internalPadding.Top - internalPadding.Bottom);

            if (wheelRectangle.Width > wheelRectangle.Height)
            {
                wheelRectangle.X += (wheelRectangle.Width - wheelRectangle.Height) / 2;
                wheelRectangle.Width = wheelRectangle.Height;
            }
            else
            {
                wheelRectangle.Y += (wheelRectangle.Height - wheelRectangle.Width) / 2;
                wheelRectangle.Height = wheelRectangle.Width;
            }

            return wheelRectangle;
        }

        /// <summary>
        /// Colours each pixel with the same hue and saturation formulas as PointToColor, using a
        /// centre at (128,128) and a radius of 128. Pixels beyond the radius are made transparent,
        /// so only the disc shows. Corner pixel (0,0), for example, lies at normalised distance
        /// sqrt(2).
        /// </summary>
        void RenderWheelBitmap()
        {
            Rectangle wheelRectangle = new Rectangle(0, 0, bitmapSize, bitmapSize);

            this.wheelBitmap = new Bitmap(bitmapSize, bitmapSize);
            using (Graphics g = Graphics.FromImage(wheelBitmap))
            {
                for (int iX = 0; iX < wheelBitmap.Width; iX++)
                {
                    for (int iY = 0; iY < wheelBitmap.Height; iY++)
                    {
                        double x = iX - (wheelRectangle.Width / 2);
                        double y = iY - (wheelRectangle.Height / 2);

                        double hue = Math.Atan2(y, x) * 180 / Math.PI + 90;
                        hue = (hue + 360) % 360;

                        x /= wheelRectangle.Width / 2;
                        y /= wheelRectangle.Height / 2;

                        double saturation = Math.Sqrt(x * x + y * y);

                        if (saturation > 1.0)
                        {
                            wheelBitmap.SetPixel(iX, iY, Color.Transparent);
                        }
                        else
                        {
                            WheelColorPicker.HSB hsb = new WheelColorPicker.HSB(hue, saturation, this.currentColor.Brightness);
                            Color color = hsb.ToRGB();
                            // SetPixel takes a Color, so the RGB value goes through its implicit
                            // conversion, which truncates each channel to a byte.
                            wheelBitmap.SetPixel(iX, iY, color);
                        }
                    }
                }
            }
        }
    }

    namespace WheelColorPicker
    {

        /// <summary>
        /// This struct encapsulates the coloring model based on color Hue, Saturation and Brightness.
        /// </summary>
        public struct HSB
        {
            private double hue;
            private double saturation;
            private double brightness;

            /// <summary>
            /// Out-of-range values are clamped rather than rejected: hue to [0, 360], and
            /// saturation and brightness to [0, 1]. For example, (400, -0.2, 0.5) becomes (360, 0,
            /// 0.5).
            /// </summary>
            public HSB(double h, double s, double b)
            {
                hue = h > 360 ? 360
                    : h < 0 ? 0
                    : h;

                saturation = s > 1 ? 1
                             : s < 0 ? 0
                             : s;

                brightness = b > 1 ? 1
                             : b < 0 ? 0
                             : b;
            }

            /// <summary>
            /// Hue denotes the colour's position on the colour wheel. It ranges from 0 to 360.
            /// 0 corresponds to red, 120 to green and 240 to blue.
            /// </summary>
            public double Hue
            {
                get
                {
                    return hue;
                }
                set
                {
                    hue = value > 360 ? 360
                          : value < 0 ? 0
                          : value;
                }
            }

            /// <summary>
            /// Saturation represents the amount the hue is mixed with dark or bright. It ranges from 0 to 1.
            /// 0 effectively represents a shade of gray and 1 represents a completely saturated, bright colour.
            /// </summary>
            public double Saturation
            {
                get
                {
                    return saturation;
                }
                set
                {
                    saturation = value > 1 ? 1
                                 : value < 0 ? 0
                                 : value;
                }
            }

            /// <summary>
            /// Brightness denotes the amount the color is mixed with white or black. It ranges from 0 to 1.
            /// 0 represents a completely black colour and 1 represents a white, highly bright colour.
            /// </summary>
            public double Brightness
            {
                get
                {
                    return brightness;
                }
                set
                {
                    brightness = value > 1 ? 1
                                 : value < 0 ? 0
                                 : value;
                }
            }

            /// <summary>
            /// Equality operator. Returns true if the two colors have the same values, false otherwise.
            /// </summary>
            /// <param name="item1">first HSB struct to compare</param>
            /// <param name="item2">second HSB struct to compare</param>
            /// <returns>true if the two colors have the same values</returns>
            public static bool operator ==(HSB item1, HSB item2)
            {
                return item1.Hue == item2.Hue && item1.Saturation == item2.Saturation && item1.Brightness == item2.Brightness;
            }

            public static bool operator !=(HSB item1, HSB item2)
            {
                return item1.Hue != item2.Hue || item1.Saturation != item2.Saturation || item1.Brightness != item2.Brightness;
            }

            /// <summary>
            /// Represents an empty color. This static field is read-only.
            /// </summary>
            public static readonly HSB Empty = new HSB();

            public override bool Equals(object obj)
            {
                // The GetType check makes any other type unequal, even if it holds the same
                // numbers.
                if (obj == null || GetType() != obj.GetType()) return false;
                return this == ((HSB)obj);
            }

            public override int GetHashCode()
            {
                return Hue.GetHashCode() ^ Saturation.GetHashCode() ^ Brightness.GetHashCode();
            }

            /// <summary>
            /// Converts the color from HSB to RGB coordinates
            /// </summary>
            /// <returns>the color in RGB coordinates</returns>
            public RGB ToRGB()
            {
                double r = 0;
                double g = 0;
                double b = 0;

                // With no saturation every channel equals the brightness, which gives a grey, and
                // the hue is ignored.
                if (this.saturation == 0)
                {
                    r = g = b = brightness;
                }
                else
                {
                    // The integer part of h picks one of six 60-degree sectors, and f is the
                    // position inside that sector. For hue 90, saturation 1 and brightness 1: h =
                    // 1.5, i = 1, f = 0.5, p = 0, q = 0.5 and t = 0.5, so case 1 gives r = 0.5, g
                    // = 1 and b = 0.
                    double h = hue / 60;                                            // h is now IN [0,6]
                    int i = (int)Math.Floor(h);                                     // largest integer <= h
                    double f = h - i;                                                // fractional part of h
                    double p = brightness * (1 - this.saturation);
                    double q = brightness * (1 - this.saturation * f);
                    double t = brightness * (1 - this.saturation * (1 - f));

                    switch (i)
                    {
                        case 0:
                        case 6:
                            r = brightness;
                            g = t;
                            b = p;
                            break;
                        case 1:
                            r = q;
                            g = brightness;
                            b = p;
                            break;
                        case 2:
                            r = p;
                            g = brightness;
                            b = t;
                            break;
                        case 3:
                            r = p;
                            g = q;
                            b = brightness;
                            break;
                        case 4:
                            r = t;
                            g = p;
                            b = brightness;
                            break;
                        case 5:
                            r = brightness;
                            g = p;
                            b = q;
                            break;
                    }
                }

                // The channels are scaled from [0, 1] to the 0 to 255 scale, so the example above
                // becomes RGB(127.5, 255, 0).
                return new RGB(r * 255, g * 255, b * 255);
            }
        }

        /// <summary>
        /// The channels are doubles with no clamping, and they are normally on the 0 to 255 scale
        /// that ToHSB and the Color conversion expect.
        /// </summary>
        public struct RGB
        {
            private double red;
            private double green;
            private double blue;

            public RGB(double red, double green, double blue)
            {
                this.red = red;
                this.green = green;
                this.blue = blue;
            }

            public double Red
            {
                get
                {
                    return red;
                }
                set
                {
                    red = value;
                }
            }

            public double Green
            {
                get
                {
                    return green;
                }
                set
                {
                    green = value;
                }
            }

            public double Blue
            {
                get
                {
                    return blue;
                }
                set
                {
                    blue = value;
                }
            }

            /// <summary>
            /// Represents an empty color. This static field is read-only.
            /// </summary>
            public static readonly RGB Empty = new RGB();

            /// <summary>
            /// Equality operator. Returns true if the two colours have the same values, false otherwise.
            /// </summary>
            /// <param name="item1">first color to compare</param>
            /// <param name="item2">second color to compare</param>
            public static bool operator ==(RGB item1, RGB item2)
            {
                // Channels count as equal when they differ by less than epsilon, so results of
                // floating-point arithmetic still match.
                return System.Math.Abs(item1.Red - item2.Red) < epsilon &&
                    System.Math.Abs(item1.Green - item2.Green) < epsilon &&
                    System.Math.Abs(item1.Blue - item2.Blue) < epsilon;
            }

            public static bool operator !=(RGB item1, RGB item2)
            {
                return System.Math.Abs(item1.Red - item2.Red) > epsilon ||
                    System.Math.Abs(item1.Green - item2.Green) > epsilon ||
                    System.Math.Abs(item1.Blue - item2.Blue) > epsilon;
            }

            public override bool Equals(object obj)
            {
                if (obj == null || GetType() != obj.GetType()) return false;
                return this == ((RGB)obj);
            }

            public override int GetHashCode()
            {
                return Red.GetHashCode() ^ Green.GetHashCode() ^ Blue.GetHashCode();
            }

            /// <summary>
            /// Normalises each channel to [0, 1], then takes the brightness as the largest channel
            /// and the saturation as 1 - min/max. For example, RGB(255, 0, 128) has red as max and
            /// green &lt; blue, so hue = 60 * (0 - 0.502) + 360, about 329.9, with saturation 1 and
            /// brightness 1.
            /// </summary>
            public HSB ToHSB()
            {
                double red = this.red / 255;
                double green = this.green / 255;
                double blue = this.blue / 255;

                double max = Math.Max(red, Math.Max(green, blue));
                double min = Math.Min(red, Math.Min(green, blue));

                //  compute hue
                double hue = 0;
                // Equal channels form a grey, which has no defined hue, so the hue is 0.
                if (max == min)
                {
                    hue = 0;
                }
                else if (max == red && green >= blue)
                {
                    // Red is tested before green and blue, so a tie goes to red. For example,
                    // RGB(255, 255, 0) gives 60 * (1 - 0) / 1 = 60.
                    hue = 60 * (green - blue) / (max - min);
                }
                else if (max == red && green < blue)
                {
                    hue = 60 * (green - blue) / (max - min) + 360;
                }
                else if (max == green)
                {
                    hue = 60 * (blue - red) / (max - min) + 120;
                }
                else if (max == blue)
                {
                    hue = 60 * (red - green) / (max - min) + 240;
                }

                //  compute saturation
                double saturation = (max == 0) ? 0.0 : (1.0 - (min / max));

                // Black gets saturation 0, so min / max never divides by zero. The HSB constructor
                // then clamps all three values.
                return new HSB(hue, saturation, max);
            }

            public static implicit operator System.Drawing.Color(RGB rgb)
            {
                // The byte cast truncates each channel, so 127.5 becomes 127, and alpha is always
                // fully opaque.
                return System.Drawing.Color.FromArgb(255, (byte)rgb.Red, (byte)rgb.Green, (byte)rgb.Blue);
            }

            const double epsilon = 0.00001;
        }
    }
}
