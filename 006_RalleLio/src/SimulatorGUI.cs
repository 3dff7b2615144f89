/*
 * Hosts the simulator's main window: a read-only grouped grid of devices on the left and a
 * property editor on the right, with bottom-bar commands to load and save the controller's XML
 * project. Other threads drive it through SetDataSource, ClearGuiList, RefreshGrids, ShowForm,
 * CloseForm and SetOwner, and each of these first re-invokes itself on the UI thread. Focusing a
 * grid row picks what the property grid edits, and edits there refresh the grid, whose Status
 * cells are painted by value. The _allowClose flag is set only inside CloseForm and separates a
 * programmatic close from a user close, which only minimizes the window. Window position, size and
 * splitter are restored from Settings in the constructor and saved when the form really closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using RalleLio.Properties;

namespace RalleLio
{
    internal class SimulatorGUI : DevExpress.XtraEditors.XtraForm
    {
        #region Local usage variables
        /// <summary>
        /// Win32 class style CS_NOCLOSE. CreateParams ORs it into the class style so the title
        /// bar's close button and the system menu's Close item are disabled.
        /// </summary>
        const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// True only while CloseForm is calling base.Close. SimulatorGUI_FormClosing reads it to
        /// let that close through instead of minimizing.
        /// </summary>
        private bool _allowClose = false;

        #endregion
 
        #region Windows Form 

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barEdit;
        private DevExpress.XtraBars.Bar barLoadSave;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraVerticalGrid.PropertyGridControl PropertyGrid;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riButtonStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonLoad;
        private DevExpress.XtraBars.BarButtonItem barButtonSave;
        private DevExpress.Utils.ImageCollection imageCollectionBarItems;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riSeBallastStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonAddDev;
        private DevExpress.XtraBars.BarButtonItem barButtonRemoveDev;
        private DevExpress.XtraBars.PopupMenu pmDeviceSelector;
        private DevExpress.XtraBars.BarButtonItem miDevice0;
        private DevExpress.XtraBars.BarButtonItem miDevice1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riSeLevelMax;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit reSeLevelMin;
        /// <summary>
        /// Bottom-bar toggle mirrored into Info.MergeXmlFile. The constructor checks it and sets
        /// the flag to true together, and its CheckedChanged handler keeps them equal afterwards.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem _barCheckItemMerge;
        #endregion
        
        #region FormContruction
        public SimulatorGUI()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Lets XtraMessageBox dialogs follow the DevExpress look-and-feel rather than the
            // plain system style.
            XtraMessageBox.AllowCustomLookAndFeel = true;

            // The Tools bar holds Add Device and Remove Device. It is kept hidden, and the bar
            // layout is locked against user customization.
            barEdit.Visible = false;
            barManager.AllowCustomization = false;
            // Chained assignment: Info.MergeXmlFile becomes true and the same value checks the
            // Merge item, so the UI and the flag start in step.
            _barCheckItemMerge.Checked = Info.MergeXmlFile = true;


            // A saved position is restored only if both coordinates fall between 0 and the virtual
            // screen's width and height. For example, (1200, 300) on a 1920x1080 desktop is kept,
            // while (-500, 100) falls back to the Windows default placement.
            if (Settings.Default.FormLocation.X >= 0 && Settings.Default.FormLocation.Y >= 0
                && Settings.Default.FormLocation.X <= SystemInformation.VirtualScreen.Width
                && Settings.Default.FormLocation.Y <= SystemInformation.VirtualScreen.Height)
            {
                this.Location = Settings.Default.FormLocation;
            }
            else
            {
                // Replaces the Manual start position set in InitializeComponent, so Windows
                // chooses where the window first appears.
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }

            // A saved size smaller than MinimumSize (250x150) in either dimension is ignored, and
            // the designer size is kept.
            if (Settings.Default.FormSize.Width >= this.MinimumSize.Width
                && Settings.Default.FormSize.Height >= this.MinimumSize.Height)
            {
                this.Size = Settings.Default.FormSize;
            }

            // The window always starts in the normal state, even if a user close last left it
            // minimized.
            this.WindowState = FormWindowState.Normal;

            // The saved splitter position is applied only when it lies strictly between 0 and the
            // split container's current width. A saved 0, or a value wider than the restored
            // layout, keeps the designer's 500.
            if (Settings.Default.FormSplitter > 0
                && Settings.Default.FormSplitter < splitContainerControl1.Width)
            {
                splitContainerControl1.SplitterPosition = Settings.Default.FormSplitter;
            }
        }
        #endregion

        #region Overrided functions
        /// <summary>
        /// Attention!! Overwritten for not to have close button etc
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters so only the class style changes. CreateParams is
                // read when the window handle is created, so the style applies from the first
                // display.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose. Disposing it releases the bar
            // manager, image collection and popup menu registered with it in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private functions
        private void SaveFormLayout()
        {
            // Skipped while minimized, because the form's Location and Size then do not describe
            // the normal window and would be restored wrongly at the next start.
            if (this.WindowState != FormWindowState.Minimized)
            {
                Settings.Default.FormSize = this.Size;
                Settings.Default.FormLocation = this.Location;
                Settings.Default.FormSplitter = splitContainerControl1.SplitterPosition;
                // Persists position, size and splitter together; the constructor reads the same
                // three settings back.
                Settings.Default.Save();
            }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Closing GUI window
        /// </summary>
        public void CloseForm()
        {
            // Does nothing when the window is already hidden. Off the UI thread it invokes Close,
            // which routes back here on the UI thread, and Invoke blocks the caller until the
            // close has run.
            if (this.Visible)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CloseDelegate(Close));
                }
                else
                {
                    // Raising _allowClose before base.Close makes SimulatorGUI_FormClosing accept
                    // the close, save the layout and clear the lists. The finally resets the flag
                    // even if closing throws, so later user closes still only minimize.
                    this._allowClose = true;
                    try
                    {
                        this.Parent = null;
                        base.Close();
                    }
                    finally
                    {
                        this._allowClose = false;
                    }
                }
            }
        }

        /// <summary>
        /// Hides Form.Close. A call through a SimulatorGUI reference goes through CloseForm, while
        /// a call through a plain Form reference reaches Form.Close and arrives in FormClosing as a
        /// user close, which only minimizes.
        /// </summary>
        public void Close()
        {
            CloseForm();
        }

        /// <summary>
        /// Shows GUI window
        /// </summary>
        public void ShowForm()
        {
            // Shows the window only if it is hidden; a minimized but visible window is left as it
            // is. Off the UI thread the call is marshalled with Invoke, and the caller waits for
            // it.
            if (!this.Visible)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CloseDelegate(Show));
                }
                else
                {
                    this.Show();
                }
            }
        }

        /// <summary>
        /// Sets datasource for grid
        /// </summary>
        /// <param name="data"></param>
        public void SetDataSource(Devices.GridViewDeviceList data)
        {
            // Re-invokes itself on the UI thread with the same argument and returns, so the rest
            // always runs on the thread that owns the grid.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetDataSourceDelegate(SetDataSource), new object[] { data });
                return;
            }

            if (this.grid == null || this.gridView1 == null) return;

            this.grid.DataSource = data;
            // The grid is read-only. Values change through the property grid, whose
            // CellValueChanged handler refreshes this grid.
            this.gridView1.OptionsBehavior.Editable = false;

            // BeginSort and EndSort batch the grouping changes so the view regroups once. The
            // finally ends the batch even if grouping throws.
            this.gridView1.BeginSort();
            try
            {
                gridView1.ClearGrouping();
                if (this.gridView1.Columns != null && this.gridView1.Columns.Count >= 4)
                {
                    // Groups by the first four columns in column order, giving nested group levels
                    // 0 to 3. FocusedRowChanged maps a level back through GroupedColumns and acts
                    // only on the levels whose field is Controller or Port.
                    this.gridView1.Columns[0].GroupIndex = 0;
                    this.gridView1.Columns[1].GroupIndex = 1;
                    this.gridView1.Columns[2].GroupIndex = 2;
                    this.gridView1.Columns[3].GroupIndex = 3;
                }

                // Column widths are fitted while grouping is being set, before EndSort.
                this.gridView1.BestFitColumns();
            }
            finally
            {
                this.gridView1.EndSort();
            }
            // Groups are expanded after EndSort, once they exist, so every device row is visible
            // without clicking.
            gridView1.ExpandAllGroups();
        }

        public void ClearGuiList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearGuiListDelegate(ClearGuiList));
                return;
            }

            // The property editor is cleared before the grid so it never keeps showing a device
            // the grid no longer lists.
            PropertyGrid.SelectedObject = null;
            this.grid.DataSource = null;
        }

        public void RefreshGrids()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearGuiListDelegate(RefreshGrids));
                return;
            }

            // Refreshes both views after device data changed elsewhere. Any exception from either
            // refresh is swallowed, and the caller gets no signal.
            try
            {
                this.grid.RefreshDataSource();
                this.PropertyGrid.Refresh();
            }
            catch (Exception)
            {
                //Ignore errors
            }
        }
        #endregion
        
        #region GUI events
        private void SimulatorGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While _allowClose is false, only user closes and closes with no reason are turned
            // into minimizing. Other reasons, such as Windows shutdown, an owner form closing or
            // Application.Exit, fall through and really close.
            if (!_allowClose)
            {
                if (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing)
                {
                    // Cancelling keeps the form and its data alive, so ShowForm and SetDataSource
                    // can keep using it.
                    e.Cancel = true;
                    this.WindowState = FormWindowState.Minimized;
                    return;
                }
            }

            e.Cancel = false;
            // The layout is saved before the lists are cleared. ClearGuiList runs directly here
            // because FormClosing is raised on the UI thread.
            SaveFormLayout();
            ClearGuiList();
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Three cases by handle: a data row selects its device, a group row selects its
            // controller or port, and an invalid handle clears the editor.
            int rowHandle = e.FocusedRowHandle;

            if (rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                if (!this.gridView1.IsGroupRow(rowHandle))
                {
                    object row = gridView1.GetRow(rowHandle);
                    // Only GridViewDevice rows are handled; ViewDevice supplies the object
                    // actually edited.
                    if (row != null && row is Devices.GridViewDevice)
                    {
                        Devices.IGridViewDeviceData dev = (row as Devices.GridViewDevice).ViewDevice();

                        if (dev != null)
                        {
                            //try to set datasource of propertygrid
                            try
                            {
                                // For a ballast, SetBrowsability runs before the assignment.
                                // AutoGenerateRows is on, so rows are built from the object's
                                // state at the moment it is selected.
                                if (dev is Devices.Ballast)
                                {
                                    (dev as Devices.Ballast).SetBrowsability();
                                    this.PropertyGrid.SelectedObject = dev as Devices.Ballast;
                                }
                                else if (dev is Devices.Coupler)
                                {
                                    this.PropertyGrid.SelectedObject = dev as Devices.Coupler;
                                }
                                else
                                {
                                    this.PropertyGrid.SelectedObject = dev;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure while selecting is shown in a modal error box instead
                                // of propagating out of the focus event.
                                XtraMessageBox.Show(this, Properties.Resources.ErrorTextProertyGrid + Environment.NewLine + ex.Message, Properties.Resources.ErrorCaptionProertyGrid, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    // The row level is the index into GroupedColumns; for example, level 1 is the
                    // second grouping column set in SetDataSource.
                    int level = this.gridView1.GetRowLevel(rowHandle);

                    // Clears both the single and the multiple selection first, so group levels
                    // other than Controller and Port show an empty editor.
                    this.PropertyGrid.SelectedObjects = null;
                    this.PropertyGrid.SelectedObject = null;

                    if (level >= 0 && level < this.gridView1.GroupCount)
                    {
                        GridColumn grpcol = this.gridView1.GroupedColumns[level];

                        if (grpcol != null)
                        {
                            if (grpcol.FieldName == "Controller")
                            {
                                try
                                {
                                    // The controller is taken from the bound list through
                                    // Controller(), not from the focused row.
                                    if (grid.DataSource is Devices.GridViewDeviceList)
                                    {
                                        this.PropertyGrid.SelectedObject = (grid.DataSource as Devices.GridViewDeviceList).Controller();
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    XtraMessageBox.Show(this, Properties.Resources.ErrorTextProertyGrid + Environment.NewLine + ex.Message, Properties.Resources.ErrorCaptionProertyGrid, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else if (grpcol.FieldName == "Port")
                            {
                                try
                                {

                                    // The port is read through the device behind the group row: a
                                    // ballast's Deviceport or a coupler's Couplerdevice.Port. Any
                                    // other device type leaves the editor empty.
                                    object row = gridView1.GetRow(rowHandle);
                                    if (row != null && row is Devices.GridViewDevice)
                                    {
                                        Devices.IGridViewDeviceData dev = (row as Devices.GridViewDevice).ViewDevice();
                                        if (dev != null)
                                        {
                                            if (dev is Devices.Ballast)
                                            {
                                                (dev as Devices.Ballast).SetBrowsability();
                                                this.PropertyGrid.SelectedObject = (dev as Devices.Ballast).Deviceport;
                                            }
                                            else if (dev is Devices.Coupler)
                                            {
                                                this.PropertyGrid.SelectedObject = (dev as Devices.Coupler).Couplerdevice.Port;
                                            }
                                            else
                                            {
                                                this.PropertyGrid.SelectedObject = null;
                                            }
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    XtraMessageBox.Show(this, Properties.Resources.ErrorTextProertyGrid + Environment.NewLine + ex.Message, Properties.Resources.ErrorCaptionProertyGrid, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                this.PropertyGrid.SelectedObjects = null;
                this.PropertyGrid.SelectedObject = null;
            }
        }

        private void PropertyGrid_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            // Re-reads the bound list so grid text and Status colours reflect the value just
            // edited.
            this.grid.RefreshDataSource();
        }

        private void barButtonLoad_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            try
            {
                // Pre-fills the dialog from the last project path: the file name only if the file
                // still exists, and the folder only if that directory exists.
                if (Settings.Default.LastLoadedProject != null && Settings.Default.LastLoadedProject != "")
                {
                    if (System.IO.File.Exists(Settings.Default.LastLoadedProject)) openFileDialog.FileName = Settings.Default.LastLoadedProject;
                    string dirname = System.IO.Path.GetDirectoryName(Settings.Default.LastLoadedProject);
                    if (System.IO.Directory.Exists(dirname))
                        openFileDialog.InitialDirectory = dirname;
                }

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Both views are emptied once a file is chosen, so a failed load or validation
                    // leaves them empty.
                    this.PropertyGrid.SelectedObjects = null;
                    this.PropertyGrid.SelectedObject = null;
                    this.grid.DataSource = null;

                    // The schema path is StartupPath combined with the configured schema folder
                    // and file name.
                    string strpath = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, Settings.Default.SolrodorSchemaDir), Settings.Default.SolrodorSchmaName);
                    System.Xml.XmlDocument RealProject = new System.Xml.XmlDocument();
                    // With a null XmlResolver, the document does not fetch external resources such
                    // as DTDs or external entities referenced by the file.
                    RealProject.XmlResolver = null;
                    RealProject.Load(openFileDialog.FileName);
                    // Validation runs only when the schema file exists. A schema problem throws
                    // from ValidationHandler into the catch, so the path is not remembered and the
                    // document is not attached. Without a schema file, the document is attached
                    // unchecked, but the path is still not remembered.
                    if (System.IO.File.Exists(strpath))
                    {
                        RealProject.Schemas.Add("", strpath);
                        RealProject.Validate(new System.Xml.Schema.ValidationEventHandler(ValidationHandler));

                        Settings.Default.LastLoadedProject = openFileDialog.FileName;
                        Settings.Default.Save();
                    }

                    //Ref to RealProject
                    Devices.BaseControllerDevice contr = GetDevice() as Devices.BaseControllerDevice;
                    // The loaded document goes to the first connected controller, and only if that
                    // controller is a BaseControllerDevice. Otherwise the load does nothing beyond
                    // clearing the views.
                    if (contr != null)
                    {
                        contr.RealProject = RealProject;
                    }

                }

            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.ErrorCaptionLoadXML, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Validation handler for simulator xml project file
        public static void ValidationHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            // Throws for every validation event, warnings included. The first schema problem
            // therefore aborts the load or save, and its message becomes the error dialog text.
            throw new System.Exception(args.Message);
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Only the Status column is painted here; all other cells draw normally.
            if (e.Column.FieldName.Equals("Status"))
            {
                int rowHandle = e.RowHandle;
                e.Handled = false;
                if (rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle && rowHandle >= 0)
                {
                    object row = gridView1.GetRow(rowHandle);
                    if (row != null && row is Devices.GridViewDevice)
                    {
                        Devices.IGridViewDeviceData dev = (row as Devices.GridViewDevice).ViewDevice();
                        if (dev != null)
                        {
                            if (dev is Devices.Ballast)
                            {
                                // Ballast status is clamped to 0..255 and mapped to a
                                // white-to-blue fill (255-v, 255-v, 255). A value of 0 gives
                                // white, 100 gives (155,155,255) and 255 gives pure blue; the int
                                // cast drops any fraction.
                                double stat = (dev as Devices.Ballast).Status;
                                stat = Math.Max(0, stat);
                                stat = Math.Min(255, stat);
                                Int32 rgbval = (Int32)stat;

                                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.FromArgb(255 - rgbval, 255 - rgbval, 255)))
                                    e.Graphics.FillRectangle(brush, e.Bounds);

                                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                                // Text turns white from 200 up, where the fill is dark blue.
                                // Handled stays false, so the grid still draws the cell content
                                // with this centred alignment and fore colour.
                                e.Appearance.ForeColor = (stat < 200) ? Color.Black : Color.White ;
                                e.Handled = false;
                                return;
                            }
                            else if (dev is Devices.Coupler)
                            {
                                // Coupler status maps to a red-to-green fill (255-v, v, 0): 0 is
                                // red, 255 is green, and 128 gives (127,128,0). Handled is set to
                                // true, so the grid draws no text over it.
                                Int32 rgbval = (dev as Devices.Coupler).Status;

                                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.FromArgb(255 - rgbval, rgbval , 0 )))
                                    e.Graphics.FillRectangle(brush, e.Bounds);
                                e.Handled = true;
                            }
                        }



                    }//if (row != null && row is Devices.GridViewDevice)
                }//if (rowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            }//if (e.Column.FieldName.Equals("Status"))
        }//private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)

        private RenteLor.ISyrovioControllerDevice GetDevice()
        {
            // Returns the first non-null controller reported by Simulator.Instance. It returns
            // null when the call yields no array or only null entries.
            RenteLor.ISyrovioControllerDevice[] aDev = null;
            Simulator.Instance.GetConnectedControllerDevices(out aDev);
            if (aDev == null) return null;

            RenteLor.ISyrovioControllerDevice dev = null;
            for (int i = 0; i < aDev.Length; i++)
            {
                if (aDev[i] != null)
                {
                    dev = aDev[i];
                    break;
                }
            }

            if (dev == null) return null;

            return dev;
        }

        private void barButtonSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog openFileDialog = new SaveFileDialog();
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "XML files (*.xml)|*.xml";
            try
            {
                // Same pre-fill of file name and folder as the load dialog.
                if (Settings.Default.LastLoadedProject != null && Settings.Default.LastLoadedProject != "")
                {
                    if (System.IO.File.Exists(Settings.Default.LastLoadedProject)) openFileDialog.FileName = Settings.Default.LastLoadedProject;
                    string dirname = System.IO.Path.GetDirectoryName(Settings.Default.LastLoadedProject);
                    if (System.IO.Directory.Exists(dirname))
                        openFileDialog.InitialDirectory = dirname;
                }

                Devices.BaseControllerDevice contr = GetDevice() as Devices.BaseControllerDevice;
                if (contr != null)
                {
                    System.Xml.XmlDocument simulatorproject = contr.RealProject;
                    // With no loaded project, the error is thrown before the dialog opens and is
                    // shown by the catch. If no BaseControllerDevice is connected, the click does
                    // nothing.
                    if (simulatorproject == null) throw new Exception(Properties.Resources.ErrorNoProjectFile);

                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string strpath = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, Settings.Default.SolrodorSchemaDir), Settings.Default.SolrodorSchmaName);
                        // The document is validated again before writing, so a project that fails
                        // the schema is not saved. After a successful save, the saved path becomes
                        // the new last project.
                        if (System.IO.File.Exists(strpath))
                        {
                            simulatorproject.Schemas.Add("", strpath);
                            simulatorproject.Validate(new System.Xml.Schema.ValidationEventHandler(ValidationHandler));
                        }

                        simulatorproject.Save(openFileDialog.FileName);

                        Settings.Default.LastLoadedProject = openFileDialog.FileName;
                        Settings.Default.Save();
                    }
                }
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, Properties.Resources.ErrorCaptionSaveXML, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PropertyGrid_CustomRecordCellEdit(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
        {
            // Assigns custom spin editors to a ballast's Status, LevelMin and LevelMax rows. Their
            // bounds are reset from the current ballast each time because the three repository
            // items are shared by every record.
            if (sender is DevExpress.XtraVerticalGrid.PropertyGridControl)
            {
                if ((sender as DevExpress.XtraVerticalGrid.PropertyGridControl).SelectedObject is Devices.Ballast)
                {
                    if (e.Row.Name == "rowStatus")
                    {
                        e.RepositoryItem = this.riSeBallastStatus;
                        Devices.Ballast bal = (sender as DevExpress.XtraVerticalGrid.PropertyGridControl).SelectedObject as Devices.Ballast;

                        this.riSeBallastStatus.MinValue = 0;
                        this.riSeBallastStatus.MaxValue = (decimal)bal.LevelMax;

                        // The Status editor ranges from 0 to LevelMax, and a stored value outside
                        // that range is pulled in. For example, with LevelMax 200, a Status of 230
                        // is set to 200.
                        if (bal.Status < 0) bal.Status = 0;
                        if (bal.Status > bal.LevelMax) bal.Status = bal.LevelMax;
                    }
                    if (e.Row.Name == "rowLevelMin")
                    {
                        e.RepositoryItem = this.reSeLevelMin;
                        Devices.Ballast bal = (sender as DevExpress.XtraVerticalGrid.PropertyGridControl).SelectedObject as Devices.Ballast;

                        // The LevelMin editor ranges from 0 to LevelMax, and a stored LevelMin
                        // above LevelMax is lowered to it.
                        this.reSeLevelMin.MinValue = 0;
                        this.reSeLevelMin.MaxValue = (decimal)bal.LevelMax;

                        if (bal.LevelMin < 0) bal.LevelMin = 0;
                        if (bal.LevelMin > bal.LevelMax) bal.LevelMin = bal.LevelMax;
                    }
                    if (e.Row.Name == "rowLevelMax")
                    {
                        e.RepositoryItem = this.riSeLevelMax;
                        Devices.Ballast bal = (sender as DevExpress.XtraVerticalGrid.PropertyGridControl).SelectedObject as Devices.Ballast;

                        // The LevelMax editor ranges from LevelMin to 254. A stored 300 becomes
                        // 254, and if LevelMin 100 exceeds LevelMax 80, LevelMax is raised to 100.
                        this.riSeLevelMax.MinValue = (decimal)bal.LevelMin;
                        this.riSeLevelMax.MaxValue = 254;

                        if (bal.LevelMax > 254) bal.LevelMax = 254;
                        if (bal.LevelMin > bal.LevelMax) bal.LevelMax = bal.LevelMin;
                    }

                }
            }
        }

        private void barButtonAddDev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void barButtonRemoveDev_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Delegate for thread save setting owner
        /// </summary>
        private delegate void SetOwnerFormDelegate();

        /// <summary>
        /// Parameterless delegate that ClearGuiList and RefreshGrids use to re-invoke themselves on
        /// the UI thread.
        /// </summary>
        private delegate void ClearGuiListDelegate();

        /// <summary>
        /// Also used by ShowForm to marshal Show, which has the same parameterless signature.
        /// </summary>
        private delegate void CloseDelegate();

        private delegate void SetDataSourceDelegate(Devices.GridViewDeviceList data);

        public void SetOwner()
        {
            // Marshals to the UI thread first. The owner is then attached only if the form has
            // none yet and cross-thread call checking is turned off.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetOwnerFormDelegate(SetOwner));
                return;
            }

            if (this.Owner == null && !Control.CheckForIllegalCrossThreadCalls)
            {
                //find main form
                Form form = null;
                // Stops at the first open form whose Name is MainForm; if there is none, the form
                // stays unowned.
                for (int i = 0; form == null && i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].Name == "MainForm") form = Application.OpenForms[i];
                }

                //connect GUI to the parent form
                if (form != null) this.Owner = form;
            }//end connect GUI 
        }
        #endregion

        //world of menu clicks
        private void _barCheckItemMerge_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Keeps Info.MergeXmlFile equal to the check state after every toggle.
            Info.MergeXmlFile = ((DevExpress.XtraBars.BarCheckItem)sender).Checked;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout: Load, Save and Merge on a bottom main bar, the hidden Tools bar, and
        /// a split with the device grid on the left and the property grid on the right. The three
        /// spin editors are integer-only, step by 10 and cap at 9999, which
        /// PropertyGrid_CustomRecordCellEdit narrows per ballast. StartPosition Manual lets the
        /// constructor's restored Location take effect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulatorGUI));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barEdit = new DevExpress.XtraBars.Bar();
            this.barButtonAddDev = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRemoveDev = new DevExpress.XtraBars.BarButtonItem();
            this.barLoadSave = new DevExpress.XtraBars.Bar();
            this.barButtonLoad = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSave = new DevExpress.XtraBars.BarButtonItem();
            this._barCheckItemMerge = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollectionBarItems = new DevExpress.Utils.ImageCollection(this.components);
            this.miDevice0 = new DevExpress.XtraBars.BarButtonItem();
            this.miDevice1 = new DevExpress.XtraBars.BarButtonItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.riButtonStatus = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.PropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.riSeBallastStatus = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riSeLevelMax = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.reSeLevelMin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.pmDeviceSelector = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riButtonStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSeBallastStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSeLevelMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reSeLevelMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDeviceSelector)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barEdit,
            this.barLoadSave});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollectionBarItems;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonLoad,
            this.barButtonSave,
            this.barButtonAddDev,
            this.barButtonRemoveDev,
            this.miDevice0,
            this.miDevice1,
            this._barCheckItemMerge});
            this.barManager.MainMenu = this.barLoadSave;
            this.barManager.MaxItemId = 7;
            // 
            // barEdit
            // 
            this.barEdit.BarName = "Tools";
            this.barEdit.DockCol = 1;
            this.barEdit.DockRow = 0;
            this.barEdit.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAddDev),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRemoveDev)});
            this.barEdit.Offset = 30;
            this.barEdit.OptionsBar.AllowQuickCustomization = false;
            this.barEdit.OptionsBar.Hidden = true;
            this.barEdit.Text = "Tools";
            // 
            // barButtonAddDev
            // 
            this.barButtonAddDev.Caption = "Add Device";
            this.barButtonAddDev.Id = 2;
            this.barButtonAddDev.ImageIndex = 4;
            this.barButtonAddDev.Name = "barButtonAddDev";
            this.barButtonAddDev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAddDev_ItemClick);
            // 
            // barButtonRemoveDev
            // 
            this.barButtonRemoveDev.Caption = "Remove Device";
            this.barButtonRemoveDev.Id = 3;
            this.barButtonRemoveDev.ImageIndex = 6;
            this.barButtonRemoveDev.Name = "barButtonRemoveDev";
            this.barButtonRemoveDev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRemoveDev_ItemClick);
            // 
            // barLoadSave
            // 
            this.barLoadSave.BarName = "Main menu";
            this.barLoadSave.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barLoadSave.DockCol = 0;
            this.barLoadSave.DockRow = 0;
            this.barLoadSave.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barLoadSave.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonLoad),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSave),
            new DevExpress.XtraBars.LinkPersistInfo(this._barCheckItemMerge)});
            this.barLoadSave.OptionsBar.AllowQuickCustomization = false;
            this.barLoadSave.OptionsBar.MultiLine = true;
            this.barLoadSave.Text = "Main menu";
            // 
            // barButtonLoad
            // 
            this.barButtonLoad.Caption = "Load Project";
            this.barButtonLoad.Id = 0;
            this.barButtonLoad.ImageIndex = 1;
            this.barButtonLoad.Name = "barButtonLoad";
            this.barButtonLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLoad_ItemClick);
            // 
            // barButtonSave
            // 
            this.barButtonSave.Caption = "Save Project";
            this.barButtonSave.Id = 1;
            this.barButtonSave.ImageIndex = 2;
            this.barButtonSave.Name = "barButtonSave";
            this.barButtonSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSave_ItemClick);
            // 
            // _barCheckItemMerge
            // 
            this._barCheckItemMerge.Caption = "Merge";
            this._barCheckItemMerge.Id = 6;
            this._barCheckItemMerge.Name = "_barCheckItemMerge";
            this._barCheckItemMerge.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this._barCheckItemMerge_CheckedChanged);
            // 
            // imageCollectionBarItems
            // 
            this.imageCollectionBarItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionBarItems.ImageStream")));
            // 
            // miDevice0
            // 
            this.miDevice0.Caption = "Controller 1";
            this.miDevice0.Id = 4;
            this.miDevice0.Name = "miDevice0";
            // 
            // miDevice1
            // 
            this.miDevice1.Caption = "Controller 2";
            this.miDevice1.Id = 5;
            this.miDevice1.Name = "miDevice1";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Location = new System.Drawing.Point(12, 12);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.grid);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.PropertyGrid);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(768, 355);
            this.splitContainerControl1.SplitterPosition = 500;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.Location = new System.Drawing.Point(1, 1);
            this.grid.MainView = this.gridView1;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riButtonStatus});
            this.grid.Size = new System.Drawing.Size(495, 349);
            this.grid.TabIndex = 0;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grid;
            this.gridView1.GroupRowHeight = 0;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            // 
            // riButtonStatus
            // 
            this.riButtonStatus.AutoHeight = false;
            this.riButtonStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riButtonStatus.Name = "riButtonStatus";
            // 
            // PropertyGrid
            // 
            this.PropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertyGrid.AutoGenerateRows = true;
            this.PropertyGrid.Location = new System.Drawing.Point(1, 1);
            this.PropertyGrid.Name = "PropertyGrid";
            this.PropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            this.PropertyGrid.OptionsBehavior.ResizeRowValues = false;
            this.PropertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riSeBallastStatus,
            this.riSeLevelMax,
            this.reSeLevelMin});
            this.PropertyGrid.Size = new System.Drawing.Size(256, 349);
            this.PropertyGrid.TabIndex = 0;
            this.PropertyGrid.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.PropertyGrid_CellValueChanged);
            this.PropertyGrid.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.PropertyGrid_CustomRecordCellEdit);
            // 
            // riSeBallastStatus
            // 
            this.riSeBallastStatus.AutoHeight = false;
            this.riSeBallastStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riSeBallastStatus.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.riSeBallastStatus.IsFloatValue = false;
            this.riSeBallastStatus.Mask.EditMask = "N00";
            this.riSeBallastStatus.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.riSeBallastStatus.Name = "riSeBallastStatus";
            this.riSeBallastStatus.ValidateOnEnterKey = true;
            // 
            // riSeLevelMax
            // 
            this.riSeLevelMax.AutoHeight = false;
            this.riSeLevelMax.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riSeLevelMax.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.riSeLevelMax.IsFloatValue = false;
            this.riSeLevelMax.Mask.EditMask = "N00";
            this.riSeLevelMax.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.riSeLevelMax.Name = "riSeLevelMax";
            this.riSeLevelMax.ValidateOnEnterKey = true;
            // 
            // reSeLevelMin
            // 
            this.reSeLevelMin.AutoHeight = false;
            this.reSeLevelMin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.reSeLevelMin.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.reSeLevelMin.IsFloatValue = false;
            this.reSeLevelMin.Mask.EditMask = "N00";
            this.reSeLevelMin.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.reSeLevelMin.Name = "reSeLevelMin";
            this.reSeLevelMin.ValidateOnEnterKey = true;
            // 
            // pmDeviceSelector
            // 
            this.pmDeviceSelector.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDevice0),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDevice1)});
            this.pmDeviceSelector.Manager = this.barManager;
            this.pmDeviceSelector.Name = "pmDeviceSelector";
            // 
            // SimulatorGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 397);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(250, 150);
            this.Name = "SimulatorGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SimulatorGUI_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riButtonStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSeBallastStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSeLevelMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reSeLevelMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDeviceSelector)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
