/*
 * Stand-in for the DevExpress component library (not the library itself): the property grid,
 * written from the calls the RalleLio simulator (006) and DaliControl (004) make, on
 * System.Windows.Forms.PropertyGrid. Each row (named "row" + property name) is offered to
 * CustomRecordCellEdit; a spin repository item chosen there keeps an edited value within its
 * MinValue..MaxValue. Every edit raises CellValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class BaseRow
    {
        public BaseRow(string name) { Name = name; }
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, object value)
        {
            Row = row;
            Value = value;
        }

        public BaseRow Row { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row) { Row = row; }
        public BaseRow Row { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public class PGridOptionsBehavior
    {
        public bool ResizeRowHeaders { get; set; }
        public bool ResizeRowValues { get; set; }
    }

    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        private readonly PGridOptionsBehavior optionsBehavior = new PGridOptionsBehavior();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();

        public PropertyGridControl()
        {
            ToolbarVisible = false;
            HelpVisible = false;
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;

        /// <summary>
        /// Only stored. The WinForms grid underneath lists every browsable property of the selected
        /// object whatever this is set to, unlike DevExpress, where false leaves the rows to be
        /// created in code.
        /// </summary>
        public bool AutoGenerateRows { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public PGridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }

        public new object SelectedObject
        {
            get { return base.SelectedObject; }
            set
            {
                base.SelectedObject = value;
                if (value != null)
                {
                    foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value))
                        if (property.IsBrowsable)
                            GetRowEdit(property.Name);
                    Refresh();
                }
            }
        }

        public new object[] SelectedObjects
        {
            get { return base.SelectedObjects; }
            set { base.SelectedObjects = value ?? new object[0]; }
        }

        /// <summary>The repository item CustomRecordCellEdit picks for a row, or null.</summary>
        private RepositoryItem GetRowEdit(string propertyName)
        {
            GetCustomRowCellEditEventArgs args = new GetCustomRowCellEditEventArgs(new BaseRow("row" + propertyName));
            if (CustomRecordCellEdit != null)
                CustomRecordCellEdit(this, args);
            return args.RepositoryItem;
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor property = e.ChangedItem != null ? e.ChangedItem.PropertyDescriptor : null;
            object value = e.ChangedItem != null ? e.ChangedItem.Value : null;
            if (property != null && SelectedObject != null)
            {
                // A spin item picked for a row only clamps the value here. The row is still edited
                // with the standard PropertyGrid editor, not a spin editor as in DevExpress.
                RepositoryItemSpinEdit spin = GetRowEdit(property.Name) as RepositoryItemSpinEdit;
                if (spin != null && value is IConvertible)
                {
                    decimal clamped = spin.Clamp(Convert.ToDecimal(value));
                    if (clamped != Convert.ToDecimal(value))
                    {
                        value = Convert.ChangeType(clamped, property.PropertyType);
                        property.SetValue(SelectedObject, value);
                        Refresh();
                    }
                }
            }
            base.OnPropertyValueChanged(e);
            if (CellValueChanged != null)
                CellValueChanged(this, new CellValueChangedEventArgs(new BaseRow(property != null ? "row" + property.Name : null), value));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
