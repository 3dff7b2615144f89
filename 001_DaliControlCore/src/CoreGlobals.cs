/*
 * Holds one process-wide flag for showing invisible elements in the design view. It starts false,
 * and any code can read or set it.
 */
namespace DaliControl.Core
{
    public class CoreGlobals
    {
        /// <summary>
        /// Display invisible Elements in Designview
        /// </summary>
        private static bool _showInvisibleItems = false;
        public static bool ShowInvisibleItems {
            get {
                return (_showInvisibleItems);
            }
            set {
                _showInvisibleItems = value;
            }
        }

    }
}
