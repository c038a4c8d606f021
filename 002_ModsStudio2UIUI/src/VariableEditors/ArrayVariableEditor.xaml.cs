/*
 * Edits an array-valued variable held in DataContext by showing its predefined values as a
 * check-box list and writing the checked items back to the variable. On load, LoadVariableEditor
 * picks the generic LoadVariables by the variable's concrete type. LoadVariables fetches values
 * from the predefined source when none are cached or a reload is forced, and wraps them in a
 * filtered, optionally grouped view. It then maps the variable's stored items onto matching
 * predefined entries in _selectedValues. That collection is the control's selected-items
 * collection, so the bulk selection buttons edit it and then push it to the variable through
 * UpdateVariableValue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Xceed.Wpf.Toolkit.Primitives;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2UI.UI.ToolDialogs;
using ModsStudio2UI.UI.ViewModels;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.VariableEditors;

public partial class ArrayVariableEditor
{
    /// <summary>
    /// Serves as the check-box list's selected items, so edits here and check changes in the
    /// control act on one collection. It holds instances taken from _predefinedValues, which is why
    /// loading looks up matching entries instead of adding the variable's own items.
    /// </summary>
    private readonly ObservableCollection<object> _selectedValues = new();
    /// <summary>
    /// Null until predefined values are loaded; SelectAll and InvertSelection return early in that
    /// case.
    /// </summary>
    private object[] _predefinedValues;
    /// <summary>
    /// Set to true once predefined values exist; only then are the variable's stored items mapped
    /// into the selection.
    /// </summary>
    private bool _usePredefined;
    /// <summary>
    /// Filterable view over _predefinedValues; Filter_TextChanged refreshes it so the filter text
    /// is applied again.
    /// </summary>
    private ICollectionView _filteredPredefinedValues;

    public ArrayVariableEditor()
    {
        InitializeComponent();
        // Lets the selection buttons drive the check boxes by editing _selectedValues directly.
        ArrayCheckBox.SelectedItemsOverride = _selectedValues;
        Loaded += ArrayVariableEditor_Loaded;
    }

    private void AddItemButton_Click(object sender, RoutedEventArgs e)
    {
        // The item type is the first generic argument of DataContext's base type, so this needs a
        // variable deriving directly from a generic base; a class deriving
        // ArrayVariable<ListItemVariable> yields ListItemVariable, and a new instance of it opens
        // in the popup.
        var type = DataContext.GetType();
        var classType = type.BaseType!.GenericTypeArguments.First();
        var itemToAdd = Activator.CreateInstance(classType);
        OpenPopupEditor(itemToAdd);
    }

    /// <summary>
    /// After every check change, copies all checked items into a new list and stores it as the
    /// variable's value.
    /// </summary>
    private void ArrayCheckBox_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
    {
        if (DataContext is Variable variable)
        {
            var enumerator = ArrayCheckBox.SelectedItems.GetEnumerator();
            var lst = new List<object>();

            while (enumerator.MoveNext())
                lst.Add(enumerator.Current);

            variable.SetValue(lst);
        }
    }

    private void ArrayVariableEditor_Loaded(object sender, RoutedEventArgs e)
    {
        // Loading runs before UpdateValidators, so validation sees the predefined values and the
        // rebuilt selection.
        LoadVariableEditor();
        (DataContext as Variable)?.UpdateValidators();
    }

    private void DeleteSelected_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is not IPredefinedValuesVariable pvv) return;

        // Each selected item is removed from the named source, then the list is reloaded from that
        // source with forceUpdate.
        foreach (var value in _selectedValues)
            PredefinedValueSources.DeleteItem(pvv.PredefinedValueSource, value);

        LoadVariableEditor(true);
    }

    private void DuplicateSelected_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is not IPredefinedValuesVariable pvv) return;

        // Each selected item is copied in the named source, then the list is reloaded so the
        // copies appear.
        foreach (var value in _selectedValues)
            PredefinedValueSources.DuplicateItem(pvv.PredefinedValueSource, value);

        LoadVariableEditor(true);
    }

    private void EditItemButtonClick(object sender, RoutedEventArgs e)
    {
        // The item to edit is the clicked button's CommandParameter.
        var button = (Button)e.Source;
        var itemToEdit = button.CommandParameter;
        OpenPopupEditor(itemToEdit);
    }

    private void InvertSelection_Click(object sender, RoutedEventArgs e)
    {
        if (_predefinedValues is null) return;
        // Disabled variables are left out, while values that are not Variables always count. With
        // A, B (disabled) and C and only A selected, the result selects just C.
        var visibleValues = _predefinedValues
            .Where(v => v is not Variable variable || variable.IsEnabled)
            .ToArray();

        // A set gives constant-time lookups while building the complement.
        var selected = new HashSet<object>(_selectedValues);
        var inverted = visibleValues.Where(v => !selected.Contains(v)).ToArray();

        _selectedValues.Clear();
        foreach (var value in inverted)
        {
            _selectedValues.Add(value);
        }

        UpdateVariableValue();
    }

    private void LoadVariableEditor(bool forceUpdate = false)
    {
        // Only these three array types are loaded; any other DataContext leaves the editor as it
        // is.
        switch (DataContext)
        {
            case ListItemArrayVariable lvar:
                LoadVariables(lvar, forceUpdate);
                break;
            case ScsAtsCargoArrayVariable atscargo:
                LoadVariables(atscargo, forceUpdate);
                break;
            case ScsEts2CargoArrayVariable ets2cargo:
                LoadVariables(ets2cargo, forceUpdate);
                break;
        }
    }

    private void LoadVariables<T>(IPredefinedValuesVariable<T> pvv, bool forceUpdate)
    {
        // The add button shows only for an ArrayVariable<T> with AllowEditing; the refresh button
        // shows only when a source name is set.
        AddItemButton.Visibility = pvv is ArrayVariable<T> arr && arr.AllowEditing ? Visibility.Visible : Visibility.Collapsed;
        RefreshListButton.Visibility = !string.IsNullOrWhiteSpace(pvv.PredefinedValueSource) ? Visibility.Visible : Visibility.Collapsed;

        // Fetches when a source name exists but nothing is cached, and on every forced reload.
        if ((!pvv.HasPredefinedValues && !string.IsNullOrWhiteSpace(pvv.PredefinedValueSource)) || forceUpdate)
        {
            var predefinedValues = PredefinedValueSources.Get(pvv);
            // Only a List<T> result is used; any other result leaves the cached values in place.
            if (predefinedValues is List<T> lst)
            {
                pvv.PredefinedValues = lst.ToArray();
                _predefinedValues = lst.Cast<object>().ToArray();
                if (forceUpdate)
                {
                    // The raw array set here may be replaced by the filtered view in the next
                    // block.
                    ArrayCheckBox.ItemsSource = pvv.PredefinedValues;
                }
            }
        }

        if (pvv.HasPredefinedValues)
        {
            _usePredefined = true;
            _predefinedValues = pvv.PredefinedValues.Cast<object>().ToArray();
            
            // A new array gets its own default view, so the filter, grouping and sorting are set
            // up again on each load.
            _filteredPredefinedValues = CollectionViewSource.GetDefaultView(_predefinedValues);
            _filteredPredefinedValues.Filter = FilterPredefinedValues;
            ArrayCheckBox.ItemsSource = _filteredPredefinedValues;

            // Whether to group is decided from the first element only; list items are grouped by
            // Group and sorted by Group, then Text.
            if (_predefinedValues.Length > 0 && _predefinedValues.First() is ListItemVariable)
            {
                _filteredPredefinedValues.GroupDescriptions.Clear();
                _filteredPredefinedValues.SortDescriptions.Clear();
                _filteredPredefinedValues.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ListItemVariable.Group)));
                _filteredPredefinedValues.SortDescriptions.Add(new SortDescription(nameof(ListItemVariable.Group), ListSortDirection.Ascending));
                _filteredPredefinedValues.SortDescriptions.Add(new SortDescription(nameof(ListItemVariable.Text), ListSortDirection.Ascending));
            }
        }

        if (DataContext is ArrayVariable<T> arrayVariable)
        {
            // The selection is rebuilt only when the variable already has items; otherwise the
            // current selection is left untouched.
            if (arrayVariable.Value is { Length: > 0 } && _usePredefined)
            {
                // Clear selected values first
                _selectedValues.Clear();
                
                // Add each selected value once
                foreach (var value in arrayVariable.Value)
                {
                    // Find the matching predefined value
                    object matchingPredefinedValue = null;
                    
                    // List items are matched by their Value, since stored items need not be the
                    // same instances as the predefined ones. Other types use Equals. Items with no
                    // match are dropped from the selection, but not from the variable.
                    if (value is ListItemVariable liv)
                    {
                        matchingPredefinedValue = _predefinedValues
                            .OfType<ListItemVariable>()
                            .FirstOrDefault(p => Equals(p.Value, liv.Value));
                    }
                    else
                    {
                        matchingPredefinedValue = _predefinedValues
                            .FirstOrDefault(p => Equals(p, value));
                    }
                    
                    // Add the matching predefined value if found
                    if (matchingPredefinedValue != null)
                    {
                        _selectedValues.Add(matchingPredefinedValue);
                    }
                }
            }
        }
    }

    private bool FilterPredefinedValues(object obj)
    {
        var filterText = FilterTextBox.Text;
        // The placeholder text counts as no filter. Otherwise, a filter of "cab" matches a list
        // item whose Text is "Cabin", ignoring case.
        if (filterText == "Filter...") return true;

        if (obj is ListItemVariable lv)
        {
            if (!string.IsNullOrEmpty(filterText))
            {
                return lv.Group?.Contains(filterText, StringComparison.OrdinalIgnoreCase) == true ||
                           lv.Text?.Contains(filterText, StringComparison.OrdinalIgnoreCase) == true;
            }

            return true;
        }

        if (!string.IsNullOrEmpty(filterText))
        {
            // Other values are matched on their ToString text; a null value is hidden while any
            // filter text is set.
            return obj?.ToString()?.Contains(filterText, StringComparison.OrdinalIgnoreCase) == true;
        }

        return true;
    }

    private void OpenPopupEditor(object itemToEdit)
    {
        var popupEditor = new PopupComplexVariableEditor
        {
            DataContext = itemToEdit
        };

        if (DataContext is IPredefinedValuesVariable pvv)
        {
            // The popup gets the same source name as this variable.
            popupEditor.PredefinedValueSource = pvv.PredefinedValueSource;
        }

        // ShowDialog returns a nullable bool; the list reloads only on true, so a cancelled dialog
        // leaves it unchanged.
        var result = popupEditor.ShowDialog();
        if (result != null)
        {
            if (result.Value)
            {
                LoadVariableEditor(true);
                return;
            }
        }
    }

    private void RefreshListButton_Click(object sender, RoutedEventArgs e)
    {
        LoadVariableEditor(true);
    }

    private void SelectAll_Click(object sender, RoutedEventArgs e)
    {
        if (_predefinedValues is null) return;
        // Disabled variables are not selected, matching the rule used by InvertSelection.
        var visibleValues = _predefinedValues
            .Where(v => v is not Variable variable || variable.IsEnabled)
            .ToArray();

        _selectedValues.Clear();
        foreach (var value in visibleValues)
        {
            _selectedValues.Add(value);
        }

        UpdateVariableValue();
    }

    private void SelectNone_Click(object sender, RoutedEventArgs e)
    {
        _selectedValues.Clear();
        UpdateVariableValue();
    }

    private void UpdateVariableValue()
    {
        if (DataContext is Variable variable)
        {
            // The variable receives a copy of the selection rather than the bound collection
            // itself.
            var values = _selectedValues.ToList();
            variable.SetValue(values);
        }
    }

    private void Filter_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The view is null until predefined values have been loaded.
        if (_filteredPredefinedValues is not null)
        {
            _filteredPredefinedValues.Refresh();
        }
    }

    private void Filter_GotFocus(object sender, RoutedEventArgs e)
    {
        var tb = sender as TextBox;
        // Clears the placeholder on focus so typing starts from empty text.
        if (tb!.Text == "Filter...")
        {
            tb.Text = "";
        }
    }

    private void Filter_LostFocus(object sender, RoutedEventArgs e)
    {
        var tb = sender as TextBox;
        // Puts back the placeholder when the box is left blank, which FilterPredefinedValues
        // treats as no filter.
        if (string.IsNullOrWhiteSpace(tb!.Text))
        {
            tb.Text = "Filter...";
        }
    }
}
