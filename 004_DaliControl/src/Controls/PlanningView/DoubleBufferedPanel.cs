/*
 * Paints only through its OwnerPaint subscribers: it handles WM_PAINT itself, reports the
 * background as already erased and draws nothing of its own. The arrow keys count as input keys.
 * Key and wheel input is raised again through the panel's own events. For DevExpress tooltips, the
 * panel asks its GetToolTipObjectInfo subscribers what to show at a point.
 */
namespace DaliControl.Controls.PlanningView {
	using DevExpress.Utils;
	using DevExpress.Utils.Drawing;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
  using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DaliControl.Util.Interop;
	using PaintEventArgs = System.Windows.Forms.PaintEventArgs;

	public class DoubleBufferedPanel : PanelControl, IToolTipControlClient {
		public DoubleBufferedPanel() {
			// Selectable lets the panel take focus, so key events reach it. Opaque and
			// AllPaintingInWmPaint stop the base class from painting a background of its own.
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.Opaque, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
			// Gives problems with WPF user control (alpha-colour-issue)
			this.DoubleBuffered = false;
			this.BorderStyle = BorderStyles.NoBorder;
		}

		public void ResetMouseEventArgs() {
			base.ResetMouseEventArgs();
		}

		/// <summary>
		/// Without this, the arrow keys would be used for focus navigation and would never reach
		/// OnKeyDown or the KeyDown event.
		/// </summary>
		protected override Boolean IsInputKey(Keys keyData) {
			switch (keyData) {
				case Keys.Down:
				case Keys.Up:
				case Keys.Left:
				case Keys.Right:
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}

		/// <summary>
		/// Makes the protected DoubleBuffered property public.
		/// </summary>
		public new bool DoubleBuffered {
			get { return base.DoubleBuffered; }
			set { base.DoubleBuffered = value; }
		}

		/// <summary>
		/// These events share their names with inherited Control events, so code that holds a
		/// DoubleBufferedPanel reference subscribes to these. Each one is raised after the base
		/// handler in the matching override.
		/// </summary>
		[Category("Key"), Browsable(true)]
		public event EventHandler<KeyPressEventArgs> KeyPress;

		[Category("Key"), Browsable(true)]
		public event EventHandler<KeyEventArgs> KeyDown;

		[Category("Key"), Browsable(true)]
		public event EventHandler<KeyEventArgs> KeyUp;

		[Category("Mouse"), Browsable(true)]
		public event EventHandler<MouseEventArgs> MouseWheel;

		[Category("Action"), Browsable(true)]
		public event GetToolTipObjectInfoEventHandler GetToolTipObjectInfo;

		public event EventHandler<PaintEventArgs> OwnerPaint;

		protected override void OnKeyPress(KeyPressEventArgs e) {
			base.OnKeyPress(e);
			if (KeyPress != null) {
				KeyPress(this, e);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (KeyDown != null) {
				KeyDown(this, e);
			}
		}

		protected override void OnKeyUp(KeyEventArgs e) {
			base.OnKeyUp(e);
			if (KeyUp != null) {
				KeyUp(this, e);
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			if (MouseWheel != null) {
				MouseWheel(this, e);
			}
		}

		/// <summary>
		/// Returns null when there is no subscriber, or when the subscriber leaves Info unset; in
		/// that case no tooltip is shown.
		/// </summary>
		protected virtual ToolTipControlInfo OnGetObjectInfo(Point point) {
			if (GetToolTipObjectInfo != null) {
				GetToolTipObjectInfoEventArgs args = new GetToolTipObjectInfoEventArgs(point);
				GetToolTipObjectInfo(this, args);
				return args.Info;
			}
			return null;
		}

		#region DisableTransparency
		protected override bool AllowTotalTransparency { get { return true; } }

		protected override void WndProc(ref Message m) {
			switch (m.Msg) {
				case Win32.WM_PAINT:
					Win32.PAINTSTRUCT ps = new Win32.PAINTSTRUCT();
					Win32.RECT rc;
					// rc is read before Invalidate, so the PaintEventArgs clip is the region
					// Windows asked to repaint.
					Win32.GetUpdateRect(this.Handle, out rc, false);

					this.Invalidate();
					IntPtr hdc = Win32.BeginPaint(this.Handle, out ps);
					using (Graphics g = Graphics.FromHdc(hdc)) {
						using (PaintEventArgs pe = new PaintEventArgs(g, rc)) {
							try {
								if (OwnerPaint != null) {
									OwnerPaint(this, pe);
								}
								// A result of zero marks WM_PAINT as handled. EndPaint runs in
								// finally, so the paint DC is released even if a handler throws.
								m.Result = (IntPtr)0;
							}
							finally {
								Win32.EndPaint(this.Handle, ref ps);
							}
						}
					}
					break;
				case Win32.WM_ERASEBKGND:
					// Returning 1 tells Windows the background is already erased, so nothing
					// clears it first. OwnerPaint must therefore cover the whole area it is given.
					m.Result = (IntPtr)1;
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// Left empty so the base panel draws nothing over the owner's painting.
		/// </summary>
		protected override void DrawPanel(GraphicsCache cache, GroupObjectInfoArgs info) {
		}

		#endregion

		#region IToolTipControlClient  Members
		public ToolTipControlInfo GetObjectInfo(Point point) {
			return OnGetObjectInfo(point);
		}
		/// <summary>
		/// Always true, so DevExpress tooltips always query GetObjectInfo.
		/// </summary>
		public bool ShowToolTips {
			get { return true; }
		}
		#endregion
	}

	/// <summary>
	/// The panel passes the mouse point in, and a handler answers through Info.
	/// </summary>
	public class GetToolTipObjectInfoEventArgs : EventArgs {
		private Point point;

		private ToolTipControlInfo info;

		public GetToolTipObjectInfoEventArgs(Point point) {
			this.point = point;
		}

		public Point Point {
			get { return point; }
		}
		public ToolTipControlInfo Info {
			get { return info; }
			set { info = value; }
		}
	}
}
