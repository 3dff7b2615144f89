namespace DaliControl.Forms.Debug
{
    partial class ColorEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorEditForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.colorAttributeEditorControl1 = new DaliControl.Controls.Parameters.Editors.ColorAttributeEditorControl();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // colorAttributeEditorControl1
            // 
            resources.ApplyResources(this.colorAttributeEditorControl1, "colorAttributeEditorControl1");
            this.colorAttributeEditorControl1.MaximumSize = new System.Drawing.Size(400, 127);
            this.colorAttributeEditorControl1.MenuManager = null;
            this.colorAttributeEditorControl1.MinimumSize = new System.Drawing.Size(400, 127);
            this.colorAttributeEditorControl1.Name = "colorAttributeEditorControl1";
            this.colorAttributeEditorControl1.ReadOnly = false;
            // 
            // ColorEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.colorAttributeEditorControl1);
            this.Name = "ColorEditForm";
            this.ResumeLayout(false);
        }

        private DaliControl.Controls.Parameters.Editors.ColorAttributeEditorControl colorAttributeEditorControl1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
