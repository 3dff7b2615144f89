/*
 * Tells the user where the collected log files were packed, with the path in a selectable box so
 * it can be copied into a support request.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Forms
{
    public class LogFileMessageForm : DevExpress.XtraEditors.XtraForm
    {
        public LogFileMessageForm(string zipPath)
        {
            Text = "Log files";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 110);

            Label label = new Label { Text = "The log files have been collected into this file:", Location = new Point(12, 12), AutoSize = true };
            TextBox path = new TextBox { Text = zipPath, ReadOnly = true, Location = new Point(12, 36), Size = new Size(456, 20) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(388, 74), Size = new Size(80, 24) };
            Controls.AddRange(new Control[] { label, path, ok });
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
