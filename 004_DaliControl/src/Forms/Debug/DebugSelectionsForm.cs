/*
 * Debug window showing every named selection of the selection manager with the elements it holds.
 * FillTree reads them again.
 */
using System.Windows.Forms;
using DaliControl.Core.Selections;

namespace DaliControl.Forms.Debug
{
    public class DebugSelectionsForm : DebugWindow
    {
        private readonly TreeView treeView;

        public DebugSelectionsForm()
        {
            Text = "Selections";
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            treeView = new TreeView { Dock = DockStyle.Fill };
            Controls.Add(treeView);

            // Filled once here; later calls to FillTree rebuild the tree.
            FillTree();
        }

        public void FillTree()
        {
            treeView.BeginUpdate();
            // Clearing first makes each call rebuild the tree instead of appending a second copy.
            treeView.Nodes.Clear();
            foreach (string name in SelectionManager.Instance.GetSelectionNames())
            {
                Selection selection = SelectionManager.Instance.Get(name);
                // A top node shows the selection's name and element count, such as "Name (3)". Its
                // children show each element's ToString text.
                TreeNode node = treeView.Nodes.Add(string.Format("{0} ({1})", name, selection.Count));
                foreach (ISelectable selectable in selection)
                {
                    node.Nodes.Add(selectable.ToString());
                }
            }
            // ExpandAll runs between BeginUpdate and EndUpdate, so the tree redraws only once.
            treeView.ExpandAll();
            treeView.EndUpdate();
        }
    }
}
