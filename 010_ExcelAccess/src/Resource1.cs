/*
 * Gives typed, lazily created access to the assembly's embedded string resources. Its one entry,
 * styles, is the text the workbook writer copies unchanged into the package's styles part.
 */
namespace ExcelAccess {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resource1 {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource1() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    // The manager is built on first use from the embedded resource named
                    // ExcelAccess.Resource1 and cached in resourceMan for later calls.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ExcelAccess.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Stays null unless set; while null, ResourceManager looks strings up for the
                // current thread's UI culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string styles {
            get {
                // Workbook.CreateExcelFile writes this text as /xl/styles.xml, so the style
                // indices Worksheet puts on cells refer to entries in it.
                return ResourceManager.GetString("styles", resourceCulture);
            }
        }
    }
}
