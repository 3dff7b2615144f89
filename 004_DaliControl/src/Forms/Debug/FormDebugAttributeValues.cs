/*
 * Builds one grid row per attribute of an IAttributed object, with the attribute's id, name and
 * declared data type, its current value and the runtime type name of that value. Initialize
 * replaces the grid's data source on every call, and closing by the user only hides the form, so one instance
 * can be refilled and shown again.
 */
using System.Windows.Forms;
using DaliControl.Core.Attributes;
using DevExpress.XtraEditors;
using System.ComponentModel;
using XmlLibraryMappingFunctions;

namespace DaliControl.Forms.Debug
{
    public partial class FormDebugAttributeValues : XtraForm
    {
        public FormDebugAttributeValues()
        {
            InitializeComponent();
        }

        private void FormDebugAttributeValues_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its grid alive, so the same instance can be
            // initialized and shown again.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
        }

        public void Initialize(IAttributed attributed)
        {
            BindingList<DebugAttributeRow> dataSource = new BindingList<DebugAttributeRow>();

            foreach (IAttribute attr in attributed.GetAttributes())
            {
                object value = attributed.GetAttributeValue(attr);
                // The cast throws InvalidCastException for any ParameterTemplate that does not
                // implement IIdRo. A null value gets the marker "<null>" in place of a type name.
                dataSource.Add(new DebugAttributeRow{ Id = ((IIdRo)attr.ParameterTemplate).Id,
                    Name = attr.ParameterTemplate.Name, Type = attr.DataType, Value = value, ValueType = value != null ? value.GetType().FullName : "<null>" });
            }

            gridControlAttributes.DataSource = dataSource;
            // Runs after the new rows are bound, so the column widths fit their content.
            gridViewAttributes.BestFitColumns();
        }

        private class DebugAttributeRow
        {
            public string Id { get; set; }

            public string Name { get; set; }

            public AttributeDataType Type { get; set; }

            public object Value { get; set; }

            public string ValueType { get; set; }
        }
    }
}
