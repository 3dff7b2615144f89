/*
 * Shows a borderless splash window on its own STA thread with its own message loop, so the window
 * keeps painting while the starting thread is busy. ShowSplash starts that thread and waits until
 * the form exists. The static Description, ProgressMax and ProgressCurrent setters store their
 * values and push repaints across threads with Invoke. HideSplash closes the form on the splash
 * thread, with or without a fade out, and then joins that thread. The static fields are shared
 * between the caller and the splash thread, and showing and hiding are serialized on lockObject.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DaliControl.Resources.SplashScreen;

namespace DaliControl.Forms
{
	public partial class SplashForm : Form
	{
		static SplashForm instance = null;

		static Thread splashThread = null;

		static object lockObject = new object();
		/// <summary>
		/// Marked volatile so that the waiting loop in ShowSplash sees the write made on the splash
		/// thread.
		/// </summary>
		static volatile bool splashFormCreated = false;

		private readonly FormFader fader;

		static int progressMax = 100;
		static int progressCurrent = 0;

		delegate void FormCloser(bool immediate);

		/// <summary>
		/// Changes the form's opacity over FadeTime in 20 ms timer steps, which gives ten steps for
		/// 200 ms.
		/// </summary>
		class FormFader : IDisposable
		{
			public const int FadeTime = 200;
			const int timerInterval = 20;

			int currentTimerTick;
			double currentOpacity;

			readonly Form form;

			System.Windows.Forms.Timer timer;
			bool isDisposed;
			bool fadeIn = true;

			public FormFader(Form form)
			{
				this.form = form;

				this.timer = new System.Windows.Forms.Timer();
				this.timer.Interval = timerInterval;
				this.timer.Tick += timer_Tick;
			}

			void timer_Tick(object sender, EventArgs e)
			{
				currentTimerTick++;
				// Opacity follows the elapsed time. At tick 3, 60 ms have passed, which gives 0.3
				// when fading in and 0.7 when fading out. The timer stops once opacity reaches 0
				// or 1.
				int currentTime = currentTimerTick * timer.Interval;

				double newOpacity;
				if (fadeIn)
				{
					newOpacity = (double)currentTime / FormFader.FadeTime;
					if (newOpacity >= 1d)
					{
						newOpacity = 1d;
						timer.Stop();
					}
				}
				else
				{
					newOpacity = 1d - (double)currentTime / FormFader.FadeTime;
					if (newOpacity <= 0d)
					{
						newOpacity = 0d;
						timer.Stop();
					}
				}
				if (currentOpacity != newOpacity)
				{
					currentOpacity = newOpacity;
					form.Opacity = newOpacity;
				}
			}

			/// <summary>
			/// Resets the tick count and sets the starting opacity at once, so a fade out that
			/// begins partway through a fade in first jumps to full opacity.
			/// </summary>
			public void Start(bool fadeIn)
			{
				currentTimerTick = 0;
				this.fadeIn = fadeIn;
				if (fadeIn)
				{
					currentOpacity = 0;
					timer.Start();
				}
				else
				{
					currentOpacity = 1;
					timer.Start();
				}
				form.Opacity = currentOpacity;
			}


			~FormFader()
			{
				if (isDisposed == false)
				{
					DisposeCore();
				}
			}
			public void Dispose()
			{
				if (isDisposed == false)
				{
					DisposeCore();
					isDisposed = true;
					GC.SuppressFinalize(this);
				}
			}

			/// <summary>
			/// Unhooks the tick handler before disposing the timer so that no late tick touches the
			/// form.
			/// </summary>
			void DisposeCore()
			{
				this.timer.Tick -= timer_Tick;
				this.timer.Dispose();
			}
		}

		private SplashForm()
		{
			InitializeComponent();

			BackgroundImage = SplashScreen.BackgroundImage;
			Region = CreateRegionFromBitmap(SplashScreen.WindowMask);

			fader = new FormFader(this);
			// The form starts fully transparent and fades in. The constructor runs on the splash
			// thread, so that thread's message loop drives the timer.
			fader.Start(true);

			labelText.Text = SplashScreen.StartingUp;
		}

		/// <summary>
		/// The window shape: every pixel of the mask that is not fully transparent, joined row by
		/// row from runs of such pixels.
		/// </summary>
		private static Region CreateRegionFromBitmap(Bitmap mask)
		{
			Region region = new Region(Rectangle.Empty);
			for (int y = 0; y < mask.Height; y++)
			{
				int x = 0;
				while (x < mask.Width)
				{
					if (mask.GetPixel(x, y).A == 0)
					{
						x++;
						continue;
					}
					int start = x;
					while (x < mask.Width && mask.GetPixel(x, y).A != 0)
						x++;
					region.Union(new Rectangle(start, y, x - start, 1));
				}
			}
			return region;
		}

		private void panelProgressBar_Paint(object sender, PaintEventArgs e)
		{
			// The fraction is clamped to 1. For example, 30 of 100 on a 200 pixel panel fills 60
			// pixels. A zero, negative or NaN fraction draws nothing.
			float progressFraction = (float)progressCurrent / progressMax;
			if (progressFraction > 1d)
			{
				progressFraction = 1f;
			}
			int progressWidth = (int)(progressFraction * panelProgressBar.Width);
			if (progressFraction > 0)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(128, Color.White)))
				{
					e.Graphics.FillRectangle(brush, new Rectangle(0, 0, progressWidth, panelProgressBar.Height));
				}
			}
		}

		public static void ShowSplash()
		{
			Monitor.Enter(lockObject);
			try
			{
				if (splashThread == null)
				{
					// Windows Forms needs an STA thread. The UI culture is copied so the splash
					// loads the same localized resources as the caller.
					splashFormCreated = false;
					splashThread = new Thread(delegate()
					{
						instance = new SplashForm();

						splashFormCreated = true;

						Application.Run(instance);
					});
					splashThread.SetApartmentState(ApartmentState.STA);
					splashThread.Name = "SplashThread";
					splashThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					splashThread.Start();

					// Wait until the new splash form has created itself
					while (splashFormCreated == false)
					{
						// Polls every 10 ms. Once the loop ends, instance is set, so later setters
						// and HideSplash can reach the form.
						Thread.Sleep(10);
					}
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}
		public static void HideSplash()
		{
			HideSplash(false);
		}
		public static void HideSplash(bool immediate)
		{
			Monitor.Enter(lockObject);
			try
			{
				if (instance != null)
				{
					if (instance.InvokeRequired)
					{
						// Closing must run on the splash thread, which owns the form, so a caller
						// on another thread marshals the call through Invoke.
						instance.Invoke(new SplashForm.FormCloser(instance.CloseForm), new object[] { immediate });
					}
					else
					{
						instance.CloseForm(immediate);
					}

					// Join returns when Application.Run ends, which happens when the form closes;
					// after a fade that is about 220 ms later. Clearing both fields lets a later
					// ShowSplash start a new thread.
					splashThread.Join();
					splashThread = null;
					instance = null;
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// Releases the fade timer together with the form.
			fader.Dispose();
		}

		private void CloseForm(bool immediate)
		{
			if (immediate)
			{
				Close();
			}
			else
			{
				// Starts the fade out, then a helper thread waits FadeTime plus 20 ms, 220 ms in
				// total, before closing, so the close comes after the last fade tick. The wait
				// runs off the splash thread so that thread's message loop keeps driving the fade.
				fader.Start(false);
				Thread windowWaitThread = new Thread(delegate()
				{
					Thread.Sleep(FormFader.FadeTime + 20);
					if (instance.InvokeRequired)
					{
						instance.Invoke(new MethodInvoker(Close));
					}
					else
					{
						instance.Close();
					}
				});
				windowWaitThread.SetApartmentState(ApartmentState.STA);
				windowWaitThread.Name = "SplashWaitThread";
				windowWaitThread.Start();
			}
		}

		static string description;
		/// <summary>
		/// Stores the text and pushes it into the label through Invoke when the caller is not on
		/// the splash thread.
		/// </summary>
		public static string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
				SetDescription(value);
			}
		}

		private static void SetDescription(string description)
		{
			if (splashThread != null)
			{
				if (instance != null)
				{
					if (instance.labelText.InvokeRequired)
					{
						instance.labelText.Invoke((MethodInvoker)delegate { instance.labelText.Text = description; });
					}
				}
			}
		}

		/// <summary>
		/// The paint handler reads progressMax and progressCurrent directly, so storing a value and
		/// refreshing the panel is enough to redraw the bar.
		/// </summary>
		public static int ProgressMax
		{
			get
			{
				return progressMax;
			}
			set
			{
				progressMax = value;
				SetProgressMax(value);
			}
		}

		private static void SetProgressMax(int progressMax)
		{
			if (splashThread != null)
			{
				if (instance != null)
				{
					if (instance.panelProgressBar.InvokeRequired)
					{
						instance.panelProgressBar.Invoke((MethodInvoker)delegate { instance.panelProgressBar.Refresh(); });
					}
				}
			}
		}

		/// <summary>
		/// Triggers the same panel refresh as ProgressMax. The refresh ignores its argument and
		/// repaints from the stored fields.
		/// </summary>
		public static int ProgressCurrent
		{
			get
			{
				return progressCurrent;
			}
			set
			{
				progressCurrent = value;
				SetProgressMax(value);
			}
		}

		private static void SetProgressCurrent(int progressCurrent)
		{
			if (splashThread != null)
			{
				if (instance != null)
				{
					if (instance.panelProgressBar.InvokeRequired)
					{
						instance.panelProgressBar.Invoke((MethodInvoker)delegate { instance.panelProgressBar.Refresh(); });
					}
				}
			}
		}
	}
}
