/*
 * Dialog that hosts a colour attribute editor with OK and Cancel buttons; R, G, B and A read the
 * channels of the editor's current value, whichever button closed it.
 */
using System.Windows.Forms;
using DaliControl.Controls.Parameters.Editors;

namespace DaliControl.Forms.Debug
{
    public partial class ColorEditForm
      : Form
    {
        /// <summary>
        /// Each channel is read live from the editor on every access rather than kept as a copy.
        /// </summary>
        public byte R
        {
            get
            {
                return colorAttributeEditorControl1.EditValue.R;
            }
        }

        public byte G
        {
            get
            {
                return colorAttributeEditorControl1.EditValue.G;
            }
        }

        public byte B
        {
            get
            {
                return colorAttributeEditorControl1.EditValue.B;
            }
        }

        public byte A
        {
            get
            {
                return colorAttributeEditorControl1.EditValue.A;
            }
        }

        public ColorEditForm()
        {
            InitializeComponent();
        }
    }
}
