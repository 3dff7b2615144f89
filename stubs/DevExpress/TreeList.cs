/*
 * Stand-in for the DevExpress component library (not the library itself): the tree list, written
 * from the calls DaliControl (004) makes, as an owner-drawn System.Windows.Forms control. Nodes are
 * filled unbound (AppendNode) or from a DataSource (KeyFieldName/ParentFieldName); rows show
 * expand buttons, state images and one cell per visible column. The program supplies texts
 * (GetNodeDisplayValue), state images (GetStateImage, CustomDrawNodeImages) and colours
 * (CustomDrawNodeCell); focus moves by mouse and keys (FocusedNodeChanged); a click on the focused
 * cell or F2 opens an in-place editor (ShowingEditor, ValidatingEditor, HiddenEditor); hit tests
 * (CalcHitInfo) serve drag and drop, which runs on the control's own drag events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row of the tree list: its values (or data record) and its child nodes.</summary>
    public class TreeListNode
    {
        private readonly TreeListNodes nodes;
        private readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        private bool expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parent, object dataRecord)
        {
            TreeList = treeList;
            ParentNode = parent;
            DataRecord = dataRecord;
            nodes = new TreeListNodes(treeList, this);
        }

        /// <summary>The tree list the node is in; null once it was removed.</summary>
        public TreeList TreeList { get; internal set; }
        public TreeListNode ParentNode { get; private set; }
        public TreeListNodes Nodes { get { return nodes; } }
        internal object DataRecord { get; private set; }

        internal int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                if (TreeList != null)
                    TreeList.OnNodeExpandedChanged(this);
            }
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.FocusedNode == this; }
        }

        public object this[object column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }

        /// <summary>The value of a column (given as the column, its field name or its index).</summary>
        public object GetValue(object column)
        {
            TreeListColumn col = TreeList != null ? TreeList.ResolveColumn(column) : column as TreeListColumn;
            object value;
            if (col != null && values.TryGetValue(col, out value))
                return value;
            string field = col != null ? col.FieldName : column as string;
            if (DataRecord != null && !string.IsNullOrEmpty(field))
            {
                PropertyDescriptor property = TypeDescriptor.GetProperties(DataRecord).Find(field, true);
                if (property != null)
                    return property.GetValue(DataRecord);
            }
            return null;
        }

        public void SetValue(object column, object value)
        {
            TreeListColumn col = TreeList != null ? TreeList.ResolveColumn(column) : column as TreeListColumn;
            if (col == null)
                return;
            PropertyDescriptor property = DataRecord != null && !string.IsNullOrEmpty(col.FieldName) ? TypeDescriptor.GetProperties(DataRecord).Find(col.FieldName, true) : null;
            if (property != null && !property.IsReadOnly)
                property.SetValue(DataRecord, value);
            else
                values[col] = value;
            if (TreeList != null)
                TreeList.Invalidate();
        }

        internal void Detach()
        {
            TreeList = null;
            foreach (TreeListNode child in nodes)
                child.Detach();
        }
    }

    /// <summary>The child nodes of a node (or the top-level nodes of a tree list).</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();
        private readonly TreeList treeList;

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            this.treeList = treeList;
            ParentNode = parentNode;
        }

        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return list.Count; } }

        public TreeListNode this[int index]
        {
            get { return index >= 0 && index < list.Count ? list[index] : null; }
        }

        internal TreeListNode Add(object dataRecord)
        {
            TreeListNode node = new TreeListNode(treeList, ParentNode, dataRecord);
            list.Add(node);
            treeList.OnNodesChanged(null);
            return node;
        }

        public void RemoveAt(int index)
        {
            TreeListNode node = list[index];
            list.RemoveAt(index);
            treeList.OnNodesChanged(node);
            node.Detach();
        }

        public void Clear()
        {
            TreeListNode[] removed = list.ToArray();
            list.Clear();
            foreach (TreeListNode node in removed)
            {
                treeList.OnNodesChanged(node);
                node.Detach();
            }
            treeList.OnNodesChanged(null);
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn() { AllowEdit = true; AllowSort = true; }
        public bool AllowEdit { get; set; }
        /// <summary>
        /// Nothing in this stub reads this setting, and a click on a column header never sorts. In
        /// DevExpress, such a click sorts the column when AllowSort is set.
        /// </summary>
        public bool AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private readonly TreeListOptionsColumn optionsColumn = new TreeListOptionsColumn();
        private int visibleIndex = -1;
        private int width = 100;
        private string caption;

        public TreeListColumn()
        {
            appearanceCell.Changed += delegate { Changed(); };
        }

        internal TreeList TreeList { get; set; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceCell { get { return appearanceCell; } }
        public TreeListOptionsColumn OptionsColumn { get { return optionsColumn; } }
        public string Caption { get { return caption ?? FieldName; } set { caption = value; Changed(); } }
        public SortOrder SortOrder { get; set; }
        public int Width { get { return width; } set { width = Math.Max(0, value); Changed(); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                VisibleIndex = value ? (TreeList != null ? TreeList.Columns.Count(c => c.Visible) : 0) : -1;
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value < 0 ? -1 : value; Changed(); }
        }

        private void Changed()
        {
            if (TreeList != null)
                TreeList.OnColumnsChanged();
        }
    }

    public class TreeListColumnCollection : NotifyingCollection<TreeListColumn> { }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Row, Cell, StateImage, Button, Column, FooterPanel }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType type, TreeListNode node, TreeListColumn column)
        {
            HitInfoType = type;
            Node = node;
            Column = column;
        }

        public HitInfoType HitInfoType { get; private set; }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node) { NodeImageIndex = nodeImageIndex; }
        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetNodeDisplayValueEventArgs : NodeEventArgs
    {
        public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; private set; }
        public object Value { get; set; }
    }

    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);

    /// <summary>
    /// These arguments have no Handled or CellText, so a handler can only change Appearance, and
    /// the stub then draws the cell itself. In DevExpress, Handled skips the default drawing and
    /// CellText replaces the shown text.
    /// </summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        internal CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance, bool focused, Graphics graphics, Rectangle bounds)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
            Focused = focused;
            Graphics = graphics;
            Bounds = bounds;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Focused { get; private set; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeImagesEventArgs : EventArgs
    {
        internal CustomDrawNodeImagesEventArgs(TreeListNode node, int stateImageIndex)
        {
            Node = node;
            StateImageIndex = stateImageIndex;
        }

        public TreeListNode Node { get; private set; }
        public int StateImageIndex { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class TreeListOptionsView
    {
        public TreeListOptionsView()
        {
            AutoWidth = ShowColumns = ShowFocusedFrame = ShowHorzLines = ShowIndicator = ShowRoot = ShowVertLines = true;
        }

        public bool AutoWidth { get; set; }
        public bool ShowColumns { get; set; }
        public bool ShowFocusedFrame { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        /// <summary>
        /// This stub never reads ShowIndicator or ShowIndentAsRowStyle and draws no indicator
        /// column. In DevExpress, ShowIndicator shows the row indicator panel at the left edge.
        /// </summary>
        public bool ShowIndicator { get; set; }
        public bool ShowRoot { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior() { Editable = true; AllowExpandOnDblClick = true; }
        public bool AllowExpandOnDblClick { get; set; }
        public bool Editable { get; set; }
        public bool ImmediateEditor { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    /// <summary>The images the tree list shows while dragging.</summary>
    public class TreeListPainter
    {
        private readonly ImageCollection nodeDragImages = new ImageCollection();
        public ImageCollection NodeDragImages { get { return nodeDragImages; } }
    }

    /// <summary>The selected nodes: the focused one. An index past the end gives null.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;

        internal TreeListMultiSelection(TreeList treeList) { this.treeList = treeList; }

        public int Count { get { return treeList.FocusedNode != null ? 1 : 0; } }
        public TreeListNode this[int index] { get { return index == 0 ? treeList.FocusedNode : null; } }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            if (treeList.FocusedNode != null)
                yield return treeList.FocusedNode;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>An owner-drawn tree with columns; see the file header.</summary>
    public class TreeList : Control, ISupportInitialize
    {
        private const int Indent = 18;
        private const int ImageSize = 16;
        private readonly TreeListNodes nodes;
        private readonly TreeListColumnCollection columns = new TreeListColumnCollection();
        private readonly TreeListOptionsView optionsView = new TreeListOptionsView();
        private readonly TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsSelection optionsSelection = new TreeListOptionsSelection();
        private readonly TreeListPainter painter = new TreeListPainter();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly TreeListMultiSelection selection;
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly HScrollBar hScroll = new HScrollBar();
        private readonly Timer editTimer = new Timer();
        private List<TreeListNode> rows = new List<TreeListNode>();
        private bool vShown;
        private bool hShown;
        private bool rowsDirty = true;
        private int updateCount;
        private TreeListNode focusedNode;
        private TreeListNode pressedNode;
        private bool focusedBeforePress;
        private object dataSource;
        private ToolTipController toolTipController;
        private BaseEdit activeEditor;
        private TreeListNode editNode;
        private TreeListColumn editColumn;
        private BorderStyles borderStyle = BorderStyles.Default;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            nodes = new TreeListNodes(this, null);
            selection = new TreeListMultiSelection(this);
            columns.Changed += delegate
            {
                foreach (TreeListColumn column in columns)
                    column.TreeList = this;
                OnColumnsChanged();
            };
            vScroll.Dock = DockStyle.Right;
            vScroll.ValueChanged += delegate { CloseEditor(false); Invalidate(); };
            hScroll.Dock = DockStyle.Bottom;
            hScroll.ValueChanged += delegate { CloseEditor(false); Invalidate(); };
            vScroll.Visible = hScroll.Visible = false;
            Controls.Add(vScroll);
            Controls.Add(hScroll);
            editTimer.Interval = SystemInformation.DoubleClickTime;
            editTimer.Tick += delegate { editTimer.Stop(); ShowEditor(); };
            KeyFieldName = "ID";
            ParentFieldName = "ParentID";
        }

        #region Events

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event GetStateImageEventHandler GetStateImage;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
        public event CancelEventHandler ShowingEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event EventHandler HiddenEditor;

        #endregion

        #region Properties

        public TreeListNodes Nodes { get { return nodes; } }
        public TreeListColumnCollection Columns { get { return columns; } }
        public TreeListOptionsView OptionsView { get { return optionsView; } }
        public TreeListOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public TreeListOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public TreeListPainter Painter { get { return painter; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public TreeListMultiSelection Selection { get { return selection; } }
        public IDXMenuManager MenuManager { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public BaseEdit ActiveEditor { get { return activeEditor; } }

        /// <summary>
        /// When no column is visible, this stub still returns the first column, and it is painted
        /// as if visible. DevExpress returns an empty list in that case.
        /// </summary>
        public List<TreeListColumn> VisibleColumns
        {
            get
            {
                List<TreeListColumn> visible = columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                if (visible.Count == 0 && columns.Count > 0)
                    visible.Add(columns[0]);
                return visible;
            }
        }

        /// <summary>
        /// Every style other than NoBorder draws the same one-pixel ControlDark line here.
        /// DevExpress draws each border style in its own way.
        /// </summary>
        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        /// <summary>The image collection (or image list) of the state images.</summary>
        public object StateImageList { get; set; }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set
            {
                if (toolTipController != null)
                    toolTipController.RemoveClientControl(this);
                toolTipController = value;
                if (value != null)
                    value.AddClientControl(this);
            }
        }

        /// <summary>A list of records; KeyFieldName and ParentFieldName (when the records have them) make the hierarchy.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                IBindingList old = dataSource as IBindingList;
                if (old != null)
                    old.ListChanged -= DataSource_ListChanged;
                dataSource = value;
                IBindingList bindingList = dataSource as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged += DataSource_ListChanged;
                LoadFromDataSource();
            }
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNode(value); }
        }

        #endregion

        #region Nodes and data

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = (parentNode != null ? parentNode.Nodes : nodes).Add(null);
            object[] values = nodeData as object[];
            if (values != null)
                for (int i = 0; i < values.Length && i < columns.Count; i++)
                    node.SetValue(columns[i], values[i]);
            return node;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node != null ? node.DataRecord : null;
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            return AllNodes(nodes).FirstOrDefault(n => Equals(n.GetValue(fieldName), value));
        }

        public void ExpandAll()
        {
            BeginUpdate();
            try
            {
                foreach (TreeListNode node in AllNodes(nodes))
                    if (node.Nodes.Count > 0)
                        node.Expanded = true;
            }
            finally
            {
                EndUpdate();
            }
        }

        public bool IsNodeVisible(TreeListNode node)
        {
            int index = RowsList.IndexOf(node);
            return index >= 0 && index >= TopRow && index < TopRow + VisibleRowCount;
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null || node.TreeList != this)
                return;
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                parent.Expanded = true;
            int index = RowsList.IndexOf(node);
            if (index < 0)
                return;
            if (index < TopRow)
                TopRow = index;
            else if (index >= TopRow + VisibleRowCount)
                TopRow = index - VisibleRowCount + 1;
        }

        internal TreeListColumn ResolveColumn(object column)
        {
            TreeListColumn col = column as TreeListColumn;
            if (col != null)
                return col;
            string field = column as string;
            if (field != null)
                return columns.FirstOrDefault(c => c.FieldName == field);
            if (column is int)
            {
                int index = (int)column;
                return index >= 0 && index < columns.Count ? columns[index] : null;
            }
            return null;
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes list)
        {
            foreach (TreeListNode node in list)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            LoadFromDataSource();
        }

        /// <summary>Builds the nodes from the records; the focus returns to the row of the same record.</summary>
        private void LoadFromDataSource()
        {
            object focusedRecord = focusedNode != null ? focusedNode.DataRecord : null;
            BeginUpdate();
            try
            {
                nodes.Clear();
                IList list = dataSource as IList ?? (dataSource is IListSource ? ((IListSource)dataSource).GetList() : null);
                if (list == null && dataSource is IEnumerable)
                    list = ((IEnumerable)dataSource).Cast<object>().ToList();
                if (list == null)
                    return;
                List<object> records = list.Cast<object>().ToList();
                List<object> keys = records.Select(r => FieldOf(r, KeyFieldName)).ToList();
                HashSet<object> keySet = new HashSet<object>(keys.Where(k => k != null));
                Dictionary<object, List<int>> children = new Dictionary<object, List<int>>();
                List<int> roots = new List<int>();
                for (int i = 0; i < records.Count; i++)
                {
                    object parentKey = FieldOf(records[i], ParentFieldName);
                    if (parentKey == null || !keySet.Contains(parentKey) || Equals(parentKey, keys[i]))
                        roots.Add(i);
                    else
                    {
                        List<int> siblings;
                        if (!children.TryGetValue(parentKey, out siblings))
                            children[parentKey] = siblings = new List<int>();
                        siblings.Add(i);
                    }
                }
                AddRecords(nodes, roots, records, keys, children, new HashSet<int>());
            }
            finally
            {
                EndUpdate();
            }
            TreeListNode again = focusedRecord != null ? AllNodes(nodes).FirstOrDefault(n => Equals(n.DataRecord, focusedRecord)) : null;
            SetFocusedNode(again ?? RowsList.FirstOrDefault());
        }

        /// <summary>Adds the records of the given indexes and, below each, the records whose parent key is its key.</summary>
        private static void AddRecords(TreeListNodes target, List<int> indexes, List<object> records, List<object> keys, Dictionary<object, List<int>> children, HashSet<int> added)
        {
            foreach (int index in indexes)
            {
                if (!added.Add(index))
                    continue;
                TreeListNode node = target.Add(records[index]);
                List<int> below;
                if (keys[index] != null && children.TryGetValue(keys[index], out below))
                    AddRecords(node.Nodes, below, records, keys, children, added);
            }
        }

        private static object FieldOf(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field))
                return null;
            PropertyDescriptor property = TypeDescriptor.GetProperties(record).Find(field, true);
            return property != null ? property.GetValue(record) : null;
        }

        #endregion

        #region Updates

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
            {
                rowsDirty = true;
                UpdateScrollBars();
                Invalidate();
            }
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }

        public void InvalidateNodes() { Invalidate(); }

        /// <summary>
        /// The column argument is ignored, and the whole width of the node's row is repainted.
        /// DevExpress repaints only the given cell.
        /// </summary>
        public void InvalidateCell(TreeListNode node, TreeListColumn column)
        {
            int index = RowsList.IndexOf(node);
            if (index >= 0)
                Invalidate(new Rectangle(0, RowTop(index), ClientSize.Width, RowHeight));
        }

        internal void OnNodeExpandedChanged(TreeListNode node)
        {
            rowsDirty = true;
            if (focusedNode != null && !node.Expanded && IsAncestor(node, focusedNode))
                SetFocusedNode(node);
            UpdateScrollBars();
            Invalidate();
            NodeEventHandler handler = node.Expanded ? AfterExpand : AfterCollapse;
            if (handler != null)
                handler(this, new NodeEventArgs(node));
        }

        /// <summary>After nodes were added or removed; a removed focused node gives the focus to a neighbour.</summary>
        internal void OnNodesChanged(TreeListNode removed)
        {
            rowsDirty = true;
            if (removed != null && focusedNode != null && (focusedNode == removed || IsAncestor(removed, focusedNode)))
            {
                if (editNode != null)
                    CloseEditor(false);
                // When the focused node or one of its ancestors is removed, this stub leaves no
                // node focused and reports null as the new node. DevExpress moves the focus to a
                // nearby node instead.
                focusedNode = null;
                RaiseFocusedNodeChanged(removed, null);
            }
            if (updateCount == 0)
            {
                UpdateScrollBars();
                Invalidate();
            }
        }

        internal void OnColumnsChanged()
        {
            UpdateScrollBars();
            Invalidate();
        }

        private static bool IsAncestor(TreeListNode ancestor, TreeListNode node)
        {
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode)
                if (p == ancestor)
                    return true;
            return false;
        }

        #endregion

        #region Rows and geometry

        private List<TreeListNode> RowsList
        {
            get
            {
                if (rowsDirty)
                {
                    List<TreeListNode> list = new List<TreeListNode>();
                    AddRows(nodes, list);
                    rows = list;
                    rowsDirty = false;
                }
                return rows;
            }
        }

        private void AddRows(TreeListNodes list, List<TreeListNode> target)
        {
            IEnumerable<TreeListNode> ordered = list;
            // Only the first column with a SortOrder counts. Values are compared as text, ignoring
            // case, so for example 10 sorts before 9. DevExpress can sort by several columns and
            // compares the values themselves.
            TreeListColumn sortColumn = columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (sortColumn != null)
            {
                Func<TreeListNode, string> key = n => Convert.ToString(n.GetValue(sortColumn));
                ordered = sortColumn.SortOrder == SortOrder.Ascending ? list.OrderBy(key, StringComparer.CurrentCultureIgnoreCase) : list.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase);
            }
            foreach (TreeListNode node in ordered)
            {
                target.Add(node);
                if (node.Expanded)
                    AddRows(node.Nodes, target);
            }
        }

        private int RowHeight { get { return Math.Max(ImageSize + 2, Font.Height + 4); } }
        private int HeaderHeight { get { return optionsView.ShowColumns ? Font.Height + 8 : 0; } }
        private int BorderWidth { get { return borderStyle == BorderStyles.NoBorder ? 0 : 1; } }

        private Rectangle DataArea
        {
            get
            {
                int b = BorderWidth;
                int width = ClientSize.Width - 2 * b - (vShown ? vScroll.Width : 0);
                int height = ClientSize.Height - 2 * b - HeaderHeight - (hShown ? hScroll.Height : 0);
                return new Rectangle(b, b + HeaderHeight, Math.Max(0, width), Math.Max(0, height));
            }
        }

        private int VisibleRowCount { get { return Math.Max(1, DataArea.Height / RowHeight); } }

        private int TopRow
        {
            get { return vShown ? vScroll.Value : 0; }
            set
            {
                if (!vShown)
                    return;
                vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(value, Math.Max(0, vScroll.Maximum - vScroll.LargeChange + 1)));
            }
        }

        private int RowTop(int index) { return DataArea.Top + (index - TopRow) * RowHeight; }

        /// <summary>Left edge and width of each visible column; AutoWidth stretches the unfixed ones to the width.</summary>
        private List<KeyValuePair<TreeListColumn, Rectangle>> ColumnBounds()
        {
            List<TreeListColumn> visible = VisibleColumns;
            Rectangle area = DataArea;
            int total = visible.Sum(c => c.Width);
            int flexible = visible.Where(c => !c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            int extra = optionsView.AutoWidth ? area.Width - total : 0;
            List<KeyValuePair<TreeListColumn, Rectangle>> result = new List<KeyValuePair<TreeListColumn, Rectangle>>();
            int x = area.Left - (hShown ? hScroll.Value : 0);
            for (int i = 0; i < visible.Count; i++)
            {
                TreeListColumn column = visible[i];
                int width = column.Width;
                if (extra != 0 && !column.OptionsColumn.FixedWidth && flexible > 0)
                    width = Math.Max(20, column.Width + extra * column.Width / flexible);
                if (optionsView.AutoWidth && i == visible.Count - 1)
                    width = Math.Max(width, area.Right - x);
                result.Add(new KeyValuePair<TreeListColumn, Rectangle>(column, new Rectangle(x, 0, width, 0)));
                x += width;
            }
            return result;
        }

        /// <summary>Indent of a node's tree part: levels, expand button, state image.</summary>
        private int TreeIndent(TreeListNode node, out Rectangle button, out Rectangle image, int left, int top)
        {
            int level = node.Level + (optionsView.ShowRoot ? 1 : 0);
            int x = left + 2 + Math.Max(0, level - 1) * Indent;
            button = Rectangle.Empty;
            if (level > 0)
            {
                button = new Rectangle(x + (Indent - 9) / 2, top + (RowHeight - 9) / 2, 9, 9);
                x += Indent;
            }
            image = Rectangle.Empty;
            if (StateImageList != null)
            {
                image = new Rectangle(x, top + (RowHeight - ImageSize) / 2, ImageSize, ImageSize);
                x += ImageSize + 3;
            }
            return x - left;
        }

        private void UpdateScrollBars()
        {
            if (updateCount > 0)
                return;
            int totalWidth = VisibleColumns.Sum(c => c.Width);
            hShown = !optionsView.AutoWidth && totalWidth > ClientSize.Width - (vShown ? vScroll.Width : 0);
            hScroll.Visible = hShown;
            if (hShown)
            {
                hScroll.Maximum = totalWidth;
                hScroll.LargeChange = Math.Max(1, DataArea.Width);
            }
            int count = RowsList.Count;
            int visibleRows = Math.Max(1, DataArea.Height / RowHeight);
            bool needed = count > visibleRows;
            vShown = needed;
            vScroll.Visible = needed;
            if (needed)
            {
                vScroll.Minimum = 0;
                vScroll.Maximum = count - 1;
                vScroll.LargeChange = visibleRows;
                vScroll.SmallChange = 1;
                if (vScroll.Value > count - visibleRows)
                    vScroll.Value = Math.Max(0, count - visibleRows);
            }
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            Rectangle area = DataArea;
            if (optionsView.ShowColumns && point.Y >= area.Top - HeaderHeight && point.Y < area.Top)
            {
                TreeListColumn header = ColumnBounds().Where(c => point.X >= c.Value.Left && point.X < c.Value.Right).Select(c => c.Key).FirstOrDefault();
                return new TreeListHitInfo(HitInfoType.Column, null, header);
            }
            if (!area.Contains(point))
                return new TreeListHitInfo(HitInfoType.None, null, null);
            int index = TopRow + (point.Y - area.Top) / RowHeight;
            List<TreeListNode> list = RowsList;
            if (index < 0 || index >= list.Count)
                return new TreeListHitInfo(HitInfoType.None, null, null);
            TreeListNode node = list[index];
            int top = RowTop(index);
            foreach (KeyValuePair<TreeListColumn, Rectangle> column in ColumnBounds())
            {
                if (point.X < column.Value.Left || point.X >= column.Value.Right)
                    continue;
                if (column.Key == VisibleColumns[0])
                {
                    Rectangle button, image;
                    int indent = TreeIndent(node, out button, out image, column.Value.Left, top);
                    if (!button.IsEmpty && node.Nodes.Count > 0 && point.X >= button.Left - 4 && point.X < button.Right + 4)
                        return new TreeListHitInfo(HitInfoType.Button, node, column.Key);
                    if (!image.IsEmpty && point.X >= image.Left && point.X < image.Right)
                        return new TreeListHitInfo(HitInfoType.StateImage, node, column.Key);
                    if (point.X < column.Value.Left + indent)
                        return new TreeListHitInfo(HitInfoType.Row, node, null);
                }
                return new TreeListHitInfo(HitInfoType.Cell, node, column.Key);
            }
            return new TreeListHitInfo(HitInfoType.Row, node, null);
        }

        #endregion

        #region Focus

        private void SetFocusedNode(TreeListNode node)
        {
            if (node != null && node.TreeList != this)
                node = null;
            if (node == focusedNode)
                return;
            CloseEditor(true);
            TreeListNode old = focusedNode;
            focusedNode = node;
            if (node != null)
                MakeNodeVisible(node);
            Invalidate();
            RaiseFocusedNodeChanged(old, node);
        }

        private void RaiseFocusedNodeChanged(TreeListNode old, TreeListNode node)
        {
            if (FocusedNodeChanged != null)
                FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        private void MoveFocus(int delta)
        {
            List<TreeListNode> list = RowsList;
            if (list.Count == 0)
                return;
            int index = focusedNode != null ? list.IndexOf(focusedNode) : -1;
            index = Math.Max(0, Math.Min(list.Count - 1, index + delta));
            SetFocusedNode(list[index]);
        }

        #endregion

        #region In-place editor

        /// <summary>Opens the editor on the focused node's first editable column, unless ShowingEditor cancels.</summary>
        private void ShowEditor()
        {
            if (activeEditor != null || focusedNode == null || !optionsBehavior.Editable)
                return;
            // The editor always opens on the first visible column that allows editing, whichever
            // cell was clicked. DevExpress edits the focused column instead.
            TreeListColumn column = VisibleColumns.FirstOrDefault(c => c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly);
            int index = RowsList.IndexOf(focusedNode);
            if (column == null || index < 0)
                return;
            CancelEventArgs args = new CancelEventArgs();
            if (ShowingEditor != null)
                ShowingEditor(this, args);
            if (args.Cancel)
                return;
            MakeNodeVisible(focusedNode);
            KeyValuePair<TreeListColumn, Rectangle> bounds = ColumnBounds().First(c => c.Key == column);
            int top = RowTop(index);
            int left = bounds.Value.Left;
            if (column == VisibleColumns[0])
            {
                Rectangle button, image;
                left += TreeIndent(focusedNode, out button, out image, left, top);
            }
            BaseEdit editor = column.ColumnEdit != null ? column.ColumnEdit.CreateEditor() : new TextEdit();
            editor.EditValue = DisplayValue(focusedNode, column);
            editor.SetBounds(left, top, Math.Max(40, bounds.Value.Right - left), RowHeight);
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += delegate { CloseEditor(true); };
            editNode = focusedNode;
            editColumn = column;
            activeEditor = editor;
            Controls.Add(editor);
            editor.Focus();
            TextBox box = editor.InnerControl as TextBox;
            if (box != null)
                box.SelectAll();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = e.SuppressKeyPress = true;
                if (CloseEditor(true))
                    Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = e.SuppressKeyPress = true;
                CloseEditor(false);
                Focus();
            }
        }

        /// <summary>
        /// Closes the editor; with save the value first goes through ValidatingEditor. An invalid value
        /// keeps the editor open (false) while the editor has the focus.
        /// </summary>
        private bool CloseEditor(bool save)
        {
            BaseEdit editor = activeEditor;
            if (editor == null || editNode == null)
                return true;
            if (save)
            {
                BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(editor.EditValue);
                if (ValidatingEditor != null)
                    ValidatingEditor(this, args);
                if (!args.Valid && editor.ContainsFocus && editNode.TreeList == this)
                {
                    if (!string.IsNullOrEmpty(args.ErrorText))
                        XtraMessageBox.Show(FindForm(), args.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (args.Valid && editNode.TreeList == this)
                    editNode.SetValue(editColumn, args.Value);
            }
            activeEditor = null;
            editNode = null;
            editColumn = null;
            Controls.Remove(editor);
            editor.Dispose();
            Invalidate();
            if (HiddenEditor != null)
                HiddenEditor(this, EventArgs.Empty);
            return true;
        }

        #endregion

        #region Painting

        /// <summary>The value a cell shows: the node's value as GetNodeDisplayValue leaves it.</summary>
        private object DisplayValue(TreeListNode node, TreeListColumn column)
        {
            GetNodeDisplayValueEventArgs args = new GetNodeDisplayValueEventArgs(node, column, node.GetValue(column));
            if (GetNodeDisplayValue != null)
                GetNodeDisplayValue(this, args);
            return args.Value;
        }

        private int StateImageIndex(TreeListNode node)
        {
            GetStateImageEventArgs args = new GetStateImageEventArgs(node, -1);
            if (GetStateImage != null)
                GetStateImage(this, args);
            CustomDrawNodeImagesEventArgs drawArgs = new CustomDrawNodeImagesEventArgs(node, args.NodeImageIndex);
            if (CustomDrawNodeImages != null)
                CustomDrawNodeImages(this, drawArgs);
            return drawArgs.Handled ? -1 : drawArgs.StateImageIndex;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (updateCount > 0)
                return;
            Graphics g = e.Graphics;
            Rectangle area = DataArea;
            List<KeyValuePair<TreeListColumn, Rectangle>> bounds = ColumnBounds();
            List<TreeListColumn> visible = VisibleColumns;
            if (optionsView.ShowColumns)
            {
                foreach (KeyValuePair<TreeListColumn, Rectangle> column in bounds)
                {
                    Rectangle header = new Rectangle(column.Value.Left, area.Top - HeaderHeight, column.Value.Width, HeaderHeight);
                    g.FillRectangle(SystemBrushes.Control, header);
                    ControlPaint.DrawBorder3D(g, header, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                    TextRenderer.DrawText(g, column.Key.Caption, Font, Rectangle.Inflate(header, -4, 0), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
            g.SetClip(area);
            List<TreeListNode> list = RowsList;
            int lastRow = Math.Min(list.Count - 1, TopRow + VisibleRowCount);
            for (int i = TopRow; i <= lastRow; i++)
                PaintRow(g, list[i], RowTop(i), bounds, visible);
            g.ResetClip();
            if (borderStyle != BorderStyles.NoBorder)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void PaintRow(Graphics g, TreeListNode node, int top, List<KeyValuePair<TreeListColumn, Rectangle>> bounds, List<TreeListColumn> visible)
        {
            bool focused = node == focusedNode;
            bool active = focused && ContainsFocus;
            foreach (KeyValuePair<TreeListColumn, Rectangle> column in bounds)
            {
                Rectangle cell = new Rectangle(column.Value.Left, top, column.Value.Width, RowHeight);
                int textLeft = cell.Left + 3;
                if (column.Key == visible[0])
                {
                    Rectangle button, image;
                    textLeft = cell.Left + TreeIndent(node, out button, out image, cell.Left, top);
                    if (!button.IsEmpty && node.Nodes.Count > 0)
                    {
                        g.FillRectangle(SystemBrushes.Window, button);
                        g.DrawRectangle(SystemPens.ControlDark, button);
                        g.DrawLine(SystemPens.ControlText, button.Left + 2, button.Top + 4, button.Right - 2, button.Top + 4);
                        if (!node.Expanded)
                            g.DrawLine(SystemPens.ControlText, button.Left + 4, button.Top + 2, button.Left + 4, button.Bottom - 2);
                    }
                    if (!image.IsEmpty)
                    {
                        Image picture = ImageCollection.GetImage(StateImageList, StateImageIndex(node));
                        if (picture != null)
                            g.DrawImage(picture, image);
                    }
                }
                AppearanceObject appearance = column.Key.AppearanceCell.Clone();
                if (focused)
                {
                    appearance.BackColor = active ? SystemColors.Highlight : SystemColors.ControlLight;
                    appearance.ForeColor = active ? SystemColors.HighlightText : SystemColors.ControlText;
                }
                if (!appearance.Options.UseForeColor)
                    appearance.ForeColor = ForeColor;
                if (!appearance.Options.UseFont)
                    appearance.Font = Font;
                Rectangle textArea = new Rectangle(textLeft, top, Math.Max(0, cell.Right - textLeft), RowHeight);
                if (CustomDrawNodeCell != null)
                    CustomDrawNodeCell(this, new CustomDrawNodeCellEventArgs(node, column.Key, appearance, focused, g, textArea));
                if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
                {
                    if (!appearance.BackColor2.IsEmpty && !focused)
                        using (Brush brush = new LinearGradientBrush(textArea.Width > 0 ? textArea : cell, appearance.BackColor, appearance.BackColor2, LinearGradientMode.Horizontal))
                            g.FillRectangle(brush, textArea);
                    else
                        using (Brush brush = new SolidBrush(appearance.BackColor))
                            g.FillRectangle(brush, textArea);
                }
                object value = DisplayValue(node, column.Key);
                string text = value != null ? value.ToString() : string.Empty;
                TextRenderer.DrawText(g, text, appearance.Font, Rectangle.Inflate(textArea, -2, 0), appearance.ForeColor, appearance.TextOptions.ToFlags(HorzAlignment.Near));
                if (focused && active && optionsView.ShowFocusedFrame && column.Key == visible[0])
                    ControlPaint.DrawFocusRectangle(g, textArea);
                if (optionsView.ShowVertLines)
                    g.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
            }
            if (optionsView.ShowHorzLines)
                g.DrawLine(SystemPens.ControlLight, DataArea.Left, top + RowHeight - 1, DataArea.Right, top + RowHeight - 1);
        }

        #endregion

        #region Input

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || activeEditor != null)
                return;
            switch (e.KeyCode)
            {
                case Keys.Up: MoveFocus(-1); break;
                case Keys.Down: MoveFocus(1); break;
                case Keys.PageUp: MoveFocus(-VisibleRowCount); break;
                case Keys.PageDown: MoveFocus(VisibleRowCount); break;
                case Keys.Home: MoveFocus(-RowsList.Count); break;
                case Keys.End: MoveFocus(RowsList.Count); break;
                case Keys.Left:
                    if (focusedNode != null && focusedNode.Expanded && focusedNode.Nodes.Count > 0)
                        focusedNode.Expanded = false;
                    else if (focusedNode != null && focusedNode.ParentNode != null)
                        SetFocusedNode(focusedNode.ParentNode);
                    break;
                case Keys.Right:
                    if (focusedNode != null && focusedNode.Nodes.Count > 0)
                    {
                        if (!focusedNode.Expanded)
                            focusedNode.Expanded = true;
                        else
                            SetFocusedNode(focusedNode.Nodes[0]);
                    }
                    break;
                case Keys.F2: ShowEditor(); break;
                default: return;
            }
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            editTimer.Stop();
            if (activeEditor != null && !CloseEditor(true))
                return;
            Focus();
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            pressedNode = hit.Node;
            focusedBeforePress = hit.Node != null && hit.Node == focusedNode;
            if (hit.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left)
                hit.Node.Expanded = !hit.Node.Expanded;
            else if (hit.Node != null)
                SetFocusedNode(hit.Node);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && focusedBeforePress && hit.Node == pressedNode && hit.HitInfoType == HitInfoType.Cell && Capture == false)
            {
                if (optionsBehavior.ImmediateEditor)
                    ShowEditor();
                else
                    editTimer.Start();
            }
            focusedBeforePress = false;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            editTimer.Stop();
            base.OnMouseDoubleClick(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (optionsBehavior.AllowExpandOnDblClick && hit.Node != null && hit.Node.Nodes.Count > 0 && hit.HitInfoType != HitInfoType.Button)
                hit.Node.Expanded = !hit.Node.Expanded;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.None)
                editTimer.Stop();
            base.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (vShown)
                TopRow = TopRow - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        #endregion

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                editTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
