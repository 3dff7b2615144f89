/*
 * Debug window listing the command manager's history, one row per command: a marker row (a group
 * closes after it) is orange, the next command to redo is bold and selected. FillTree reads the
 * history again; Clear empties the command manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Forms.Debug
{
    public class DebugCommandListForm : DebugWindow
    {
        private readonly ListView listView;

        public DebugCommandListForm()
        {
            Text = "Undo list";
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;

            Button clear = new Button { Text = "Clear", Dock = DockStyle.Top };
            clear.Click += delegate { CommandManager.Instance.Clear(); FillTree(); };
            listView = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
            listView.Columns.Add("#", 40);
            listView.Columns.Add("Command", 220);
            listView.Columns.Add("Modified before", 60);
            Controls.Add(listView);
            Controls.Add(clear);

            FillTree();
        }

        public void FillTree()
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (CommandManager.DebugCommandInfo info in CommandManager.Instance.DebugEnumerate2())
            {
                ListViewItem item = new ListViewItem(new[] { info.Index.ToString(), info.Text, info.IsModifiedBefore ? "yes" : "" });
                if (info.IsMarker)
                    item.BackColor = Color.Orange;
                if (info.IsNextCommand)
                {
                    item.Font = new Font(listView.Font, FontStyle.Bold);
                    item.Selected = true;
                }
                listView.Items.Add(item);
            }
            listView.EndUpdate();
            if (listView.SelectedItems.Count > 0)
                listView.SelectedItems[0].EnsureVisible();
        }
    }
}
