/*
 * Stand-in for the DevExpress component library (not the library itself): docking manager and dock
 * panels, written from the calls DaliControl (004) makes, on plain System.Windows.Forms. A dock
 * panel is a captioned panel docked to a side of the form with a splitter to resize it; panels
 * docked as tabs share a container panel that shows the active one and a tab strip to switch.
 * DockTo, DockAsTab, Visibility and ActiveChild move, show and hide them; floating panels live in
 * a small tool window of their own.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// DockManager keeps the root panels and counts nested BeginUpdate calls, suspending the form's
    /// layout and holding back floating windows until the outermost EndUpdate shows them. Each
    /// DockPanel moves itself between a side of the host form, a tab container and its own floating
    /// form, keeping its splitter, caption and tab strip in step. Visibility changes and new
    /// floating windows check the manager's update count, so a floating window made during a batch
    /// appears only after it ends.
    /// </summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    /// <summary>
    /// Only two states here, while DevExpress's DockVisibility also has AutoHide, which collapses a
    /// docked panel to a tab on the edge of the form.
    /// </summary>
    public enum DockVisibility { Visible, Hidden }

    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; private set; }
    }

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    /// <summary>
    /// Nothing here reads these flags, so setting them changes no behaviour, unlike DevExpress,
    /// where they set how every panel of the manager floats and which caption buttons it shows.
    /// </summary>
    public class DockingOptions
    {
        public bool FloatOnDblClick { get; set; }
        public bool ShowAutoHideButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

    /// <summary>
    /// Only AllowFloating is read here. The caption has no close, maximize or auto-hide buttons at
    /// all, whereas DevExpress panel captions show those buttons as these options allow.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowFloating { get; set; }
        public bool FloatOnDblClick { get; set; }
        public bool ShowAutoHideButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

    public class DockPanelCollection : NotifyingCollection<DockPanel> { }

    /// <summary>Keeps the dock panels of a form and batches their changes into one layout pass.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private readonly DockingOptions dockingOptions = new DockingOptions();
        private readonly DockPanelCollection rootPanels = new DockPanelCollection();
        /// <summary>
        /// Filled by callers but never read, so docked panels here are ordered only by DockTo. In
        /// DevExpress the listed control types stay in front of the dock panels.
        /// </summary>
        private readonly StringCollection topZIndexControls = new StringCollection();
        private int updateCount;
        private readonly List<DockPanel> showLater = new List<DockPanel>();

        public DockManager()
        {
            rootPanels.Changed += delegate
            {
                foreach (DockPanel panel in rootPanels)
                    panel.Manager = this;
            };
        }

        public DockManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public event DockPanelCancelEventHandler StartDocking;

        public DockingOptions DockingOptions { get { return dockingOptions; } }
        public DockPanelCollection RootPanels { get { return rootPanels; } }
        public StringCollection TopZIndexControls { get { return topZIndexControls; } }
        public BarAndDockingController Controller { get; set; }
        public object Images { get; set; }
        public ContainerControl Form { get; set; }

        public void BeginUpdate()
        {
            if (updateCount++ == 0 && Form != null)
                Form.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount == 0 || --updateCount > 0)
                return;
            if (Form != null)
                Form.ResumeLayout(true);
            DockPanel[] pending = showLater.ToArray();
            showLater.Clear();
            foreach (DockPanel panel in pending)
                panel.ShowFloating();
        }

        internal bool IsUpdating { get { return updateCount > 0; } }

        /// <summary>A floating window to show once the update is over (if the panel is still floating and visible then).</summary>
        internal void ShowLater(DockPanel panel)
        {
            if (!showLater.Contains(panel))
                showLater.Add(panel);
        }

        /// <summary>Puts splitters beside the docked panels; done once the designer has placed them.</summary>
        public void ForceInitialize()
        {
            foreach (DockPanel panel in rootPanels)
                panel.UpdateSplitter();
        }

        /// <summary>Asks StartDocking whether a panel may be dragged off; true when allowed.</summary>
        internal bool OnStartDocking(DockPanel panel)
        {
            DockPanelCancelEventArgs args = new DockPanelCancelEventArgs(panel);
            if (StartDocking != null)
                StartDocking(this, args);
            return !args.Cancel;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ForceInitialize(); }
    }

    /// <summary>The panel inside a dock panel that holds the program's controls.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = System.Windows.Forms.DockStyle.Fill;
        }
    }

    /// <summary>
    /// A captioned panel docked to a side of the form; a panel holding other dock panels shows them as
    /// tabs, one at a time.
    /// </summary>
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private readonly Label caption = new Label();
        private readonly ToolStrip tabStrip = new ToolStrip();
        private readonly DockPanelOptions options = new DockPanelOptions();
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility = DockVisibility.Visible;
        private DockPanel activeChild;
        private Splitter splitter;
        private Form floatForm;
        private Point dragStart;
        private bool shown = true;

        public DockPanel()
        {
            caption.Dock = System.Windows.Forms.DockStyle.Top;
            caption.Height = CaptionHeight;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.BackColor = SystemColors.ActiveCaption;
            caption.ForeColor = SystemColors.ActiveCaptionText;
            caption.Font = new Font(Font, FontStyle.Bold);
            caption.MouseDown += delegate(object s, MouseEventArgs e) { dragStart = e.Location; };
            caption.MouseMove += Caption_MouseMove;
            tabStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            tabStrip.GripStyle = ToolStripGripStyle.Hidden;
            tabStrip.Visible = false;
            Controls.Add(caption);
            Controls.Add(tabStrip);
        }

        internal DockManager Manager { get; set; }

        public Guid ID { get; set; }
        public bool FloatVertical { get; set; }
        /// <summary>
        /// Never read here, so a panel holding other dock panels always shows them as tabs. In
        /// DevExpress a container whose Tabbed is false lays its panels out side by side instead.
        /// </summary>
        public bool Tabbed { get; set; }
        public DockPanelOptions Options { get { return options; } }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                caption.Text = value;
                DockPanel parent = ParentPanel;
                if (parent != null)
                    parent.UpdateTabs();
            }
        }

        /// <summary>The tab container this panel is in, or null.</summary>
        public DockPanel ParentPanel { get { return Parent as DockPanel; } }

        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                base.Dock = ToDockStyle(value);
                if (splitter != null)
                    UpdateSplitter();
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                DockPanel parent = ParentPanel;
                if (parent != null)
                {
                    parent.UpdateTabs();
                    return;
                }
                if (floatForm != null && Parent == floatForm)
                {
                    DockManager manager = FindManager();
                    if (manager != null && manager.IsUpdating && value == DockVisibility.Visible)
                        manager.ShowLater(this);
                    else
                        floatForm.Visible = value == DockVisibility.Visible;
                }
                else
                    SetShown(value == DockVisibility.Visible);
            }
        }

        /// <summary>The tab shown in a tab container.</summary>
        public DockPanel ActiveChild
        {
            get { return activeChild; }
            set
            {
                activeChild = value;
                UpdateTabs();
            }
        }

        private IEnumerable<DockPanel> ChildPanels { get { return Controls.OfType<DockPanel>().Reverse(); } }

        private DockManager FindManager()
        {
            for (DockPanel p = this; p != null; p = p.ParentPanel)
                if (p.Manager != null)
                    return p.Manager;
            return null;
        }

        private Control FindHost()
        {
            DockManager manager = FindManager();
            if (manager != null && manager.Form != null)
                return manager.Form;
            if (floatForm != null && floatForm.Owner != null)
                return floatForm.Owner;
            return FindForm();
        }

        /// <summary>Docks the panel to a side of the form (innermost, next to the filling content) or floats it.</summary>
        public void DockTo(DockingStyle style)
        {
            Control host = FindHost();
            Size size = Size;
            DetachFromParent();
            if (style == DockingStyle.Float || host == null)
            {
                Float(host);
                return;
            }
            host.Controls.Add(this);
            int index = 0;
            foreach (Control control in host.Controls)
            {
                if (control == this)
                    continue;
                if (control.Dock != System.Windows.Forms.DockStyle.Fill && control.Dock != System.Windows.Forms.DockStyle.None)
                    break;
                index++;
            }
            host.Controls.SetChildIndex(this, index);
            Size = size;
            Dock = style;
            SetShown(visibility == DockVisibility.Visible);
            UpdateSplitter();
        }

        /// <summary>Shows or hides a panel on the form together with its splitter.</summary>
        private void SetShown(bool value)
        {
            shown = value;
            Visible = value;
            if (splitter != null)
                splitter.Visible = value;
        }

        /// <summary>Puts the panel as a tab beside another panel; returns the tab container.</summary>
        public DockPanel DockAsTab(DockPanel panel)
        {
            if (panel == this)
                return ParentPanel;
            DockPanel container = panel.ParentPanel;
            if (container == null)
            {
                Control host = panel.Parent;
                container = new DockPanel { Tabbed = true, Manager = panel.FindManager() };
                container.caption.Visible = false;
                if (host != null)
                {
                    int index = host.Controls.GetChildIndex(panel);
                    Size size = panel.Size;
                    DockingStyle style = panel.Dock;
                    panel.DetachFromParent();
                    host.Controls.Add(container);
                    host.Controls.SetChildIndex(container, index);
                    container.Size = size;
                    container.Dock = style;
                }
                container.AddTab(panel);
            }
            DetachFromParent();
            container.AddTab(this);
            container.activeChild = container.activeChild ?? panel;
            container.UpdateTabs();
            return container;
        }

        private void AddTab(DockPanel panel)
        {
            Controls.Add(panel);
            Controls.SetChildIndex(panel, 0);
            panel.dock = DockingStyle.Fill;
            panel.SetBaseDock(System.Windows.Forms.DockStyle.Fill);
            caption.Visible = false;
            UpdateTabs();
        }

        private void SetBaseDock(System.Windows.Forms.DockStyle style)
        {
            base.Dock = style;
        }

        /// <summary>Takes the panel out of where it is; a tab container left with one tab gives way to it.</summary>
        private void DetachFromParent()
        {
            DockPanel container = ParentPanel;
            Control parent = Parent;
            if (parent == null)
                return;
            if (floatForm != null && parent == floatForm)
                floatForm.Visible = false;
            if (splitter != null && splitter.Parent != null)
                splitter.Parent.Controls.Remove(splitter);
            parent.Controls.Remove(this);
            if (container == null)
                return;
            if (container.activeChild == this)
                container.activeChild = null;
            List<DockPanel> rest = container.ChildPanels.ToList();
            if (rest.Count == 1 && container.Parent != null)
            {
                DockPanel last = rest[0];
                Control host = container.Parent;
                int index = host.Controls.GetChildIndex(container);
                Size size = container.Size;
                DockingStyle style = container.Dock;
                container.DetachFromParent();
                container.Controls.Remove(last);
                host.Controls.Add(last);
                host.Controls.SetChildIndex(last, index);
                last.Size = size;
                last.Dock = style;
                last.SetShown(last.visibility == DockVisibility.Visible);
                last.UpdateSplitter();
            }
            else
                container.UpdateTabs();
        }

        private void Float(Control host)
        {
            if (floatForm == null)
            {
                floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
                floatForm.FormClosing += delegate(object s, FormClosingEventArgs e)
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                        Visibility = DockVisibility.Hidden;
                    }
                };
            }
            floatForm.Owner = host as Form ?? (host != null ? host.FindForm() : null);
            floatForm.Text = Text;
            floatForm.ClientSize = Size.IsEmpty ? new Size(200, 200) : Size;
            floatForm.Controls.Add(this);
            dock = DockingStyle.Float;
            base.Dock = System.Windows.Forms.DockStyle.Fill;
            Visible = true;
            DockManager manager = FindManager();
            if (manager != null && manager.IsUpdating)
                manager.ShowLater(this);
            else
                ShowFloating();
        }

        /// <summary>Shows the floating window of a floating panel that is meant to be visible.</summary>
        internal void ShowFloating()
        {
            if (floatForm != null && Parent == floatForm)
                floatForm.Visible = visibility == DockVisibility.Visible;
        }

        /// <summary>Shows the active tab (the first visible one when none is set) and one tab button per visible panel.</summary>
        internal void UpdateTabs()
        {
            List<DockPanel> panels = ChildPanels.ToList();
            if (panels.Count == 0)
            {
                tabStrip.Visible = false;
                caption.Visible = true;
                return;
            }
            List<DockPanel> visiblePanels = panels.Where(p => p.visibility == DockVisibility.Visible).ToList();
            if (activeChild == null || !visiblePanels.Contains(activeChild))
                activeChild = visiblePanels.FirstOrDefault();
            foreach (DockPanel panel in panels)
                panel.Visible = panel == activeChild;
            tabStrip.Items.Clear();
            foreach (DockPanel panel in visiblePanels)
            {
                DockPanel target = panel;
                ToolStripButton button = new ToolStripButton(panel.Text) { Checked = panel == activeChild };
                button.Click += delegate { ActiveChild = target; };
                tabStrip.Items.Add(button);
            }
            tabStrip.Visible = visiblePanels.Count > 1;
            if (ParentPanel == null && Parent != null && Parent != floatForm)
                SetShown(visiblePanels.Count > 0);
        }

        /// <summary>A splitter beside a panel docked to a side of its parent lets the user resize it.</summary>
        internal void UpdateSplitter()
        {
            Control host = Parent;
            bool wanted = host != null && !(host is DockPanel) && host != floatForm
                && (dock == DockingStyle.Left || dock == DockingStyle.Right || dock == DockingStyle.Top || dock == DockingStyle.Bottom);
            if (!wanted)
            {
                if (splitter != null && splitter.Parent != null)
                    splitter.Parent.Controls.Remove(splitter);
                return;
            }
            if (splitter == null)
                splitter = new Splitter();
            splitter.Dock = base.Dock;
            splitter.Visible = shown;
            if (splitter.Parent != host)
                host.Controls.Add(splitter);
            host.Controls.SetChildIndex(splitter, host.Controls.GetChildIndex(this));
        }

        /// <summary>Contents go to the front, so the caption and the tab strip dock before them.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != caption && e.Control != tabStrip)
                Controls.SetChildIndex(e.Control, 0);
            DockPanel child = e.Control as DockPanel;
            if (child != null)
            {
                caption.Visible = false;
                child.dock = DockingStyle.Fill;
                child.SetBaseDock(System.Windows.Forms.DockStyle.Fill);
                UpdateTabs();
            }
        }

        private void Caption_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !options.AllowFloating)
                return;
            if (Math.Abs(e.X - dragStart.X) < SystemInformation.DragSize.Width && Math.Abs(e.Y - dragStart.Y) < SystemInformation.DragSize.Height)
                return;
            DockManager manager = FindManager();
            if (manager == null || manager.OnStartDocking(this))
                DockTo(DockingStyle.Float);
        }

        private static System.Windows.Forms.DockStyle ToDockStyle(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top: return System.Windows.Forms.DockStyle.Top;
                case DockingStyle.Bottom: return System.Windows.Forms.DockStyle.Bottom;
                case DockingStyle.Left: return System.Windows.Forms.DockStyle.Left;
                case DockingStyle.Right: return System.Windows.Forms.DockStyle.Right;
                case DockingStyle.Fill: return System.Windows.Forms.DockStyle.Fill;
                default: return System.Windows.Forms.DockStyle.None;
            }
        }
    }
}
