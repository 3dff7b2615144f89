// Test helper: the program's main window, opened once as Program.Main opens it (device DLL
// connected first), with a new project before each test, and the mouse and key gestures a user
// makes on the plan, raised on the drawing panel so they take the planning view's own path to the
// current tool.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DaliControl.Controls;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Expressions;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.Util;
using DaliControl.Forms;
using GeometryLib;

namespace DaliControl.Tests.Controls
{
    public static class ProgramWindow
    {
        private static MainForm form;

        public static CommandManager Commands { get { return CommandManager.Instance; } }
        internal static PlanningViewControl PlanView { get { return form.PlanningView; } }
        internal static StructureTreeControl Trees { get { return form.StructureTree; } }
        internal static MainForm Form { get { return form; } }

        /// <summary>
        /// The main window on a new project, the arrow tool current. The window runs its own
        /// message loop on a thread of its own, as under Program.Main; every step of a test is
        /// handed to that thread.
        /// </summary>
        public static void New()
        {
            if (form == null)
            {
                var opened = new System.Threading.ManualResetEvent(false);
                Exception failure = null;
                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        string dir = AppDomain.CurrentDomain.BaseDirectory;
                        ClassReferenceCreator.DaliLocation = dir;
                        // The test host is not beside the program: the data folder is named in full.
                        DaliControl.Properties.Settings.Default.NeedToUpgrade = false;
                        DaliControl.Properties.Settings.Default.DataDir = Path.Combine(dir, "Data");
                        Globals.CommandLineOptionParser = new DaliControl.Util.CommandLineOptionParser();
                        DeviceReader.ConnectDLL(Path.Combine(dir, "DaliProfessionalModul.dll"));
                        form = new MainForm();
                        form.Shown += delegate { opened.Set(); };
                    }
                    catch (Exception e)
                    {
                        failure = e;
                        opened.Set();
                        return;
                    }
                    Application.Run(form);
                });
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                opened.WaitOne();
                if (failure != null)
                {
                    throw failure;
                }
            }
            On(() =>
            {
                Commands.Environment = new DummyCommandEnvironment(Project.Instance);
                Project.Instance.Clear(ProjectType.SolrodorDali);
                Commands.Clear();
                Commands.Environment.CurrentFloor = PlanView.CurrentFloor;
                PlanView.CurrentTool = DaliControl.Controls.PlanningView.Tools.ArrowTool.ArrowTool.Instance;
            });
        }

        /// <summary>Runs the step on the window's thread and waits for it.</summary>
        public static void On(Action step)
        {
            form.Invoke(step);
        }

        public static T On<T>(Func<T> step)
        {
            return (T)form.Invoke(step);
        }

        internal static void Use(ITool tool)
        {
            On(() => PlanView.CurrentTool = tool);
        }

        public static void Undo()
        {
            On(() => Commands.Undo());
        }

        public static void Redo()
        {
            On(() => Commands.Redo());
        }

        private static Control Panel
        {
            get { return (Control)typeof(PlanningViewControl).GetField("panelControlDrawing", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(PlanView); }
        }

        private static void Raise(string method, EventArgs e)
        {
            On(() => typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(Panel, new object[] { e }));
        }

        /// <summary>Panel point of a logical plan point.</summary>
        public static System.Drawing.Point At(double x, double y)
        {
            System.Drawing.PointF p = On(() => PlanView.LogicalToPhysical(new Vec2(x, y)));
            return new System.Drawing.Point((int)Math.Round(p.X), (int)Math.Round(p.Y));
        }

        /// <summary>The pointer comes to the point (unless it rests there already, hover false), then the button goes down there.</summary>
        public static void Press(double x, double y, MouseButtons button = MouseButtons.Left, int clicks = 1, bool hover = true)
        {
            if (hover)
            {
                Move(x, y, MouseButtons.None);
            }
            System.Drawing.Point p = At(x, y);
            Raise("OnMouseDown", new MouseEventArgs(button, clicks, p.X, p.Y, 0));
        }

        public static void Move(double x, double y, MouseButtons button = MouseButtons.Left)
        {
            System.Drawing.Point p = At(x, y);
            Raise("OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
        }

        public static void Release(double x, double y, MouseButtons button = MouseButtons.Left)
        {
            System.Drawing.Point p = At(x, y);
            Raise("OnMouseUp", new MouseEventArgs(button, 1, p.X, p.Y, 0));
        }

        /// <summary>Press, move in steps and release, as a drag with the left button.</summary>
        public static void Drag(double x1, double y1, double x2, double y2)
        {
            Press(x1, y1);
            for (int i = 1; i <= 4; i++)
            {
                Move(x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4);
            }
            Release(x2, y2);
        }

        public static void Click(double x, double y)
        {
            Press(x, y);
            Release(x, y);
        }

        public static void Key(Keys key, bool up = true)
        {
            Raise("OnKeyDown", new KeyEventArgs(key));
            if (up)
            {
                Raise("OnKeyUp", new KeyEventArgs(key));
            }
        }

        /// <summary>Clicks a toolbar or menu item as its button would.</summary>
        public static void ClickItem(DevExpress.XtraBars.BarItem item)
        {
            On(() => typeof(DevExpress.XtraBars.BarItem).GetMethod("PerformClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { null }));
        }

        /// <summary>The named field of a control, such as a designer's menu item.</summary>
        public static T Field<T>(object control, string name)
        {
            return (T)control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        /// <summary>A right click on the tree node: the node gets the focus and its context menu is prepared.</summary>
        internal static void RightClick(StructureTreeBaseControl tree, DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode node)
        {
            On(() =>
            {
                tree.SetSelectedNode(node);
                if ((bool)typeof(StructureTreeBaseControl).GetMethod("OnPreparePopupMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { node }))
                {
                    DaliControl.CommandInfrastructure.CommandBindingsManager.Instance.Update();
                }
            });
        }

        /// <summary>A key released in the tree, on its focused node.</summary>
        internal static void TreeKey(StructureTreeBaseControl tree, Keys key)
        {
            On(() => typeof(StructureTreeBaseControl).GetMethod("treeList_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { null, new KeyEventArgs(key) }));
        }

        /// <summary>The data dropped on the tree node, as a drag from a tree or the selector drops it.</summary>
        internal static void Drop(StructureTreeBaseControl tree, DaliControl.Core.StructureTrees.Nodes.BaseStructureTreeNode target, Type format, object data)
        {
            var dataObject = new DataObject();
            dataObject.SetData(format, data);
            On(() => typeof(StructureTreeBaseControl).GetMethod("OnStructureTreeDragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new DragEventArgs(dataObject, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move), target }));
        }

        /// <summary>Waits for a dialog of the type to open on the window's thread, makes the user's entries (fill) and confirms it.</summary>
        public static void ConfirmWhenOpen<TForm>(Action<TForm> fill = null) where TForm : Form
        {
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                for (int i = 0; i < 200; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    TForm dialog = null;
                    On(() => dialog = Application.OpenForms.OfType<TForm>().FirstOrDefault());
                    if (dialog != null)
                    {
                        On(() =>
                        {
                            if (fill != null)
                            {
                                fill(dialog);
                            }
                            ((IButtonControl)dialog.AcceptButton).PerformClick();
                        });
                        return;
                    }
                }
            });
        }

        public static T[] All<T>()
        {
            return RepositoryService.GetPlanElementRepository().OfType<T>().ToArray();
        }

        public static IPlanElement[] Selected()
        {
            return On(() => PlanView.GetSelectedPlanElements().ToArray());
        }
    }
}
