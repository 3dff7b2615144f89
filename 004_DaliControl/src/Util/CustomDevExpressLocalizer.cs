/*
 * The application's localizer for the DevExpress editors (message box buttons, editor menus). The
 * program has no texts of its own for them, so every id answers with the DevExpress default.
 */
namespace DaliControl.Util
{
    internal class CustomDevExpressLocalizer : DevExpress.XtraEditors.Controls.Localizer
    {
    }
}
