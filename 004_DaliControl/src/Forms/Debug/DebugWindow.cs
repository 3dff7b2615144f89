/*
 * The non-modal debug windows of the debug toolbar. The main window keeps one of each and shows it
 * again on the next click, so closing one only hides it.
 */
using System.Windows.Forms;

namespace DaliControl.Forms.Debug
{
    public class DebugWindow : Form
    {
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
