/*
 * The look of the service window's DockPanel. DockPanelSuite 3 needs a theme with all its drawing
 * factories before a panel is shown, and none is served with it, so the module brings its own
 * plain one: tabs, captions, auto-hide tabs, splitters, dock indicators and the drag outline,
 * drawn in the system colours.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Common.Panels
{
	/// <summary>
	/// Theme whose constructor puts a Factories object into every drawing-factory slot of the
	/// Extender. The nested classes below do the drawing and hit testing.
	/// </summary>
	public class DockTheme : ThemeBase
	{
		public DockTheme()
		{
			// One Factories instance fills all eleven slots because it implements every factory
			// interface; it has no fields, so each slot gets the same object.
			Factories factories = new Factories();
			Extender.DockPaneCaptionFactory = factories;
			Extender.DockPaneStripFactory = factories;
			Extender.AutoHideStripFactory = factories;
			Extender.AutoHideWindowFactory = factories;
			Extender.DockWindowFactory = factories;
			Extender.WindowSplitterControlFactory = factories;
			Extender.DockPaneSplitterControlFactory = factories;
			Extender.DockIndicatorFactory = factories;
			Extender.PaneIndicatorFactory = factories;
			Extender.PanelIndicatorFactory = factories;
			Extender.DockOutlineFactory = factories;
		}

		/// <summary>
		/// Centres text both ways on a single line, cutting off long text with an ellipsis. The
		/// caption title removes HorizontalCenter from it and uses Left instead.
		/// </summary>
		private const TextFormatFlags CenteredText = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;

		private static string TabText(IDockContent content)
		{
			return content.DockHandler.TabText;
		}

		private class Factories : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
			DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockWindowFactory,
			DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
			DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
			DockPanelExtender.IDockOutlineFactory
		{
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
			public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
			public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
			public SplitterBase CreateSplitterControl(ISplitterHost host) { return new Splitter(host); }
			/// <summary>
			/// The pane splitter and the dock indicator are the library's own classes unchanged;
			/// the other factories return this theme's classes.
			/// </summary>
			public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
			public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
			/// <summary>
			/// The theme argument is ignored; the indicator draws itself in system colours.
			/// </summary>
			public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PaneIndicator(); }
			public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PanelIndicator(style); }
			public DockOutlineBase CreateDockOutline() { return new Outline(); }
		}

		private class Window : DockWindow
		{
			public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
			{
			}
		}

		/// <summary>
		/// The window a hidden pane slides out in: the pane fills it, the splitter lies on the side
		/// towards the middle of the DockPanel.
		/// </summary>
		private class AutoHideWindow : DockPanel.AutoHideWindowControl
		{
			public AutoHideWindow(DockPanel panel) : base(panel)
			{
			}

			/// <summary>
			/// Places the splitter on the side facing the middle of the DockPanel, for example on
			/// the right edge of a window hidden at the left.
			/// </summary>
			protected override void OnLayout(LayoutEventArgs levent)
			{
				switch (DockState)
				{
					case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
					case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
					case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
					case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
				}
				// Only the active pane is placed in the visible rectangle. Every other pane is
				// moved left by its full width; with a shown width of 200 at x 0, it goes to x
				// -200 and stays out of sight.
				Rectangle shown = DisplayingRectangle;
				foreach (Control control in Controls)
				{
					DockPane pane = control as DockPane;
					if (pane != null)
						pane.Bounds = pane == ActivePane ? shown : new Rectangle(-shown.Width, shown.Y, shown.Width, shown.Height);
				}
				// Base layout runs after the splitter and panes are placed.
				base.OnLayout(levent);
			}
		}

		/// <summary>
		/// The splitter of a dock window or of the auto-hide window; dragging it resizes the host.
		/// </summary>
		private class Splitter : SplitterBase
		{
			private readonly ISplitterHost host;

			public Splitter(ISplitterHost host)
			{
				this.host = host;
				BackColor = SystemColors.Control;
			}

			protected override int SplitterSize
			{
				// Dock windows and the auto-hide window take different splitter thicknesses from
				// the theme's Measures.
				get { return host.IsDockWindow ? host.DockPanel.Theme.Measures.SplitterSize : host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
			}

			protected override void StartDrag()
			{
				// The drag starts from the splitter's own rectangle in screen coordinates, which
				// the DockPanel uses as the start of the resize.
				host.DockPanel.BeginDrag(host, RectangleToScreen(ClientRectangle));
			}
		}

		/// <summary>
		/// The caption of a tool window pane: its text, a button to hide the pane to the side (or
		/// back) and a close button. Dragging the caption moves the pane.
		/// </summary>
		private class Caption : DockPaneCaptionBase
		{
			public Caption(DockPane pane) : base(pane)
			{
				// Double buffering together with repainting on every resize keeps the caption from
				// flickering as panes are resized.
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			/// <summary>
			/// Square button as tall as the caption at its right end. With Width 200 and Height 20
			/// it spans x 180 to 200.
			/// </summary>
			private Rectangle CloseButton { get { return new Rectangle(Width - Height, 0, Height, Height); } }
			/// <summary>
			/// Lies just left of the close button, at x 160 to 180 in the same example. A floating
			/// pane gets width 0, so Contains never hits it and the title reaches the close button.
			/// </summary>
			private Rectangle AutoHideButton { get { return new Rectangle(Width - 2 * Height, 0, DockPane.IsFloat ? 0 : Height, Height); } }

			protected override int MeasureHeight()
			{
				// Caption height is the font height plus 6 pixels.
				return Font.Height + 6;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				bool active = DockPane.IsActivated;
				Color text = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
				e.Graphics.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
				// Title runs from x 4 up to the auto-hide button, so it is 156 pixels wide in the
				// example above; longer text ends in an ellipsis.
				Rectangle title = new Rectangle(4, 0, AutoHideButton.Left - 4, Height);
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, title, text, (CenteredText & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Left);
				TextRenderer.DrawText(e.Graphics, "x", Font, CloseButton, text, CenteredText);
				if (!DockPane.IsFloat)
					TextRenderer.DrawText(e.Graphics, DockPane.IsAutoHide ? "[]" : "_", Font, AutoHideButton, text, CenteredText);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				// Only left clicks on the two buttons are handled here. Every other press goes to
				// the base class, so dragging the caption still moves the pane.
				if (e.Button == MouseButtons.Left && CloseButton.Contains(e.Location))
					DockPane.CloseActiveContent();
				else if (e.Button == MouseButtons.Left && AutoHideButton.Contains(e.Location))
					DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
				else
					base.OnMouseDown(e);
			}

			protected override void OnRefreshChanges()
			{
				// Any change the DockPane reports is shown by repainting the whole caption.
				Invalidate();
			}
		}

		/// <summary>
		/// The tabs of a pane, left to right; a tool window pane shows them only when it holds more
		/// than one window.
		/// </summary>
		private class Strip : DockPaneStripBase
		{
			public Strip(DockPane pane) : base(pane)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

			protected override int MeasureHeight()
			{
				// A height of 0 hides the strip. A tool window pane with one tab gets 0, with two
				// tabs Font.Height + 8; a document pane always shows it.
				return IsDocument || Tabs.Count > 1 ? Font.Height + 8 : 0;
			}

			protected override void EnsureTabVisible(IDockContent content)
			{
				// Tabs are never scrolled, so this only repaints; tabs beyond the strip's width
				// are cut off.
				Invalidate();
			}

			protected override int HitTest(Point point)
			{
				// Returns the index of the first tab whose bounds contain the point, or -1 if none
				// does.
				for (int i = 0; i < Tabs.Count; i++)
					if (GetTabBounds(Tabs[i]).Contains(point))
						return i;
				return -1;
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				// Bounds are rebuilt on each call by walking the tabs from the left. Each tab is
				// its text width plus 16, with 2 pixels between tabs. Text widths of 40 and 60
				// give the first tab x 2, width 56, and the second x 60, width 76.
				int x = 2;
				foreach (Tab t in Tabs)
				{
					int width = TextRenderer.MeasureText(TabText(t.Content), Font).Width + 16;
					if (t == tab)
						return new Rectangle(x, IsDocument ? 2 : 0, width, Height - 2);
					x += width + 2;
				}
				// A tab that is not in Tabs gets an empty rectangle.
				return Rectangle.Empty;
			}

			public override GraphicsPath GetOutline(int index)
			{
				GraphicsPath path = new GraphicsPath();
				// Whatever the index, the outline is the whole pane in screen coordinates.
				path.AddRectangle(DockPane.RectangleToScreen(DockPane.ClientRectangle));
				return path;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.Control);
				foreach (Tab tab in Tabs)
				{
					Rectangle bounds = GetTabBounds(tab);
					// The tab of the active content is filled in the window colour, the others
					// lighter grey.
					bool selected = tab.Content == DockPane.ActiveContent;
					using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.ControlLight))
						e.Graphics.FillRectangle(back, bounds);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
					TextRenderer.DrawText(e.Graphics, TabText(tab.Content), Font, bounds, SystemColors.ControlText, CenteredText);
				}
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}
		}

		/// <summary>
		/// The tabs of the hidden panes along the four edges of the DockPanel; pointing at a tab
		/// slides its window out.
		/// </summary>
		private class AutoHideStrip : AutoHideStripBase
		{
			/// <summary>
			/// TabBounds walks the sides in this order: top, bottom, left, right.
			/// </summary>
			private static readonly DockState[] sides = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };

			public AutoHideStrip(DockPanel panel) : base(panel)
			{
				SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			}

			/// <summary>
			/// Lazy iterator recomputed on every call, so GetTabBounds, HitTest and OnPaint always
			/// see the same layout.
			/// </summary>
			private IEnumerable<KeyValuePair<Tab, Rectangle>> TabBounds()
			{
				foreach (DockState side in sides)
				{
					Rectangle strip = GetTabStripRectangle(side);
					bool vertical = side == DockState.DockLeftAutoHide || side == DockState.DockRightAutoHide;
					// Along a side, tabs start 2 pixels from the start of the strip. Each is its
					// text width plus 16 long with a 2-pixel gap, and each pane adds 8 more. On a
					// left strip at top 30, tabs with text widths 50 and 70 sit at 32 (length 66)
					// and 100 (length 86), and the next pane starts at 196.
					int position = (vertical ? strip.Top : strip.Left) + 2;
					foreach (Pane pane in GetPanes(side))
					{
						foreach (Tab tab in pane.AutoHideTabs)
						{
							int length = TextRenderer.MeasureText(TabText(tab.Content), Font).Width + 16;
							yield return new KeyValuePair<Tab, Rectangle>(tab, vertical ? new Rectangle(strip.Left, position, strip.Width, length)
								: new Rectangle(position, strip.Top, length, strip.Height));
							position += length + 2;
						}
						position += 8;
					}
				}
			}

			protected override int MeasureHeight()
			{
				return Font.Height + 8;
			}

			/// <summary>
			/// The strip spans the whole DockPanel and is cut to its edges by a region, which Mono
			/// does not apply to child windows; lying beneath the dock windows it shows only at the
			/// edges they leave free.
			/// </summary>
			protected override void OnLayout(LayoutEventArgs levent)
			{
				// The last index in Controls is the bottom of the z-order, so SendToBack runs only
				// when the strip is not already there.
				base.OnLayout(levent);
				if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
					SendToBack();
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				foreach (KeyValuePair<Tab, Rectangle> bounds in TabBounds())
					if (bounds.Key == tab)
						return bounds.Value;
				return Rectangle.Empty;
			}

			protected override IDockContent HitTest(Point point)
			{
				foreach (KeyValuePair<Tab, Rectangle> bounds in TabBounds())
					if (bounds.Value.Contains(point))
						return bounds.Key.Content;
				// Null means no tab is under the point.
				return null;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.Control);
				foreach (KeyValuePair<Tab, Rectangle> bounds in TabBounds())
				{
					Rectangle r = bounds.Value;
					e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					using (StringFormat format = new StringFormat())
					{
						format.Alignment = format.LineAlignment = StringAlignment.Center;
						GraphicsState state = e.Graphics.Save();
						// A vertical tab is recognised by being taller than wide.
						if (r.Height > r.Width)
						{
							// the tabs at the left and right edge are written top down
							e.Graphics.TranslateTransform(r.Right, r.Top);
							e.Graphics.RotateTransform(90);
							// After moving the origin to the tab's top-right corner and turning by
							// 90 degrees, the box is swapped to length by thickness. A tab at (0,
							// 40, 24, 66) is drawn as a 66 by 24 box from the new origin.
							r = new Rectangle(0, 0, r.Height, r.Width);
						}
						e.Graphics.DrawString(TabText(bounds.Key.Content), Font, SystemBrushes.ControlText, r, format);
						// Restoring the saved state undoes the rotation before the next tab is
						// drawn.
						e.Graphics.Restore(state);
					}
				}
			}
		}

		/// <summary>
		/// The cross in the middle of a pane while a window is dragged: dock to one of its sides or
		/// into it (Fill).
		/// </summary>
		private class PaneIndicator : Control, DockPanel.IPaneIndicator
		{
			/// <summary>
			/// The indicator is a 3 by 3 grid of 24-pixel cells. Five of them form a cross, and
			/// parts gives each cell its dock style.
			/// </summary>
			private const int Part = 24;
			private static readonly KeyValuePair<DockStyle, Rectangle>[] parts = {
				new KeyValuePair<DockStyle, Rectangle>(DockStyle.Top, new Rectangle(Part, 0, Part, Part)),
				new KeyValuePair<DockStyle, Rectangle>(DockStyle.Left, new Rectangle(0, Part, Part, Part)),
				new KeyValuePair<DockStyle, Rectangle>(DockStyle.Fill, new Rectangle(Part, Part, Part, Part)),
				new KeyValuePair<DockStyle, Rectangle>(DockStyle.Right, new Rectangle(2 * Part, Part, Part, Part)),
				new KeyValuePair<DockStyle, Rectangle>(DockStyle.Bottom, new Rectangle(Part, 2 * Part, Part, Part)) };
			private readonly GraphicsPath path = new GraphicsPath();
			private DockStyle status = DockStyle.None;

			public PaneIndicator()
			{
				Size = new Size(3 * Part, 3 * Part);
				foreach (KeyValuePair<DockStyle, Rectangle> part in parts)
					path.AddRectangle(part.Value);
				// The region clips the 72 by 72 control to the cross, so its four corners show
				// what lies beneath.
				Region = new Region(path);
			}

			public GraphicsPath DisplayingGraphicsPath { get { return path; } }

			public DockStyle Status
			{
				get { return status; }
				// Setting Status repaints so the highlighted cell follows the cursor.
				set { status = value; Invalidate(); }
			}

			public DockStyle HitTest(Point pt)
			{
				// The point arrives in screen coordinates; outside the five cells the answer is
				// None.
				Point client = PointToClient(pt);
				foreach (KeyValuePair<DockStyle, Rectangle> part in parts)
					if (part.Value.Contains(client))
						return part.Key;
				return DockStyle.None;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				foreach (KeyValuePair<DockStyle, Rectangle> part in parts)
					DrawTarget(e.Graphics, part.Value, part.Key, part.Key == status);
			}
		}

		/// <summary>
		/// A target at an edge of the DockPanel: dock to that edge of the whole panel.
		/// </summary>
		private class PanelIndicator : Control, DockPanel.IPanelIndicator
		{
			private readonly DockStyle style;
			private DockStyle status = DockStyle.None;

			public PanelIndicator(DockStyle style)
			{
				this.style = style;
				Size = new Size(24, 24);
			}

			public DockStyle Status
			{
				get { return status; }
				set { status = value; Invalidate(); }
			}

			public DockStyle HitTest(Point pt)
			{
				// A hidden indicator never reports a hit.
				return Visible && ClientRectangle.Contains(PointToClient(pt)) ? style : DockStyle.None;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				DrawTarget(e.Graphics, ClientRectangle, style, status == style);
			}
		}

		/// <summary>
		/// One drop target: a box with the part of it filled where the window would go.
		/// </summary>
		private static void DrawTarget(Graphics g, Rectangle r, DockStyle style, bool hot)
		{
			g.FillRectangle(hot ? SystemBrushes.Highlight : SystemBrushes.Window, r);
			g.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			// The inner box is inset 5 pixels. For a 24 by 24 target it is 14 by 14 with half 7,
			// so Bottom fills from y + 7 with height 7. Fill and None leave the whole inner box
			// filled.
			Rectangle inner = Rectangle.Inflate(r, -5, -5);
			int half = inner.Width / 2;
			switch (style)
			{
				case DockStyle.Top: inner.Height = half; break;
				case DockStyle.Bottom: inner.Y += half; inner.Height = half; break;
				case DockStyle.Left: inner.Width = half; break;
				case DockStyle.Right: inner.X += half; inner.Width = half; break;
			}
			g.FillRectangle(hot ? SystemBrushes.HighlightText : SystemBrushes.ActiveCaption, inner);
		}

		/// <summary>
		/// Shows where a dragged window would land: a see-through box over that place.
		/// </summary>
		private class Outline : DockOutlineBase
		{
			private DragForm form;

			protected override void OnShow()
			{
				// The form is created on first show and reused until OnClose drops it.
				if (form == null)
				{
					form = new DragForm();
					form.BackColor = SystemColors.Highlight;
					form.Opacity = 0.5;
				}
				form.Bounds = Place();
				form.Show(false);
			}

			protected override void OnClose()
			{
				if (form != null)
				{
					form.Close();
					form = null;
				}
			}

			private Rectangle Place()
			{
				// Without a dock target, the outline shows where the floating window would be.
				if (DockTo == null)
					return FloatWindowBounds;
				Rectangle area = DockTo.RectangleToScreen(DockTo.ClientRectangle);
				// A pane target gives half of its area, the whole panel a third. Docking Right on
				// a 900-pixel-wide panel gives x + 600 and width 300; Bottom on a 400-pixel-high
				// pane gives y + 200 and height 200. Fill keeps the whole area.
				int part = DockTo is DockPane ? 2 : 3;
				switch (Dock)
				{
					case DockStyle.Top: area.Height /= part; break;
					case DockStyle.Bottom: area.Y += area.Height - area.Height / part; area.Height /= part; break;
					case DockStyle.Left: area.Width /= part; break;
					case DockStyle.Right: area.X += area.Width - area.Width / part; area.Width /= part; break;
				}
				return area;
			}
		}
	}
}
