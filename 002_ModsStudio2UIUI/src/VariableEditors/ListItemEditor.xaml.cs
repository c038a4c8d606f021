using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModsStudio2UI.UI.VariableEditors
{
    /// <summary>
    /// Interaction logic for ListItemEditor.xaml
    /// </summary>
    public partial class ListItemEditor : UserControl
    {
        public ListItemEditor()
        {
            InitializeComponent();
            Loaded += ListItemEditor_Loaded;
        }

        private void ItemsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is not ListItemVariable variable)
                return;

            // Save to our ListItem the selected item
            var selectedItem = ItemsListBox.SelectedItem;
            // The selected object itself is stored, not its text; a cleared selection passes null.
            variable.SetValue(selectedItem);

            // If we have an item, check to see if we also have child items loaded (for example in ListItemGroup)
            if ((selectedItem as Variable)?.ChildVariables?.Count > 0)
                variable.ChildVariables = (selectedItem as Variable)!.ChildVariables;
        }

        private void ListItemEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not ListItemVariable variable)
                return;

            // Are we loading the items from a string?
            if (!string.IsNullOrWhiteSpace(variable.PredefinedValueSource))
            {
                // The source may yield lists of strings, ListItemVariable or ListItem; any other
                // type leaves PredefinedValues unchanged.
                var predef = PredefinedValueSources.Get(variable);

                // Convert string to list item...
                if (predef is List<string> stringList)
                    variable.PredefinedValues = stringList.Select<string, ListItemVariable>(s => new ListItemVariable()
                    {
                        Value = s,
                        Text = s
                    }).ToArray();
                else if (predef is List<ListItemVariable> listList)
                    variable.PredefinedValues = listList.ToArray();
                else if (predef is List<ListItem> liItem)
                    variable.PredefinedValues = liItem.Select(li => (ListItemVariable)li).ToArray();
            }

            // Load our predefined info. If we don't have any, there's not point.
            if (variable.HasPredefinedValues)
            {
                ItemsListBox.ItemsSource = variable.PredefinedValues;

                // Add grouping
                var view = (CollectionView)CollectionViewSource.GetDefaultView(ItemsListBox.ItemsSource);
                PropertyGroupDescription groupDescription = new("Group");
                // Clearing first keeps a repeated Loaded from adding a second grouping level.
                view.GroupDescriptions.Clear();
                view.GroupDescriptions.Add(groupDescription);

                // Edit in place - Select the ListItem that is also our default value.
                var selectedItem = variable.PredefinedValues.Where(i => i.ToString() == variable.Value).FirstOrDefault();
                ItemsListBox.SelectedItem = selectedItem;
            }
            else
                variable.SetValue(string.Empty);
        }
    }
}
