/*
 * Flattens the property-page tree of a root, its tab pages, their groups and the groups' items
 * into a flat list of Node rows. The rows are linked by Index and ParentIndex, which the tree list
 * rebuilds into a hierarchy. Each Node reads its PPBase whenever a property is fetched, so the
 * displayed state is never copied. Closing by the user only hides the form, so Initialize can refill the same
 * instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DaliControl.Core.Attributes;
using DevExpress.XtraEditors;
using System;
using DaliControl.Core.Attributes.PP;

namespace DaliControl.Forms.Debug
{
    public partial class FormDebugPP : XtraForm
    {
        /// <summary>
        /// Rebuilt by each Initialize call and bound to the tree list.
        /// </summary>
        List<Node> dataSource;

        public FormDebugPP()
        {
            InitializeComponent();
        }

        private void FormDebugPP_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// Read-only row over one PPBase. Every getter reads the wrapped object when called instead
        /// of storing a copy.
        /// </summary>
        private class Node
        {
            private PPBase ppBase;

            public Node(PPBase ppBase)
            {
                this.ppBase = ppBase;
            }

            public int Index { get; set; }

            /// <summary>
            /// Holds the Index of the parent row, or -1 for the root, which no Index matches.
            /// </summary>
            public int ParentIndex { get; set; }

            public string Type
            {
                get { return ppBase.GetType().Name; }
            }

            public string Id
            {
                get { return ppBase.Id; }
            }

            public string Text
            {
                get
                {
                    // Tab groups and any PPBase of another type show empty text. Tab pages and
                    // groups show their Text, and items show their Name.
                    if (ppBase is PPTabGroup)
                    {
                        return string.Empty;
                    }
                    else if (ppBase is PPTabPage)
                    {
                        return ((PPTabPage)ppBase).Text;
                    }
                    else if (ppBase is PPGroup)
                    {
                        return ((PPGroup)ppBase).Text;
                    }
                    else if (ppBase is PPItem)
                    {
                        return ((PPItem)ppBase).Name;
                    }
                    return string.Empty;
                }
            }

            public bool Enabled
            {
                get { return ppBase.Enabled; }
            }

            public bool Visible
            {
                get { return ppBase.Visible; }
            }

            public int UniqueId
            {
                get { return ppBase.uniqueId; }
            }

            public string Tag
            {
                // A null Tag is shown as "<null>".
                get { return ppBase.Tag == null ? "<null>" : ppBase.Tag.ToString(); }
            }
        }

        public void Initialize(IAttributed attributed)
        {
            dataSource = new List<Node>();
            // The counter is used in depth-first order, so every row gets a distinct Index. For
            // example, the root is 0, the first tab is 1, its first group is 2, that group's two
            // items are 3 and 4, and the next group is 5.
            int index = 0;

            var rootNode = new Node(attributed.RootPP) { Index = index++, ParentIndex = -1};
            dataSource.Add(rootNode);

            foreach (var tabPage in attributed.RootPP.TabPages)
            {
                var tabNode = new Node(tabPage) { Index = index++, ParentIndex = rootNode.Index };
                dataSource.Add(tabNode);

                foreach (var group in tabPage.Groups)
                {
                    var groupNode = new Node(group) {Index = index++, ParentIndex = tabNode.Index};
                    dataSource.Add(groupNode);

                    foreach (var item in group.Items)
                    {
                        var itemNode = new Node(item) { Index = index++, ParentIndex = groupNode.Index };
                        dataSource.Add(itemNode);
                    }
                }
            }

            treeListPP.DataSource = dataSource;
            // Called after binding, so the rows from the new data source are expanded.
            treeListPP.ExpandAll();
        }
    }
}
