namespace RalleLio.IntefaceImplementations
{
    partial class DeveloperForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this._textBoxFileToReturnOnSearchDevices = new System.Windows.Forms.TextBox();
            this._buttonBrowse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(138, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Das ist das Developer - Form";
            // 
            // _textBoxFileToReturnOnSearchDevices
            // 
            this._textBoxFileToReturnOnSearchDevices.Location = new System.Drawing.Point(12, 68);
            this._textBoxFileToReturnOnSearchDevices.Name = "_textBoxFileToReturnOnSearchDevices";
            this._textBoxFileToReturnOnSearchDevices.Size = new System.Drawing.Size(709, 21);
            this._textBoxFileToReturnOnSearchDevices.TabIndex = 2;
            // 
            // _buttonBrowse
            // 
            this._buttonBrowse.Location = new System.Drawing.Point(748, 65);
            this._buttonBrowse.Name = "_buttonBrowse";
            this._buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this._buttonBrowse.TabIndex = 3;
            this._buttonBrowse.Text = "Browse";
            this._buttonBrowse.UseVisualStyleBackColor = true;
            this._buttonBrowse.Click += new System.EventHandler(this._buttonBrowse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "AlwaysReturnThisFileOnSearchDevices";
            // 
            // DeveloperForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(865, 270);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._buttonBrowse);
            this.Controls.Add(this._textBoxFileToReturnOnSearchDevices);
            this.Controls.Add(this.labelControl1);
            this.Name = "DeveloperForm";
            this.Text = "Developer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TextBox _textBoxFileToReturnOnSearchDevices;
        private System.Windows.Forms.Button _buttonBrowse;
        private System.Windows.Forms.Label label1;
    }
}
