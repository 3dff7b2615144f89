/*
 * Stand-in for the DevExpress component library (not the library itself): the grid, written from
 * the calls the RalleLio simulator (006) and DaliControl (004) make, as an owner-drawn
 * System.Windows.Forms control. The grid view shows the records of its DataSource (columns from the
 * record properties when none are given), sorted and grouped by the columns' GroupIndex into
 * expandable group rows. Data rows have the record's list index as handle, group rows negative
 * handles; focus changes raise FocusedRowChanged and each data cell is offered to CustomDrawCell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridControl holds the data source and a scroll bar, and it passes painting, resizing, key
    /// and mouse input and list changes to its main view. GridView rebuilds its shown rows in
    /// Regroup whenever columns, sort info, data or collapsed groups change, except while a
    /// BeginSort/EndSort pair is open. After each rebuild it lays out the scroll bar and repaints.
    /// Focus stays on its row if that row is still shown; otherwise it moves to the first shown
    /// row.
    /// </summary>
    public enum ColumnSortMode { Default, Value }

    /// <summary>Shows its main view.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = -2147483648;

        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly List<BaseView> viewCollection = new List<BaseView>();
        private readonly VScrollBar vScroll = new VScrollBar();
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            vScroll.Dock = DockStyle.Right;
            vScroll.Visible = false;
            vScroll.ValueChanged += delegate { Invalidate(); };
            Controls.Add(vScroll);
        }

        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public List<BaseView> ViewCollection { get { return viewCollection; } }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    value.OnDataSourceChanged();
                }
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                IBindingList old = dataSource as IBindingList;
                if (old != null)
                    old.ListChanged -= DataSource_ListChanged;
                dataSource = value;
                IBindingList list = dataSource as IBindingList;
                if (list != null)
                    list.ListChanged += DataSource_ListChanged;
                if (mainView != null)
                    mainView.OnDataSourceChanged();
            }
        }

        internal VScrollBar VScroll { get { return vScroll; } }

        /// <summary>Whether the scroll bar is meant to show (Visible reads false while the form is hidden).</summary>
        internal bool VScrollShown { get; private set; }

        internal void ShowVScroll(bool shown)
        {
            VScrollShown = shown;
            vScroll.Visible = shown;
        }

        /// <summary>The records of the data source.</summary>
        internal IList List
        {
            get
            {
                IListSource source = dataSource as IListSource;
                return source != null ? source.GetList() : dataSource as IList;
            }
        }

        public void RefreshDataSource()
        {
            if (mainView != null)
                mainView.OnDataChanged();
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(RefreshDataSource));
            else
                RefreshDataSource();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mainView != null)
                mainView.Paint(e.Graphics);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (mainView != null)
                mainView.KeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            if (mainView != null)
                mainView.MouseDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (VScrollShown)
                vScroll.Value = Math.Max(0, Math.Min(vScroll.Maximum - vScroll.LargeChange + 1, vScroll.Value - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (mainView != null)
                mainView.OnLayoutChanged();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            if (mainView != null)
                mainView.OnDataSourceChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private int groupIndex = -1;
        private int visibleIndex = -1;

        internal GridView View { get; set; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public int Width { get; set; }

        public int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; if (View != null) View.OnColumnsChanged(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? (View != null ? View.Columns.Count(c => c.Visible) : 0) : -1;
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value < 0 ? -1 : value; if (View != null) View.OnColumnsChanged(); }
        }

        internal string DisplayCaption { get { return Caption ?? FieldName; } }
    }

    public class GridColumnCollection : NotifyingCollection<GridColumn> { }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : NotifyingCollection<GridColumnSortInfo> { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }

        internal virtual void OnDataSourceChanged() { }
        internal virtual void OnDataChanged() { }
        internal virtual void OnLayoutChanged() { }
        internal virtual void Paint(Graphics g) { }
        internal virtual void KeyDown(KeyEventArgs e) { }
        internal virtual void MouseDown(MouseEventArgs e) { }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { OnDataSourceChanged(); }
    }

    public class ColumnView : BaseView
    {
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance, GridColumn column, int rowHandle)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
            Column = column;
            RowHandle = rowHandle;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Editable is only stored, and this stub has no in-place cell editors. In DevExpress, cells
    /// can be edited in place when Editable is true.
    /// </summary>
    public class GridOptionsBehavior { public GridOptionsBehavior() { Editable = true; } public bool Editable { get; set; } }
    public class GridOptionsCustomization { public bool AllowColumnMoving { get; set; } public bool AllowGroup { get; set; } }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } }

    public class GridOptionsView
    {
        /// <summary>
        /// ShowGroupPanel and ShowIndicator are only stored, and this stub never draws a group
        /// panel or an indicator column. DevExpress shows both by default.
        /// </summary>
        public GridOptionsView() { ColumnAutoWidth = ShowGroupPanel = ShowIndicator = true; }
        public bool ColumnAutoWidth { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }
    }

    /// <summary>The rows and columns of a grid; see the file header.</summary>
    public class GridView : ColumnView
    {
        private const int LevelIndent = 16;
        private readonly GridColumnCollection columns = new GridColumnCollection();
        private readonly GridColumnSortInfoCollection sortInfo = new GridColumnSortInfoCollection();
        private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsView optionsView = new GridOptionsView();
        /// <summary>
        /// In this stub, groups start expanded, because a key enters this set only through
        /// ToggleGroup. DevExpress grids start with their groups collapsed unless
        /// OptionsBehavior.AutoExpandAllGroups is set.
        /// </summary>
        private readonly Dictionary<string, bool> collapsed = new Dictionary<string, bool>();
        private List<Row> groups = new List<Row>();
        private List<Row> rows = new List<Row>();
        private int sortCount;
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private bool autoColumns;

        /// <summary>A shown row: a data row (handle = list index) or a group row (negative handle).</summary>
        private class Row
        {
            /// <summary>
            /// A data row's handle stays its index in the source list, whatever the sort. In
            /// DevExpress, data row handles follow the rows' order in the view, and
            /// GetDataSourceRowIndex maps them back to the source.
            /// </summary>
            public int Handle;
            public int Level;
            public string Key;
            public string Text;
            public int FirstRecord;
        }

        public GridView()
        {
            columns.Changed += delegate
            {
                foreach (GridColumn column in columns)
                    column.View = this;
                OnColumnsChanged();
            };
            sortInfo.Changed += delegate { OnColumnsChanged(); };
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public GridColumnCollection Columns { get { return columns; } }
        public GridColumnSortInfoCollection SortInfo { get { return sortInfo; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridOptionsView OptionsView { get { return optionsView; } }
        public int GroupRowHeight { get; set; }

        public List<GridColumn> GroupedColumns
        {
            get { return columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList(); }
        }

        public int GroupCount { get { return GroupedColumns.Count; } }

        public void BeginSort() { sortCount++; }

        public void EndSort()
        {
            if (sortCount > 0 && --sortCount == 0)
                Regroup();
        }

        public void ClearGrouping()
        {
            BeginSort();
            foreach (GridColumn column in columns)
                column.GroupIndex = -1;
            EndSort();
        }

        public void ExpandAllGroups()
        {
            collapsed.Clear();
            Regroup();
        }

        /// <summary>Widens each column to its caption and its longest value.</summary>
        public void BestFitColumns()
        {
            Font font = GridControl != null ? GridControl.Font : Control.DefaultFont;
            IList list = Records;
            foreach (GridColumn column in columns)
            {
                int width = TextRenderer.MeasureText(column.DisplayCaption ?? string.Empty, font).Width;
                for (int i = 0; i < list.Count; i++)
                    width = Math.Max(width, TextRenderer.MeasureText(CellText(list[i], column), font).Width);
                column.Width = width + 12;
            }
            Invalidate();
        }

        /// <summary>The record of a data row; for a group row the first record in the group.</summary>
        public object GetRow(int rowHandle)
        {
            IList list = Records;
            if (rowHandle >= 0)
                return rowHandle < list.Count ? list[rowHandle] : null;
            Row group = groups.FirstOrDefault(r => r.Handle == rowHandle);
            return group != null && group.FirstRecord >= 0 && group.FirstRecord < list.Count ? list[group.FirstRecord] : null;
        }

        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;
        }

        /// <summary>The grouping level of a group row; data rows are one level below the last group.</summary>
        public int GetRowLevel(int rowHandle)
        {
            Row group = groups.FirstOrDefault(r => r.Handle == rowHandle);
            return group != null ? group.Level : GroupCount;
        }

        private IList Records
        {
            get { return GridControl != null && GridControl.List != null ? GridControl.List : new object[0]; }
        }

        internal void OnColumnsChanged()
        {
            if (sortCount == 0)
                Regroup();
        }

        internal override void OnDataSourceChanged()
        {
            if (GridControl == null)
                return;
            if (columns.Count == 0 || autoColumns)
                CreateColumns();
            focusedRowHandle = GridControl.InvalidRowHandle;
            Regroup();
        }

        internal override void OnDataChanged()
        {
            Regroup();
        }

        /// <summary>One column per property of the records.</summary>
        private void CreateColumns()
        {
            PropertyDescriptorCollection properties = GridControl.DataSource != null ? ListBindingHelper.GetListItemProperties(GridControl.DataSource) : PropertyDescriptorCollection.Empty;
            autoColumns = true;
            columns.BeginUpdate();
            try
            {
                columns.Clear();
                int index = 0;
                foreach (PropertyDescriptor property in properties)
                    if (property.IsBrowsable)
                        columns.Add(new GridColumn { FieldName = property.Name, Caption = property.DisplayName, Name = "col" + property.Name, VisibleIndex = index++, Width = 75 });
            }
            finally
            {
                columns.EndUpdate();
            }
        }

        private static object Value(object record, GridColumn column)
        {
            if (record == null || string.IsNullOrEmpty(column.FieldName))
                return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(record).Find(column.FieldName, true);
            return property != null ? property.GetValue(record) : null;
        }

        private static string CellText(object record, GridColumn column)
        {
            object value = Value(record, column);
            return value != null ? value.ToString() : string.Empty;
        }

        private static int Compare(object a, object b)
        {
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            IComparable comparable = a as IComparable;
            if (comparable != null && a.GetType() == b.GetType())
                return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>Sorts the records by the grouped columns, then SortInfo, and builds the shown rows.</summary>
        private void Regroup()
        {
            IList list = Records;
            List<GridColumn> grouped = GroupedColumns;
            // Grouped columns always sort ascending here, and any SortInfo entry for a grouped
            // column is dropped. DevExpress orders a group by its column's sort order.
            List<GridColumnSortInfo> order = grouped.Select(c => new GridColumnSortInfo(c, ColumnSortOrder.Ascending))
                .Concat(sortInfo.Where(s => !grouped.Contains(s.Column))).ToList();
            List<int> indexes = Enumerable.Range(0, list.Count).ToList();
            indexes.Sort((x, y) =>
            {
                foreach (GridColumnSortInfo info in order)
                {
                    int result = Compare(Value(list[x], info.Column), Value(list[y], info.Column));
                    if (result != 0)
                        return info.SortOrder == ColumnSortOrder.Ascending ? result : -result;
                }
                return x.CompareTo(y);
            });
            List<Row> newRows = new List<Row>();
            List<Row> newGroups = new List<Row>();
            string[] current = new string[grouped.Count];
            bool[] hidden = new bool[grouped.Count + 1];
            foreach (int index in indexes)
            {
                object record = list[index];
                string key = string.Empty;
                for (int level = 0; level < grouped.Count; level++)
                {
                    string text = CellText(record, grouped[level]);
                    key += "\u0001" + text;
                    if (current[level] == key)
                        continue;
                    current[level] = key;
                    for (int deeper = level + 1; deeper < grouped.Count; deeper++)
                        current[deeper] = null;
                    Row group = new Row { Handle = -(newGroups.Count + 1), Level = level, Key = key, Text = grouped[level].DisplayCaption + ": " + text, FirstRecord = index };
                    newGroups.Add(group);
                    hidden[level + 1] = hidden[level] || collapsed.ContainsKey(key);
                    if (!hidden[level])
                        newRows.Add(group);
                }
                if (!hidden[grouped.Count])
                    newRows.Add(new Row { Handle = index, Level = grouped.Count });
            }
            groups = newGroups;
            rows = newRows;
            if (focusedRowHandle != GridControl.InvalidRowHandle && !rows.Any(r => r.Handle == focusedRowHandle))
                SetFocusedRow(rows.Count > 0 ? rows[0].Handle : GridControl.InvalidRowHandle);
            else if (focusedRowHandle == GridControl.InvalidRowHandle && rows.Count > 0)
                SetFocusedRow(rows[0].Handle);
            OnLayoutChanged();
        }

        private void SetFocusedRow(int handle)
        {
            if (handle == focusedRowHandle)
                return;
            int previous = focusedRowHandle;
            focusedRowHandle = handle;
            EnsureVisible();
            Invalidate();
            if (FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        private void Invalidate()
        {
            if (GridControl != null)
                GridControl.Invalidate();
        }

        #region Drawing and input

        private Font Font { get { return GridControl.Font; } }
        private int RowHeight { get { return Font.Height + 6; } }
        private int HeaderHeight { get { return Font.Height + 8; } }
        private int VisibleRowCount { get { return Math.Max(1, (GridControl.ClientSize.Height - HeaderHeight) / RowHeight); } }
        private int TopRow { get { return GridControl.VScrollShown ? GridControl.VScroll.Value : 0; } }

        internal override void OnLayoutChanged()
        {
            if (GridControl == null)
                return;
            VScrollBar scroll = GridControl.VScroll;
            bool needed = rows.Count > VisibleRowCount;
            GridControl.ShowVScroll(needed);
            if (needed)
            {
                scroll.Maximum = rows.Count - 1;
                scroll.LargeChange = VisibleRowCount;
                scroll.Value = Math.Min(scroll.Value, Math.Max(0, rows.Count - VisibleRowCount));
            }
            Invalidate();
        }

        private void EnsureVisible()
        {
            if (GridControl == null || !GridControl.VScrollShown)
                return;
            int index = rows.FindIndex(r => r.Handle == focusedRowHandle);
            VScrollBar scroll = GridControl.VScroll;
            if (index >= 0 && index < scroll.Value)
                scroll.Value = index;
            else if (index >= scroll.Value + VisibleRowCount)
                scroll.Value = Math.Min(index - VisibleRowCount + 1, Math.Max(0, scroll.Maximum - scroll.LargeChange + 1));
        }

        /// <summary>Left edges and widths of the shown (not grouped) columns, after the group indent.</summary>
        private List<KeyValuePair<GridColumn, Rectangle>> ColumnBounds()
        {
            List<GridColumn> shown = columns.Where(c => c.Visible && c.GroupIndex < 0).OrderBy(c => c.VisibleIndex).ToList();
            int left = GroupCount * LevelIndent;
            int width = GridControl.ClientSize.Width - (GridControl.VScrollShown ? GridControl.VScroll.Width : 0);
            int total = shown.Sum(c => Math.Max(20, c.Width));
            List<KeyValuePair<GridColumn, Rectangle>> result = new List<KeyValuePair<GridColumn, Rectangle>>();
            int x = left;
            foreach (GridColumn column in shown)
            {
                int w = Math.Max(20, column.Width);
                if (optionsView.ColumnAutoWidth && total > 0)
                    w = Math.Max(20, (width - left) * w / total);
                result.Add(new KeyValuePair<GridColumn, Rectangle>(column, new Rectangle(x, 0, w, 0)));
                x += w;
            }
            return result;
        }

        internal override void Paint(Graphics g)
        {
            List<KeyValuePair<GridColumn, Rectangle>> bounds = ColumnBounds();
            int width = GridControl.ClientSize.Width;
            g.FillRectangle(SystemBrushes.Control, 0, 0, width, HeaderHeight);
            foreach (KeyValuePair<GridColumn, Rectangle> column in bounds)
            {
                Rectangle header = new Rectangle(column.Value.Left, 0, column.Value.Width, HeaderHeight);
                ControlPaint.DrawBorder3D(g, header, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                TextRenderer.DrawText(g, column.Key.DisplayCaption, Font, Rectangle.Inflate(header, -3, 0), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            IList list = Records;
            int y = HeaderHeight;
            for (int i = TopRow; i < rows.Count && y < GridControl.ClientSize.Height; i++, y += RowHeight)
            {
                Row row = rows[i];
                bool focused = row.Handle == focusedRowHandle;
                if (row.Handle < 0)
                {
                    Rectangle area = new Rectangle(row.Level * LevelIndent, y, width - row.Level * LevelIndent, RowHeight);
                    g.FillRectangle(focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, area);
                    string sign = collapsed.ContainsKey(row.Key) ? "+" : "\u2212";
                    TextRenderer.DrawText(g, sign + "  " + row.Text, Font, Rectangle.Inflate(area, -3, 0), focused ? SystemColors.HighlightText : SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    continue;
                }
                object record = row.Handle < list.Count ? list[row.Handle] : null;
                foreach (KeyValuePair<GridColumn, Rectangle> column in bounds)
                {
                    Rectangle cell = new Rectangle(column.Value.Left, y, column.Value.Width, RowHeight);
                    AppearanceObject appearance = new AppearanceObject();
                    appearance.ForeColor = focused ? SystemColors.HighlightText : GridControl.ForeColor;
                    appearance.Font = Font;
                    if (focused)
                        g.FillRectangle(SystemBrushes.Highlight, cell);
                    RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(g, cell, appearance, column.Key, row.Handle);
                    if (CustomDrawCell != null)
                        CustomDrawCell(this, args);
                    if (!args.Handled)
                        TextRenderer.DrawText(g, CellText(record, column.Key), appearance.Font, Rectangle.Inflate(cell, -3, 0), appearance.ForeColor, appearance.TextOptions.ToFlags(HorzAlignment.Near));
                    g.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                }
                g.DrawLine(SystemPens.ControlLight, GroupCount * LevelIndent, y + RowHeight - 1, width, y + RowHeight - 1);
            }
        }

        internal override void MouseDown(MouseEventArgs e)
        {
            // A click on the column header does nothing in this stub. In DevExpress, a header
            // click sorts by that column.
            if (e.Y < HeaderHeight)
                return;
            int index = TopRow + (e.Y - HeaderHeight) / RowHeight;
            if (index < 0 || index >= rows.Count)
                return;
            Row row = rows[index];
            if (row.Handle < 0 && (e.Clicks > 1 || e.X < (row.Level + 1) * LevelIndent))
                ToggleGroup(row);
            SetFocusedRow(row.Handle);
        }

        /// <summary>
        /// This stub handles only the arrow keys. DevExpress also moves focus with keys such as
        /// Page Up, Page Down, Home and End.
        /// </summary>
        internal override void KeyDown(KeyEventArgs e)
        {
            int index = rows.FindIndex(r => r.Handle == focusedRowHandle);
            Row row = index >= 0 ? rows[index] : null;
            if (e.KeyCode == Keys.Up && index > 0)
                SetFocusedRow(rows[index - 1].Handle);
            else if (e.KeyCode == Keys.Down && index + 1 < rows.Count)
                SetFocusedRow(rows[index + 1].Handle);
            else if (row != null && row.Handle < 0 && (e.KeyCode == Keys.Left) != collapsed.ContainsKey(row.Key) && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
                ToggleGroup(row);
        }

        private void ToggleGroup(Row group)
        {
            if (!collapsed.Remove(group.Key))
                collapsed[group.Key] = true;
            Regroup();
        }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>The active grid localizer; the program sets its own, which is only kept.</summary>
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; }
    }
}
