/*
 * Keeps one debug window that shows the planning view's element tree in a WPF control hosted
 * through an ElementHost. The window is created lazily on the first read of Instance. FillTree
 * passes each new tree to the hosted control. Closing by the user only hides the window, so the same instance,
 * and the tree it shows, stays in use for the rest of the run.
 */
namespace DaliControl.Controls.PlanningView {
	using DevExpress.XtraEditors;
	using System.Windows.Forms;

	public class DebugPlanningViewPVDomTreeForm : XtraForm {
		/// <summary>
		/// Set once by Instance and never cleared, because the FormClosing handler stops the form
		/// from being disposed.
		/// </summary>
		private static DebugPlanningViewPVDomTreeForm instance;

		private UserControlDebugPVDomTree userControlDebugPVDomTree;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Integration.ElementHost elementHost;

		public DebugPlanningViewPVDomTreeForm() {
			this.InitializeComponent();
			// locate the Planningview debug box on top left screen
			Bounds = new System.Drawing.Rectangle(
				Screen.PrimaryScreen.WorkingArea.X,
				Screen.PrimaryScreen.WorkingArea.Y,
				500, 500);
			userControlDebugPVDomTree = new UserControlDebugPVDomTree();
			elementHost.Child = userControlDebugPVDomTree;
		}

		/// <summary>
		/// Cancelling the close keeps the form undisposed, so the static instance can be shown
		/// again.
		/// </summary>
		private void DebugPlanningViewEditElementsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			this.Hide();
			e.Cancel = true;
		}

		internal void FillTree(PVDomTree pvDomTree) {
			// Null only if this runs before the constructor has created the control.
			if (userControlDebugPVDomTree != null) {
				userControlDebugPVDomTree.Update(pvDomTree);
			}
		}
		
		public static DebugPlanningViewPVDomTreeForm Instance {
			get {
				if (instance == null) {
					instance = new DebugPlanningViewPVDomTreeForm();
				}
				return instance;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugPlanningViewPVDomTreeForm));
			this.elementHost = new System.Windows.Forms.Integration.ElementHost();
			this.SuspendLayout();
			// 
			// elementHost
			// 
			resources.ApplyResources(this.elementHost, "elementHost");
			this.elementHost.Name = "elementHost";
			this.elementHost.Child = null;
			// 
			// DebugPlanningViewPVDomTreeForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.elementHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DebugPlanningViewPVDomTreeForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugPlanningViewEditElementsForm_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
