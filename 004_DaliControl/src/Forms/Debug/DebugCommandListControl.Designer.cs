/*
 * What the XAML compiler makes of DebugCommandListControl.xaml, written out by hand because the
 * build here compiles no .xaml: a docked Clear button above the command list view.
 */
using System.Windows.Controls;

namespace DaliControl.Forms.Debug
{
    public partial class DebugCommandListControl
    {
        internal Button buttonClearCommandList;
        internal ListView listViewCommandItems;

        private void InitializeComponent()
        {
            DockPanel dockPanel = new DockPanel();
            buttonClearCommandList = new Button { Name = "buttonClearCommandList", Content = "Clear" };
            DockPanel.SetDock(buttonClearCommandList, Dock.Top);
            buttonClearCommandList.Click += buttonClearCommandList_Click;
            listViewCommandItems = new ListView { Name = "listViewCommandItems" };
            dockPanel.Children.Add(buttonClearCommandList);
            dockPanel.Children.Add(listViewCommandItems);
            Content = dockPanel;
        }
    }
}
