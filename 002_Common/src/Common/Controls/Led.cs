/*
 * Draws a status lamp with GDI+ in one of five shapes, filled with a 45-degree gradient. Setting
 * State picks the colours: On uses ForeColor, Off a fixed gray, and Blink starts a Windows Forms
 * timer. Each tick of that timer flips blinkLightOn and invalidates, so repaints alternate between
 * ForeColor and BlinkColorOff. OnPaint only turns on antialiasing and passes the client rectangle
 * to Draw, which can also render onto any other Graphics. The darker gradient end comes from
 * CalculateColor, which scales each channel through MixColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Common.Controls
{
	/// <summary>
	/// A GDI+ LED control. Supports different colors, blinking and different shapes..
	/// </summary>
	public class Led : Control
	{
		#region Type-Defines

		// available shape styles
		public enum LedStyle
		{
			Circular,
			Rectangular,
			Triangular,
			Octagon,
			Diamonds,
		}


		// current LED state
		public enum LedState
		{
			Off,
			On,
			Blink,
		}

		#endregion

		#region Fields
		/// <summary>
		/// Fill colour for the dark half of a blink cycle; the setter invalidates, so a change
		/// shows on the next paint even while blinking.
		/// </summary>
		private Color blinkColorOff = Color.Gray;
		#endregion


		#region Properties

		public Color BlinkColorOff 
		{ 
			get { return blinkColorOff; } 
			set
			{
				blinkColorOff = value;
				Invalidate();
			}
		}	

		/// <summary>
		/// Set/get current LED state.
		/// </summary>
		public LedState State 
		{
			get { return state; } 
			set
			{
				state = value;

				// Every state change restarts in the lit phase, so switching to Blink first shows
				// ForeColor for a full interval.
				blinkLightOn = true;

				if (state == LedState.Blink)
				{
					// The interval is copied into the timer only here, so a new BlinkInterval
					// takes effect the next time State is assigned.
					blinkTimer.Interval = BlinkInterval;
					blinkTimer.Start();
				}
				else
				{
					// Stopping the timer for On and Off keeps ticks from toggling a phase that is
					// not drawn.
					blinkTimer.Stop();
				}

				Invalidate();
			}
		}


		/// <summary>
		/// Set/get LED style.
		/// </summary>
		public LedStyle Style 
		{
			get { return style; } 
			set
			{
				style = value;
				Invalidate();
			}
		}


		/// <summary>
		/// Set/get blink interval when LED is in <see cref="LedState.Blink"/>
		/// state.
		/// </summary>
		public int BlinkInterval 
		{
			get { return blinkInterval; } 
			set
			{
				// Only stored; a running timer is not touched.
				blinkInterval = value;
			}
		}

		
		/// <summary>
		/// Blink light on/off.
		/// </summary>
		protected bool BlinkLightOn 
		{
			// Lets derived controls that paint themselves know which blink phase is current.
			get { return blinkLightOn; } 
		}

		#endregion

		#region Constructors

		public Led()
		{
			// ForeColor is the colour of On and of the lit blink phase; green unless changed.
			this.ForeColor = Color.Green;	
			// Creates the blink timer, which must exist before State is first set because the
			// setter starts or stops it. The styles below add double buffering against blink
			// flicker and repainting on resize. They also enable SupportsTransparentBackColor,
			// without which Windows Forms rejects the Transparent BackColor assigned next.
			InitializeComponent();
			
			// Update user style
			SetStyle(
				ControlStyles.DoubleBuffer | (
				ControlStyles.ResizeRedraw | (
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint)),
				true);

			// Transparent background
			this.BackColor = Color.Transparent;

		}

		#endregion

		#region Private Members



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns blinkTimer because the timer was created with this container, so
			// disposing it also releases the timer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// This function is called when state is equal to <see cref="LedState.Blink">Blink</see>
		/// and a defined time has elapsed. Use this funtion to trigger blinking.
		/// </summary>
		[Browsable(false)]
		protected virtual void BlinkTimerFct(object sender, EventArgs e)
		{
			try
			{
				// A tick already queued when State leaves Blink lands here; the check keeps it
				// from flipping the phase of a steady lamp. Any exception from the toggle is
				// swallowed.
				if (State == LedState.Blink)
				{
					// Toggle light
					blinkLightOn = !blinkLightOn;
					Invalidate();
				}
			}
			catch {}
		}


		/// <summary>
		/// Called to repaint LED.
		/// </summary>
		/// <param name="e">Paint event arguments.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// One pixel smaller than the client area, so the right and bottom edges of the shape
			// fall on the last visible pixel.
			RectangleF rec = new RectangleF(0.0F, 0.0F, Width-1, Height-1);
			
						
			// Antialiasing
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			// Draw
			Draw(e.Graphics, rec);
		}

		/// <summary>
		/// Draws the LED.
		/// </summary>
		/// <param name="Gr">Graphcis.</param>
		/// <param name="rc">Rectangular to fill in.</param>
		public void Draw(Graphics Gr, RectangleF rc)
		{
			// Any exception while drawing is swallowed, so a failed paint never raises out of
			// OnPaint.
			try
			{
				// Brush for LED
				LinearGradientBrush brush = null;

				// Backgroundbrush
				SolidBrush bkgrBrush = new SolidBrush(BackColor);
				// Background brush and border pen both use BackColor; with Transparent the parent
				// shows around the shape.
				Pen bordPen = new Pen(BackColor);

				// Change color for blinking pixel
				if (State == LedState.Blink && !blinkLightOn)
				{
					// Dark blink phase: gradient from BlinkColorOff to that colour scaled to 20%,
					// e.g. Gray (128,128,128) to (25,25,25).
					brush = new LinearGradientBrush(rc, BlinkColorOff, CalculateColor(BlinkColorOff , 20), 45.0F);
				}
				else if (State == LedState.Blink && blinkLightOn || State == LedState.On)
				{
					// Lit blink phase and On share this gradient: ForeColor to ForeColor at 60%,
					// e.g. Green (0,128,0) to (0,76,0).
					brush = new LinearGradientBrush(rc, this.ForeColor, CalculateColor(ForeColor, 60), 45.0F);
				}
				else
				{
					// Off ignores ForeColor: Gray to LightGray scaled to 20%, i.e. (42,42,42).
					brush = new LinearGradientBrush(rc, Color.Gray, CalculateColor(Color.LightGray, 20), 45.0F);
				}
			

				// Something ridiculous has happened - not very likely!
				if (brush != null)
				{
					// Transparent background
					Rectangle r = new Rectangle(0, 0, Width, Height);
					// Border and background are painted first so the shape lands on top of them.
					Gr.DrawRectangle(bordPen, r);
					Gr.FillRectangle(bkgrBrush, rc);
					

					// A Style value outside the enum matches no case and only the background is
					// drawn.
					switch (Style)
					{
						case LedStyle.Rectangular:
							Gr.FillRectangle(brush, rc);
							break;

						case LedStyle.Triangular:
						{
							// Apex at the top centre, base along the bottom edge; the last point
							// repeats the first to close the outline.
							PointF[] pts = new PointF[]
							{
								new PointF(rc.Left, rc.Bottom),
								new PointF(rc.Right, rc.Bottom),
								new PointF(rc.Left + (rc.Right-rc.Left) / 2.0F, rc.Top),
								new PointF(rc.Left, rc.Bottom)
							};
							Gr.FillPolygon(brush, pts);
						}
						break;

						case LedStyle.Octagon:
						{
							// Corners are cut at thirds of each side; for a rectangle 30 wide the
							// top edge runs from x=10 to x=20.
							PointF[] pts = new PointF[]
							{
								new PointF(rc.Left + (rc.Right-rc.Left) / 3.0F, rc.Top),
								new PointF(rc.Left + (rc.Right-rc.Left) / 3.0F * 2.0F, rc.Top),
								new PointF(rc.Right, rc.Top + (rc.Bottom-rc.Top) / 3.0F),
								new PointF(rc.Right, rc.Top + (rc.Bottom-rc.Top) / 3.0F * 2.0F),
								new PointF(rc.Left + (rc.Right-rc.Left) / 3.0F * 2.0F, rc.Bottom),
								new PointF(rc.Left + (rc.Right-rc.Left) / 3.0F, rc.Bottom),
								new PointF(rc.Left, rc.Top + (rc.Bottom-rc.Top) / 3.0F * 2.0F),
								new PointF(rc.Left, rc.Top + (rc.Bottom-rc.Top) / 3.0F),
							};
							Gr.FillPolygon(brush, pts);
						}
						break;

						case LedStyle.Diamonds:
						{
							// The four corners are the midpoints of the rectangle's sides.
							PointF[] pts = new PointF[]
							{
								new PointF(rc.Left + (rc.Right-rc.Left) / 2.0F, rc.Top),
								new PointF(rc.Right, rc.Top + (rc.Bottom-rc.Top) / 2.0F),
								new PointF(rc.Left + (rc.Right-rc.Left) / 2.0F, rc.Bottom),
								new PointF(rc.Left, rc.Top + (rc.Bottom-rc.Top) / 2.0F)
							};
							Gr.FillPolygon(brush, pts);
						}
						break;

						case LedStyle.Circular:
							// The ellipse fills rc, so a non-square control gives an oval.
							Gr.FillEllipse(brush, rc);
							break;
					}
					// GDI+ objects are released after each paint instead of waiting for the
					// garbage collector.
					bordPen.Dispose();
					bkgrBrush.Dispose();
					brush.Dispose();
				}				
			}
			catch {}
		}


		/// <summary>
		/// Calculates a new mixed color.
		/// </summary>
		public static Color CalculateColor(Color parColor, int parAlpha)
		{
			int alpha;
			double background;


			Color stdColor = parColor;

			// brigther LED if LED state on
			// darker LED if LED state blink off 
			background = 0;
			// A percentage of exactly 100 returns the colour unchanged.
			if (parAlpha != 100) 
			{
				// Clamping to 0..200 keeps d_alpha below between -1 and 1.
				alpha = Math.Min(parAlpha, 200);
				alpha = Math.Max(alpha, 0);
						
				double d_alpha = ((double) (alpha-100d)) / 100d; 
				if (d_alpha > 0) 
				{
					background = 255;
					d_alpha = 1-d_alpha;
				}
				else
				{
					background = 0;
					// Here the channel is blended toward black (background 0) with factor 1 +
					// (alpha-100)/100 = alpha/100, e.g. 60 gives 0.6.
					d_alpha = 1+d_alpha;
				}

				// The alpha channel is kept; only R, G and B are mixed.
				stdColor = Color.FromArgb(	parColor.A, 
											(byte) (MixColor(parColor.R, background, d_alpha)),
											(byte) MixColor(parColor.G, background, d_alpha), 
											(byte) MixColor(parColor.B, background, d_alpha));
			}

			return stdColor;
		}


		/// <summary>
		/// Mixes one value some with a factor to another value.
		/// </summary>
		public static double MixColor(double parForeground, double parBackground, double parMixFactor)
		{
			// Linear blend: factor 0 yields the background, 1 the foreground, e.g. (128, 0, 0.6)
			// gives 76.8. Clamping to 0..255 keeps the caller's byte cast from wrapping.
			double result = parBackground + parMixFactor * (parForeground-parBackground);
			result = Math.Min(result, 255);
			result = Math.Max(result, 0);
			return (result);
		}
	

		/// <summary>
		/// The timer lives in components so Dispose releases it, and Tick is wired to
		/// BlinkTimerFct; 400 ms matches the BlinkInterval default.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.blinkTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// blinkTimer
			// 
			this.blinkTimer.Interval = 400;
			this.blinkTimer.Tick += new System.EventHandler(this.BlinkTimerFct);
			// 
			// Led
			// 
			this.Name = "Led";
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Members

		// state of the LED
		private LedState state;

		// style of the LED
		private LedStyle style;

		// timer to trigger blinking
		private System.Windows.Forms.Timer blinkTimer;
		private int blinkInterval = 400;
		/// <summary>
		/// Current blink phase: true means ForeColor is drawn.
		/// </summary>
		private bool blinkLightOn;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

	}
}
