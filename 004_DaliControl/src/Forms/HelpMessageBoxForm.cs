/*
 * Modal message box with a help button: an error or information icon, the message, OK and, when
 * asked for, Cancel. Help opens the program's help file at the given help id; without a help id
 * the button is not shown. OK closes with DialogResult.OK, Cancel with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Forms
{
    public class HelpMessageBoxForm : DevExpress.XtraEditors.XtraForm
    {
        public enum MessageBoxType
        {
            Error,
            Info
        }

        private readonly string helpId;

        public HelpMessageBoxForm(string caption, string message, string helpId, MessageBoxType type, bool bShowCancel)
        {
            this.helpId = helpId;

            Text = caption ?? string.Empty;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            PictureBox icon = new PictureBox
            {
                Image = (type == MessageBoxType.Error ? SystemIcons.Error : SystemIcons.Information).ToBitmap(),
                Location = new Point(12, 12),
                Size = new Size(32, 32)
            };
            // The text's size is measured with word breaks at most 420 wide and given to the label
            // as a fixed size; an auto-sized label with a maximum width does not wrap under Mono.
            string messageText = message ?? string.Empty;
            Size textSize = TextRenderer.MeasureText(messageText, Font, new Size(420, 0), TextFormatFlags.WordBreak);
            textSize = new Size(Math.Min(420, textSize.Width) + 4, textSize.Height + 4);
            Label text = new Label
            {
                Text = messageText,
                Location = new Point(56, 12),
                AutoSize = false,
                Size = textSize
            };
            Controls.Add(icon);
            Controls.Add(text);

            int width = Math.Max(320, textSize.Width + 68);
            int top = Math.Max(52, textSize.Height + 24);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(80, 24) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(80, 24), Visible = bShowCancel };
            Button help = new Button { Text = "Help", Size = new Size(80, 24), Visible = !string.IsNullOrEmpty(helpId) };
            help.Click += help_Click;

            int x = width - 12;
            foreach (Button button in new[] { help, cancel, ok })
            {
                if (!button.Visible)
                    continue;
                x -= button.Width;
                button.Location = new Point(x, top);
                x -= 8;
                Controls.Add(button);
            }

            AcceptButton = ok;
            CancelButton = bShowCancel ? cancel : ok;
            ClientSize = new Size(width, top + 36);
        }

        private void help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Globals.HelpFile, HelpNavigator.Topic, helpId);
        }
    }
}
