/*
 * WPF debug view of the command manager's recorded commands. FillList copies every entry into a
 * display item, binds the list view to the new list, and selects and scrolls to the entry flagged
 * as the next command. Clear empties the command manager only; the view keeps showing the old rows
 * until FillList runs again.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Forms.Debug
{
    /// <summary>
    /// Interaction logic for DebugCommandListControl.xaml
    /// </summary>
    public partial class DebugCommandListControl : UserControl
    {
        List<DebugCommandListControlCommandItem> items = new List<DebugCommandListControlCommandItem>();
        
        public DebugCommandListControl()
        {
            InitializeComponent();
        }

        private void buttonClearCommandList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommandManager.Instance.Clear();
        }

        public void FillList() {
            items = new List<DebugCommandListControlCommandItem>();

            // Stays -1, meaning no selection, when no entry is the next command; if several
            // entries are flagged, the last one wins.
            int selectedIndex = -1;
            foreach (var item in CommandManager.Instance.DebugEnumerate2())
            {
                items.Add(new DebugCommandListControlCommandItem() { Index = item.Index, Text = item.Text, IsMarker = item.IsMarker, IsNextCommand = item.IsNextCommand, IsModifiedBefore = item.IsModifiedBefore });
                if (item.IsNextCommand)
                {
                    selectedIndex = items.Count - 1;
                }
            }

            // A new list object is assigned on every call, and the view is updated by this
            // replacement.
            listViewCommandItems.ItemsSource = items;
            listViewCommandItems.SelectedIndex = selectedIndex;
            listViewCommandItems.ScrollIntoView(listViewCommandItems.SelectedItem);
        }
    }
}
