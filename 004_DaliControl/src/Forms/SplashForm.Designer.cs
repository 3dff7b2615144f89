namespace DaliControl.Forms
{
	partial class SplashForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.labelText = new System.Windows.Forms.Label();
			this.panelProgressBar = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Interval = 50;
			// 
			// labelText
			// 
			resources.ApplyResources(this.labelText, "labelText");
			this.labelText.BackColor = System.Drawing.Color.Transparent;
			this.labelText.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.labelText.Name = "labelText";
			// 
			// panelProgressBar
			// 
			this.panelProgressBar.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			resources.ApplyResources(this.panelProgressBar, "panelProgressBar");
			this.panelProgressBar.Name = "panelProgressBar";
			this.panelProgressBar.Paint += new System.Windows.Forms.PaintEventHandler(this.panelProgressBar_Paint);
			// 
			// SplashForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelProgressBar);
			this.Controls.Add(this.labelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Panel panelProgressBar;
	}
}
