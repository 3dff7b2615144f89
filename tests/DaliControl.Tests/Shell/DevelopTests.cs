// Jobs P0 (command line and single instance, from the program's start), P24 (login as developer),
// P28 (command logging from the Develop menu), P29 (Develop menu and debug toolbar) and P30 (device
// symbols from Data/Symbols), each the way a user runs them.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using DaliControl.Forms;
using DevExpress.XtraBars;
using GeometryLib;
using Xunit;
using static DaliControl.Tests.Controls.ProgramWindow;
using Application = System.Windows.Forms.Application;

namespace DaliControl.Tests.Shell
{
    /// <summary>
    /// Runs the Develop-menu, login, command-logging, debug-bar and symbol jobs against the program
    /// window that the ProgramWindow helpers (Form, On, Field, New) share across the "ProgramMenus"
    /// collection. Most tests begin with New(), then click bar items through Dialogs.Click. The
    /// answer to any dialog a click opens is queued with Dialogs.Answer before that click, because
    /// Click blocks until the clicked step returns. Items inside the Develop sub-menu are clicked
    /// only after Open has run its popup handlers. One test launches separate mono processes, each
    /// confined to a fresh home folder.
    /// </summary>
    [Collection("ProgramMenus")]
    public class DevelopTests
    {
        /// <summary>
        /// A fresh GUID per call gives each caller its own folder under the temp path, so files
        /// from earlier runs or other tests never collide; nothing here deletes these folders.
        /// </summary>
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DaliControlTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Looks up the bar item by the name of the form's field, so a renamed designer field makes
        /// this lookup fail.
        /// </summary>
        static BarItem Item(string name)
        {
            return Field<BarItem>(Form, name);
        }

        /// <summary>The user opens the sub-menu: its Popup handlers run.</summary>
        static void Open(string menu)
        {
            // OnPopup is non-public, so it is reached by reflection with instance and non-public
            // binding flags; if the method were not found, GetMethod would return null and the
            // Invoke call would throw.
            On(() => typeof(BarLinkContainerItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Item(menu), null));
        }

        /// <summary>Options → Login (shown with Ctrl) as Developer, with the password the project checks.</summary>
        static void LoginAsDeveloper()
        {
            // Points Commands at the form's own command environment before the click, as MenuTests
            // does for the program's dialogs.
            On(() => Commands.Environment = Field<ICommandEnvironment>(Form, "commandEnvironment"));
            // The fill returns false for any other dialog that also shows a Login button, so only
            // FormChangeUserRole is answered; index 1 picks the radio group's second entry.
            var answered = Dialogs.Answer("Login", fill: dialog =>
            {
                if (!(dialog is FormChangeUserRole))
                {
                    return false;
                }
                Field<DevExpress.XtraEditors.RadioGroup>(dialog, "radioGroup1").SelectedIndex = 1;
                Field<DevExpress.XtraEditors.TextEdit>(dialog, "txtPwd").Text = "Developer";
                return true;
            });
            Dialogs.Click(Item("barButtonItemOptionsLogin"));
            // answered() waits for the helper thread to finish; it gives null if no matching
            // dialog came within the helper's patience.
            Assert.Equal("FormChangeUserRole", answered());
        }

        static void Logout()
        {
            // Called from a finally block, so the user level returns to standard even when an
            // assertion before it failed.
            Dialogs.Click(Item("barButtonItemOptionsLogout"));
        }

        /// <summary>
        /// The started program runs from the test's base directory, with HOME, XDG_CONFIG_HOME and
        /// TMPDIR pointing into the given folder so that its settings and temporary files stay
        /// there; the tmp folder is created before the start.
        /// </summary>
        static Process Start(string home, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "DaliControl.exe " + string.Join(" ", args))
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            info.EnvironmentVariables["TMPDIR"] = Path.Combine(home, "tmp");
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            Directory.CreateDirectory(Path.Combine(home, "tmp"));
            return Process.Start(info);
        }

        /// <summary>
        /// Polls every 100 ms, up to seconds*10 times (120 seconds gives 1200 polls); the last call
        /// to done() decides the result, so a condition met just after the final sleep still
        /// counts.
        /// </summary>
        static bool WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 10 && !done(); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return done();
        }

        [Fact]
        public void CommandLineOpensTheProjectLogsCommandsAndRefusesASecondInstance()
        {
            New();
            string home = NewFolder();
            string project = Path.Combine(home, "start.obvilin");
            // The project is saved into the home folder so the started process has a file to open
            // from its command line.
            On(() => Project.Instance.Save(project, false));
            // This folder lies under the TMPDIR given to the process; the wait below expects a
            // file there ending in _OpenedProject.obvilin once the project is open.
            string logging = Path.Combine(home, "tmp", "ObviLin", "Logging");
            // Three slots let the finally block kill whichever processes did start, even when an
            // earlier assertion failed.
            var started = new Process[3];
            try
            {
                started[0] = Start(home, "-nosplash", "-lang=de", "-CommandLogging=" + Path.Combine(home, "first.cmd"), project);
                Assert.True(WaitFor(() => Directory.Exists(logging) && Directory.GetFiles(logging, "*_OpenedProject.obvilin").Any(), 120));
                Assert.True(File.Exists(Path.Combine(home, "first.cmd")));

                // The second process lacks -AllowMultipleInstances and is expected never to write
                // its log; the third has the flag and is expected to write it.
                started[1] = Start(home, "-nosplash", "-CommandLogging=" + Path.Combine(home, "second.cmd"));
                started[2] = Start(home, "-nosplash", "-AllowMultipleInstances", "-CommandLogging=" + Path.Combine(home, "third.cmd"));
                Assert.True(WaitFor(() => File.Exists(Path.Combine(home, "third.cmd")), 120));
                // The fixed three-second pause after the third log appears gives the second
                // process time to write its file too, so its absence afterwards indicates it was
                // refused.
                System.Threading.Thread.Sleep(3000);
                Assert.False(File.Exists(Path.Combine(home, "second.cmd")));
            }
            finally
            {
                // Null slots and processes that already exited are skipped, and only running ones
                // are killed.
                foreach (Process process in started.Where(p => p != null && !p.HasExited))
                {
                    process.Kill();
                }
            }
        }

        [Fact]
        public void LoginAsDeveloperShowsTheDevelopMenuAndTheDebugBar()
        {
            New();
            // At the standard level the debug bar starts hidden, which the login below has to
            // change.
            Assert.False(Field<Bar>(Form, "barDebug").Visible);
            try
            {
                LoginAsDeveloper();
                Assert.Equal(CommandUserLevel.Developer, Globals.CurrentUserLevel);
                Assert.Equal(BarItemVisibility.Always, Item("barSubItemDevelop").Visibility);
                Assert.True(Field<Bar>(Form, "barDebug").Visible);
            }
            finally
            {
                Logout();
            }
            Assert.Equal(BarItemVisibility.Never, Item("barSubItemDevelop").Visibility);
        }

        [Fact]
        public void CommandLoggingRecordsTheSessionAndItsFileReplaysThePlacedController()
        {
            New();
            string file = Path.Combine(NewFolder(), "placed.DaliControlCmdFile");
            // As -CommandLogging starts it; then File → New and a controller placed on the new floor.
            On(() => CommandLogging.Instance.StartCommandLogging(file));
            Dialogs.Click(Item("barButtonItemFileNewProject"));
            IVirtualDevice controller = null;
            On(() =>
            {
                var floor = PlanView.CurrentFloor;
                // The method returns the commands that build the device and its subdevices and
                // hands the device out through controller; each command is added so that it is
                // executed and logged.
                foreach (var command in AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices("Controller",
                    TemplateManager.GetVirtualDeviceTemplateById("id-Solrodor-VirtDev-DaliProf"), null,
                    floor.Building, floor, new Vec2(120, 80), out controller, null))
                {
                    Commands.Add(command);
                }
                Commands.SetMarker("controller");
            });
            // The Develop popup handlers run first, then the stop item is clicked.
            Open("barSubItemDevelop");
            Dialogs.Click(Item("_barButton_develop_StopCommandLogging"));
            Assert.False(CommandLogging.Instance.IsRunning);

            // Develop → Run commands from file, past its file dialog.
            New();
            // The file is replayed into the empty project that New just made, so anything found
            // afterwards comes from the file.
            On(() => CommandLogging.Instance.ExecuteCommandFile(file));

            // Single fails if the replay made no device named Controller or more than one.
            IVirtualDevice replayed = All<IVirtualDevice>().Single(d => d.Name == "Controller");
            Assert.Equal(controller.Stubs.Length, replayed.Stubs.Length);
            Assert.Equal(new Vec2(120, 80), ((DaliControl.Core.Shapes.IPointShape)replayed.Shape).Position);
            // Only one floor exists after New, so the replayed device has to be placed on it.
            Assert.Same(RepositoryService.GetFloorRepository().Single(), replayed.Placement.Floor);
        }

        [Fact]
        public void DevelopMenuBuildsTheTestProjectAndChangesTheDeviceStates()
        {
            New();
            Dialogs.Click(Item("_barButtonItem_CreateDaliProfTestProject1"));
            // The devices are collected before Change states, so the check below covers exactly
            // these.
            IVirtualDevice[] devices = All<IVirtualDevice>();
            Assert.NotEmpty(devices);

            // Change states: every device's general error flips; each light fixture gets its colour dialog.
            var colours = Dialogs.Answer("OK");
            Dialogs.Click(Item("barButtonItemChangeStates"));
            Assert.Equal("ColorEditForm", colours());
            Assert.All(devices, d => Assert.True(d.GetDeviceState().Error_General));

            // The test project with a group saves.
            string file = Path.Combine(NewFolder(), "disconnect.obvilin");
            Dialogs.Click(Item("barButtonItemCreateTestProjectForDisconnectVirtualDeviceFromFunctionStubCommandTest"));
            On(() => Project.Instance.Save(file, false));
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void DebugBarOpensItsWindowsAndTogglesTheIdentifyLock()
        {
            New();
            // The four debug windows open; closed by the user, the next click shows each again.
            string[] windows = { "barButtonItemDebugShowUndoList", "barButtonItemShowSelections", "barButtonItemShowStructureTrees", "barButtonItemShowRepositories" };
            // Only visible forms from the DaliControl.Forms.Debug namespace are listed, with their
            // names sorted so the comparison below does not depend on the order they opened in.
            Func<string[]> shown = () => On(() => Application.OpenForms.Cast<System.Windows.Forms.Form>()
                .Where(f => f.Visible && f.GetType().Namespace == "DaliControl.Forms.Debug").Select(f => f.GetType().Name).OrderBy(n => n).ToArray());
            foreach (string window in windows)
            {
                Dialogs.Click(Item(window));
            }
            Assert.Equal(new[] { "DebugCommandListForm", "DebugSelectionsForm", "ShowRepositoriesDebugForm", "ShowStructureTreeDebugForm" }, shown());
            On(() =>
            {
                // ToArray copies the list first, since closing a form removes it from
                // Application.OpenForms during the loop.
                foreach (var window in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Namespace == "DaliControl.Forms.Debug").ToArray())
                {
                    window.Close();
                }
            });
            Assert.Empty(shown());
            foreach (string window in windows)
            {
                Dialogs.Click(Item(window));
            }
            // After the user closed them, a second round of clicks brings up all four windows
            // again.
            Assert.Equal(4, shown().Length);
            On(() =>
            {
                foreach (var window in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Namespace == "DaliControl.Forms.Debug").ToArray())
                {
                    window.Close();
                }
            });

            // Each pair holds a bar item and the button that closes the modal dialog it opens;
            // that dialog blocks the click until it is answered.
            foreach (var modal in new[] { Tuple.Create("barButtonItemDebugSymbolBrowser", "Close"), Tuple.Create("barButtonItemShowLoadedAssemblies", "Flush") })
            {
                var closed = Dialogs.Answer(modal.Item2);
                Dialogs.Click(Item(modal.Item1));
                Assert.NotNull(closed());
            }

            // The check item flips the lock on each click, so two clicks return it to unlocked.
            Dialogs.Click(Item("barCheckItemDebugToggleIdentifyLock"));
            Assert.True(On(() => Form.IsIdentifyLocked));
            Dialogs.Click(Item("barCheckItemDebugToggleIdentifyLock"));
            Assert.False(On(() => Form.IsIdentifyLocked));

            Open("barSubItemDevelop");
            Dialogs.Click(Item("_barCheckItemShowInvisibleItems"));
            Assert.True(CoreGlobals.ShowInvisibleItems);
            // The second click turns the setting off again, so later tests see it off.
            Dialogs.Click(Item("_barCheckItemShowInvisibleItems"));
            Assert.False(CoreGlobals.ShowInvisibleItems);
        }

        [Fact]
        public void EveryDeviceTemplateHasItsSymbolFromTheDataFolder()
        {
            New();
            // Each available template's symbol is drawn at 16×16, and its centre pixel (8,8) must
            // not be fully transparent; the SymbolId is the failure message.
            foreach (var template in TemplateManager.GetAvailableVirtualDeviceTemplates())
            {
                var symbol = On(() => Symbols.Manager.Instance.Get(template.SymbolId, new Symbols.ExtendedParameterObject(), Symbols.PageMode.SinglePage, false, new System.Drawing.Size(16, 16)));
                Assert.True(symbol.GetPixel(8, 8).A > 0, template.SymbolId);
            }
        }

        [Fact]
        public void SymbolWithAXamlLayerKeepsItsBitmapLayersWithoutWpf()
        {
            string dir = NewFolder();
            string file = Path.Combine(dir, "Symbols.xml");
            File.WriteAllText(file, @"<symbols xmlns='urn:obvilin:symbols:2.1'>
  <symbol id='S'><bitmap file='Symbol.png'/><xaml file='S.xaml' fix='1 1 0 0'/></symbol>
</symbols>");
            // The manager reads only this hand-written file, whose one symbol S has a bitmap layer
            // and a xaml layer; a non-transparent centre pixel shows a layer was drawn.
            var manager = new Symbols.Manager(file);
            var symbol = manager.Get("S", new Symbols.ExtendedParameterObject(), Symbols.PageMode.SinglePage, false, new System.Drawing.Size(16, 16));
            Assert.True(symbol.GetPixel(8, 8).A > 0);
        }
    }
}
