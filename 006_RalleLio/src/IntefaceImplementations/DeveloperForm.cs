/*
 * Developer dialog with one text box for a file path, which the Browse button can fill from a file
 * picker. The owner reads the path back through AlwaysReturnThisFileOnSearchDevices.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RalleLio.IntefaceImplementations
{
    public partial class DeveloperForm : XtraForm
    {
        public DeveloperForm()
        {
            InitializeComponent();
        }

        public String AlwaysReturnThisFileOnSearchDevices
        {
            get
            {
                // An empty box gives null, so a caller only needs to test for null to know whether
                // a file was chosen.
                if (String.IsNullOrEmpty(_textBoxFileToReturnOnSearchDevices.Text))
                    return null;
                return _textBoxFileToReturnOnSearchDevices.Text;
            }
        }

        #region Events

        private void _buttonBrowse_Click(Object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            DialogResult dlgResult = dlg.ShowDialog(this);

            // Cancelling the picker leaves the previous path in place.
            if (dlgResult == System.Windows.Forms.DialogResult.OK)
            {
                _textBoxFileToReturnOnSearchDevices.Text = dlg.FileName;
            }
            dlg.Dispose();
        }

        #endregion
    }
}
