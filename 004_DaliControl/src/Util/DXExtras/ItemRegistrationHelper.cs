/*
 * Registers the program's own DevExpress bar and editor item kinds before the first form is
 * built. The program uses only the stock item kinds, so there is nothing to register.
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
