/*
 * Edits a string array variable in one of two modes: a filterable checklist of predefined items,
 * or a multi-line text box with one string per line. Setup waits for Loaded so the DataContext is
 * in place. At that point the predefined items are resolved, the mode is chosen and the stored
 * strings are turned into checked items or text lines. The checked-item collection is given to the
 * checklist as its selected items, so the menu handlers check and uncheck items by editing that
 * collection. Every write back to the variable raises the bubbling ValueChanged event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.Utils;
using Xceed.Wpf.Toolkit.Primitives;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsStringArrayEditor
    {
        /// <summary>
        /// Bubbling routed event, so an ancestor control can listen through AddHandler and react to
        /// any edit made here.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(nameof(ValueChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ScsStringArrayEditor));
       
        /// <summary>
        /// Default view over the predefined items, carrying the text filter; it stays null in text
        /// mode, which Filter_TextChanged checks for.
        /// </summary>
        private ICollectionView _filteredPredefinedValues;
        private object[] _predefinedValues;
        /// <summary>
        /// True once predefined items exist; decides whether stored strings are restored as checked
        /// items or as text lines.
        /// </summary>
        private bool _usePredefined;

        /// <summary>
        /// Holds the checked items; it is handed to the checklist so both always share the same
        /// set.
        /// </summary>
        private readonly ObservableCollection<object> _selectedValues = new();

        public ScsStringArrayEditor()
        {
            InitializeComponent();
            StringArrayCheckBox.SelectedItemsOverride = _selectedValues;

            Loaded += ScsStringArrayEditor_Loaded;
        }

        // The below property, event, and event handlers are added to enable
        // this control to be used on a landscape oriented dialog window (e.g. ScsMaterialSubstanceArrayVariableEditorView)

        public bool UseVerticalLayout { get; set; }

        public event RoutedEventHandler ValueChanged
        {
            add => AddHandler(ValueChangedEvent, value);
            remove => RemoveHandler(ValueChangedEvent, value);
        }

        private void RaiseValueChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
        }

        private void InvertGroup_Click(object sender, RoutedEventArgs e)
        {
            // Only menu items whose DataContext is a list item are handled; that item's Group
            // picks the group to act on.
            if (sender is not MenuItem { DataContext: ListItemVariable liv })
                return;

            // Both arrays are built before any change, because Except over _selectedValues is lazy
            // and would see the removals. Example: group A has a1, a2, a3 with a1 checked, which
            // removes a1 and adds a2 and a3.
            var itemsToRemove = _selectedValues.Cast<ListItemVariable>().Where(v => v.Group == liv.Group).ToArray();
            var itemsToAdd = _predefinedValues.Except(_selectedValues).Cast<ListItemVariable>().Where(v => v.Group == liv.Group).ToArray();
            
            foreach (var item in itemsToRemove)
            {
                _selectedValues.Remove(item);
            }

            foreach (var item in itemsToAdd)
            {
                _selectedValues.Add(item);
            }
        }

        private void InvertSelection_Click(object sender, RoutedEventArgs e)
        {
            // ToArray runs the query before Clear; a lazy query would return every item once the
            // selection is empty. It covers all predefined items, including ones hidden by the
            // filter.
            var items = _predefinedValues.Except(_selectedValues).ToArray();

            _selectedValues.Clear();

            foreach (var item in items)
            {
                _selectedValues.Add(item);
            }
        }

        private void ScsStringArrayEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the label above the field instead of beside it by collapsing the label column.
            if (UseVerticalLayout)
            {
                PART_LabelColumn.Width = new GridLength(0);
                PART_Label.SetValue(Grid.RowProperty, 0);
                PART_Label.SetValue(Grid.ColumnProperty, 1);
                PART_Label.HorizontalAlignment = HorizontalAlignment.Left;
                PART_Label.Margin = new Thickness(0, 5, 0, 0);
            }

            // A plain string list has no predefined values: its items are edited as text, one a line.
            if (DataContext is StringArrayVariable sav && sav.Value is { Length: > 0 })
                StringArrayTextBox.Text = string.Join("\r\n", sav.Value);

            if (DataContext is not ScsStringArrayVariable var)
                return;

            // Resolves the predefined items from the named source only if none are set yet, and
            // stores them on the variable. A list of strings becomes items whose Value and Text
            // are both the string, and a list of items is used as is. Any other result leaves the
            // variable without predefined items.
            if (!var.HasPredefinedValues && !string.IsNullOrWhiteSpace(var.PredefinedValueSource))
            {
                var predefinedValues = PredefinedValueSources.Get(var);
                if (predefinedValues is List<string> stringList)
                {
                    var.PredefinedValues = stringList.Select(s => new ListItemVariable
                    {
                        Value = s,
                        Text = s
                    }).ToArray();
                }
                else
                {
                    if (predefinedValues is List<ListItemVariable> liItemList)
                        var.PredefinedValues = liItemList.ToArray();
                }
            }

            // Switches to checklist mode and hides the text entry.
            if (var.HasPredefinedValues)
            {
                _usePredefined = true;
                _predefinedValues = var.PredefinedValues;

                _filteredPredefinedValues = CollectionViewSource.GetDefaultView(_predefinedValues);
                _filteredPredefinedValues.Filter = FilterPredefinedValues;

                StringArrayCheckBox.ItemsSource = _filteredPredefinedValues;

                ChecklistPanel.Visibility = Visibility.Visible;
                StringArrayTextBox.Visibility = Visibility.Collapsed;
                TextEntryInstruction.Visibility = Visibility.Collapsed;

                ListGroupsHelper.ApplyGroupToList(_predefinedValues, StringArrayCheckBox);
            }
            
            if (var.Value is { Length: > 0 })
            {
                if (_usePredefined)
                {
                    // Matches stored strings against each item's ToString. Example: Value
                    // ["a","c"] with items "a","b","c" checks a and c; strings that match no item
                    // are not shown.
                    var selectedPredefinedValues = _predefinedValues.Where(v => var.Value.Contains(v.ToString())).ToList();

                    // Cleared first because Loaded can fire more than once, and refilling without
                    // clearing would duplicate items.
                    _selectedValues.Clear();

                    foreach (var v in selectedPredefinedValues)
                    {
                        _selectedValues.Add(v);
                    }
                }
                else
                {
                    StringArrayTextBox.Text = string.Join("\r\n", var.Value);
                }
            }
            else
            {
                // With no stored value, all predefined items start checked only when
                // PredefinedValuesSelected is set; otherwise nothing is checked.
                if (!_usePredefined || !var.PredefinedValuesSelected)
                    return;

                _selectedValues.Clear();

                foreach (var value in var.PredefinedValues)
                {
                    _selectedValues.Add(value);
                }
            }
        }

        /// <summary>
        /// The placeholder text counts as no filter. Otherwise an item shows if its Group or Text
        /// contains the filter, ignoring case, so "rear" shows an item in group "Rear axle".
        /// Objects that are not list items are always hidden.
        /// </summary>
        private bool FilterPredefinedValues(object obj)
        {
            // Get the filter string
            var filter = FilterTextBox.Text;
            if (filter == "Filter...")
                return true;

            if (obj is ListItemVariable liv)
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    return (liv.Group?.Contains(filter, StringComparison.OrdinalIgnoreCase) ?? false) ||
                           (liv.Text?.Contains(filter, StringComparison.OrdinalIgnoreCase) ?? false);
                }
                return true;
            }
            return false;
        }


        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            StringArrayCheckBox.SelectAll();
        }

        private void SelectGroup_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not MenuItem { DataContext: ListItemVariable liv })
                return;

            // Adds only the unchecked members of the clicked item's group, so nothing is added
            // twice.
            foreach (var item in _predefinedValues.Except(_selectedValues).Cast<ListItemVariable>().Where(v => v.Group == liv.Group).ToArray())
            {
                _selectedValues.Add(item);
            }
        }

        private void SelectNone_Click(object sender, RoutedEventArgs e)
        {
            _selectedValues.Clear();
        }

        private void SelectNoneGroup_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not MenuItem { DataContext: ListItemVariable liv })
                return;

            // ToArray copies the matches first, because removing from the collection while
            // enumerating it would throw.
            foreach (var item in _selectedValues.Cast<ListItemVariable>().Where(v => v.Group == liv.Group).ToArray())
            {
                _selectedValues.Remove(item);
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is ArrayVariable<string> var)
            {
                // Splits on any line ending and drops empty lines, so "a\r\n\r\nb" gives
                // ["a","b"]. Lines holding only spaces are kept. Setting Text during Loaded also
                // lands here and writes the same lines back.
                var arrayItems = StringArrayTextBox.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                var.SetValue(arrayItems);
                
                RaiseValueChangedEvent();
            }
        }
        
        private void StringArrayCheckBox_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (DataContext is ScsStringArrayVariable var)
            {
                // Writes all currently checked item objects back as the new value.
                var.SetValue(_selectedValues.ToArray());
                
                RaiseValueChangedEvent();
            }
        }

        private void Filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_filteredPredefinedValues != null)
            {
                // Reruns FilterPredefinedValues over every item.
                _filteredPredefinedValues.Refresh();
            }
        }

        private void Filter_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Clears the placeholder on focus, and LostFocus puts it back when the box is blank.
            // Both changes trigger a refresh, which treats the placeholder as no filter.
            if (textBox.Text == "Filter...")
            {
                textBox.Text = "";
            }
        }

        private void Filter_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.Text = "Filter...";
            }
        }
    }
}
