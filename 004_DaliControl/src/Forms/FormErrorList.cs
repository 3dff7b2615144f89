/*
 * Lists errors, one row each with its description and second text. Help opens the help page of the
 * selected row. OK, which the caller may leave disabled, closes with DialogResult.OK to go on
 * despite the errors; Cancel closes with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Forms
{
    public class FormErrorList : DevExpress.XtraEditors.XtraForm
    {
        private readonly ListView listView;

        /// <summary>
        /// errors may be null, which gives an empty list. enableOkButton decides whether the user
        /// can go on despite the errors.
        /// </summary>
        public FormErrorList(ErrorListEntry[] errors, bool enableOkButton)
        {
            Text = "Errors";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(560, 300);

            listView = new ListView
            {
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false,
                Location = new Point(12, 12),
                Size = new Size(536, 240),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            listView.Columns.Add("Error", 330);
            listView.Columns.Add("Details", 200);
            // Each row's Tag holds its entry so that help_Click can read the help id of the
            // selected row.
            if (errors != null)
            {
                foreach (ErrorListEntry error in errors)
                {
                    ListViewItem item = new ListViewItem(new[] { error._errorDescription, error._helpDecription }) { Tag = error };
                    listView.Items.Add(item);
                }
            }
            // The first row is selected up front so that Help works at once. With no rows nothing
            // is selected, and Help does nothing.
            if (listView.Items.Count > 0)
                listView.Items[0].Selected = true;

            AnchorStyles bottomRight = AnchorStyles.Bottom | AnchorStyles.Right;
            // Help is anchored bottom left, while OK and Cancel are anchored bottom right. On
            // resize the buttons stay in their corners and the list, anchored on all sides,
            // stretches between them.
            Button help = new Button { Text = "Help", Location = new Point(12, 264), Size = new Size(80, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            help.Click += help_Click;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = enableOkButton, Location = new Point(376, 264), Size = new Size(80, 24), Anchor = bottomRight };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(468, 264), Size = new Size(80, 24), Anchor = bottomRight };

            Controls.AddRange(new Control[] { listView, help, ok, cancel });
            // Enter presses OK only when OK is enabled; otherwise Enter acts as Cancel. Escape
            // always cancels.
            AcceptButton = enableOkButton ? ok : cancel;
            CancelButton = cancel;
        }

        private void help_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. With none selected there is no
            // help id to show.
            if (listView.SelectedItems.Count == 0)
                return;
            ErrorListEntry error = (ErrorListEntry)listView.SelectedItems[0].Tag;
            // Opens the program's help file at the topic named by the selected entry's help id.
            Help.ShowHelp(this, Globals.HelpFile, HelpNavigator.Topic, error._helpId);
        }
    }
}
