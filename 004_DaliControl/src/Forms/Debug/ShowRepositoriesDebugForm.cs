/*
 * Debug window showing the contents of the project's repositories as the project dumps them.
 * UpdateAll reads them again.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Project;

namespace DaliControl.Forms.Debug
{
    public class ShowRepositoriesDebugForm : DebugWindow
    {
        private readonly TextBox textBox;

        public ShowRepositoriesDebugForm()
        {
            Text = "Repositories";
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 8.25f) };
            Controls.Add(textBox);
        }

        public void UpdateAll()
        {
            textBox.Text = Project.Instance.DumpRepositories();
        }
    }
}
