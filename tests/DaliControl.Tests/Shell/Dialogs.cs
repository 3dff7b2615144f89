// Test helper: clicks a menu item of the program's window and answers the dialogs it opens, the way
// a user does: a file dialog gets the file name typed in, then the named button is pressed once it
// is there and enabled. A click whose dialogs stay unanswered fails the test after a while instead
// of hanging the run: its dialogs are closed and the click throws.
using System;
using System.Linq;
using System.Windows.Forms;
using DaliControl.Tests.Controls;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;

namespace DaliControl.Tests.Shell
{
    static class Dialogs
    {
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);

        static Button FindButton(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                Button button = control as Button ?? FindButton(control, text);
                if (button != null && button.Text.Replace("&", "") == text && button.Visible && button.Enabled)
                    return button;
            }
            return null;
        }

        /// <summary>The program window's dialogs; other tests' windows live on other threads.</summary>
        static Form[] OpenDialogs()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f != ProgramWindow.Form && f.Visible && !f.InvokeRequired).Reverse().ToArray();
        }

        /// <summary>
        /// Runs the step on the window's thread, as ClickItem does, and waits while the dialogs it
        /// opens are answered; when it has not returned in time its dialogs are closed and it fails.
        /// </summary>
        public static void Within(Action step)
        {
            IAsyncResult running = ProgramWindow.Form.BeginInvoke(step);
            if (running.AsyncWaitHandle.WaitOne(Patience))
            {
                ProgramWindow.Form.EndInvoke(running);
                return;
            }
            string left = On(() => string.Join(", ", OpenDialogs().Select(f => f.GetType().Name + " \"" + f.Text + "\"")));
            while (!running.AsyncWaitHandle.WaitOne(500))
                ProgramWindow.Form.BeginInvoke((Action)(() => { foreach (Form dialog in OpenDialogs()) dialog.Close(); }));
            Assert.True(false, "The step did not return; unanswered: " + left);
        }

        public static void Click(DevExpress.XtraBars.BarItem item)
        {
            Within(() => ClickItem(item));
        }

        /// <summary>
        /// Presses the button of the next dialog that shows it, after fill has made the user's entries
        /// (fill answers false while the dialog isn't ready for them); the returned call gives the
        /// dialog's type name, or null when none came.
        /// </summary>
        public static Func<string> Answer(string buttonText, string fileName = null, Func<Form, bool> fill = null)
        {
            string answered = null;
            var done = new System.Threading.ManualResetEvent(false);
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                for (int i = 0; i < Patience.TotalMilliseconds / 50 && answered == null; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    // The press is posted, not awaited: a dialog it opens in turn doesn't stop this helper.
                    ProgramWindow.Form.BeginInvoke((Action)(() =>
                    {
                        if (answered != null)
                            return;
                        foreach (Form dialog in OpenDialogs())
                        {
                            Button button = FindButton(dialog, buttonText);
                            if (button == null || (fill != null && !fill(dialog)))
                                continue;
                            if (fileName != null)
                                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                            answered = dialog.GetType().Name;
                            button.PerformClick();
                            return;
                        }
                    }));
                }
                done.Set();
            });
            return () => { done.WaitOne(); return answered; };
        }
    }
}
