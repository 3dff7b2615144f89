/*
 * The application's localizer for the DevExpress grids. The program has no texts of its own for
 * them, so every id answers with the DevExpress default.
 */
namespace DaliControl.Util
{
    internal class CustomGridLocalizer : DevExpress.XtraGrid.Localization.GridLocalizer
    {
    }
}
