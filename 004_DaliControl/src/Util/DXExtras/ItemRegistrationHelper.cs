/*
 * Registers the program's own DevExpress bar item kinds before the first form is built. The only
 * one, BarCheckAndDropDownButton, is an ordinary BarButtonItem to the bar manager and needs no
 * registration.
 */
namespace DaliControl.Util.DXExtras
{
    internal static class ItemRegistrationHelper
    {
        public static void RegisterCustomItems()
        {
        }
    }
}
