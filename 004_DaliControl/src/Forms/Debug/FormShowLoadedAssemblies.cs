/*
 * Lists every assembly loaded in the current AppDomain as a top-level row, with each of its types
 * as a child row. The list is built once, in the constructor, so it shows only what was loaded
 * when the form was created. The tree list links the rows by Index and ParentIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace DaliControl.Forms.Debug
{
    public partial class FormShowLoadedAssemblies : XtraForm
    {
        List<LoadedAssemblyRow> assemblyList;

        public FormShowLoadedAssemblies()
        {
            InitializeComponent();

            FillList();
        }

        private void FillList()
        {
            assemblyList = new List<LoadedAssemblyRow>();
            int index = 0;

            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Assembly rows keep the default ParentIndex of -1, so they appear at the top
                // level.
                var assemblyRow = new LoadedAssemblyRow(assembly) {Index = index++};
                assemblyList.Add(assemblyRow);

                foreach (var type in GetLoadableTypes(assembly))
                {
                    // Each type row points back to its assembly through that assembly row's Index.
                    // The counter keeps Index distinct across all assemblies and types.
                    var typeRow = new LoadedAssemblyRow(type) { Index = index++, ParentIndex = assemblyRow.Index };
                    assemblyList.Add(typeRow);
                }
            }

            treeListAssemblies.DataSource = assemblyList;
        }

        /// <summary>
        /// The assembly's types; where some cannot be loaded (types built on WPF under Mono), the
        /// others.
        /// </summary>
        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(type => type != null);
            }
        }

        private class LoadedAssemblyRow
        {
            private Assembly assembly;
            private Type type;
            /// <summary>
            /// The default -1 matches no Index, which marks the row as a root.
            /// </summary>
            private int parentIndex = -1;

            public LoadedAssemblyRow(Assembly assembly)
            {
                this.assembly = assembly;
            }

            public LoadedAssemblyRow(Type type)
            {
                this.type = type;
            }

            public string Name
            {
                // A null type marks an assembly row, which shows its simple name. A type row shows
                // the type's full name.
                get { return type == null ? assembly.GetName().Name : type.FullName; }
            }

            public string Version
            {
                // Type rows show an empty version.
                get { return type == null ? assembly.GetName().Version.ToString() : string.Empty; }
            }

            public int Index { get; set; }

            public int ParentIndex
            {
                get { return parentIndex; }
                set { parentIndex = value; }
            }
        }
    }
}
