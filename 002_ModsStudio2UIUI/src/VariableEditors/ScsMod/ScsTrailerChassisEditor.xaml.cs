using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsTrailerChassisEditor : UserControl
    {
        /// <summary>
        /// Editor for a trailer chassis variable: fills a grouped list from its predefined values
        /// once loaded and writes the selected item back to the variable.
        /// </summary>
        public ScsTrailerChassisEditor()
        {
            InitializeComponent();
            // Values are filled on Loaded rather than in the constructor because DataContext is
            // not yet set while the control is being built.
            Loaded += ListItemEditor_Loaded;
        }

        private void ItemsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is ModsStudio2Library.Models.ScsMod.Variables.ScsTrailerChassisVariable chassisVariable)
            {
                // The selected item is passed on as the object itself, not its text, so child
                // variables of a Variable item stay reachable below.
                var listboxItemValue = (WpfHelper.FindUid(this, "ItemsListBox") as ListBox).SelectedItem;
                chassisVariable.SetValue(listboxItemValue);

                // For variables with child variables, show them in our child variables panel
                // This works because our custom editors hide their child variables editors
                if (listboxItemValue is Variable startItem && startItem.ChildVariables != null && startItem.ChildVariables.Count > 0)
                {
                    // This replaces the editor variable's child list with the item's list, so the
                    // chosen item's child variables are what the panel shows and edits.
                    chassisVariable.ChildVariables = startItem.ChildVariables;
                }
            }
        }

        // Useful for swapping the binded values.
        private void ListItemEditor_Loaded(object sender, RoutedEventArgs e)
        {
            var attachedVar = DataContext;
            if (attachedVar is ModsStudio2Library.Models.ScsMod.Variables.ScsTrailerChassisVariable chassisVariable)
            {
                // This will try to find the PredefinedValueSource by ListItemVariable.PredefinedValueSource and set the values
                // Note that having custom labels requires a custom provider in PredefinedValueSources class, otherwise it's going to generate default labels (from value) instead.
                if (!string.IsNullOrWhiteSpace(chassisVariable.PredefinedValueSource))
                {
                    // The source may hand back plain strings, ListItemVariable or ListItem lists;
                    // any other result type leaves PredefinedValues unchanged.
                    var values = PredefinedValueSources.Get(chassisVariable);

                    if (values is List<string> stringList)
                    {
                        // Plain strings become items whose label equals their value.
                        chassisVariable.PredefinedValues = stringList.Select(s => new ListItemVariable { Value = s, Text = s }).ToArray();
                    }
                    else if (values is List<ListItemVariable> variableList)
                    {
                        chassisVariable.PredefinedValues = variableList.ToArray();
                    }
                    else if (values is List<ListItem> listItems)
                    {
                        chassisVariable.PredefinedValues = listItems.Select(li => (ListItemVariable)li).ToArray();
                    }
                }

                if (chassisVariable.HasPredefinedValues)
                {
                    ListBox listbox = WpfHelper.FindUid(this, "ItemsListBox") as ListBox;
                    listbox.ItemsSource = chassisVariable.PredefinedValues;
                    CollectionView view = (CollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(listbox.ItemsSource);
                    // Items are grouped by their "Group" property; items without one fall into a
                    // single unnamed group.
                    PropertyGroupDescription groupDescription = new PropertyGroupDescription("Group");
                    // Clear first so that loading again does not stack a second grouping onto the
                    // same default view.
                    view.GroupDescriptions.Clear();
                    view.GroupDescriptions.Add(groupDescription);
                    // Matching goes by ToString against the stored value; with no match the
                    // selection is null and nothing is shown selected.
                    var result = chassisVariable.PredefinedValues.Where(i => i.ToString() == chassisVariable.Value).FirstOrDefault();
                    listbox.SelectedItem = result;
                }
                else
                {
                    // Restore variable value in case of incorrect type assigned
                    chassisVariable.SetValue(string.Empty);
                }
            }
        }
    }
}
