/*
 * An editor for a ScsVehicleVariable. It lists vehicles from Filesystem.LoadAvailableScsVehicles
 * that fit the variable's game and vehicle type, grouped by vehicle name, and lets the user tick
 * suitable variants of the chosen vehicle. Picking a vehicle stores it in the variable, rebinds
 * the variant list and may empty dependent image array variables in the parent template. Ticked
 * variants go into the "SuitableVariants" child as internal names and are read back on load. The
 * _isInitialLoad flag keeps the vehicle restored on load from counting as a user change.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2UI.UI.Converters;
using ModsStudio2UI.Utils;
using Xceed.Wpf.Toolkit.Primitives;
using Variable = ModsStudio2Library.Models.Variable;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod;

public partial class ScsVehicleEditor
{
    /// <summary>
    /// Bound as the variant list's selected items, so adding to or clearing this collection checks
    /// or unchecks entries.
    /// </summary>
    private readonly ObservableCollection<Variant> _selectedVariants = new();
    private readonly ObservableCollection<ScsVehicleVariable> _vehicleVariables = new();

    /// <summary>
    /// Stays true until Loaded has restored the saved vehicle, so the SelectionChanged raised by
    /// that restore skips ClearDependentVariables.
    /// </summary>
    private bool _isInitialLoad = true;

    public ScsVehicleEditor()
    {
        InitializeComponent();

        AvailableVehicleList.ItemsSource = _vehicleVariables;
        SuitableVariants.SelectedItemsOverride = _selectedVariants;

        var itemsView = (CollectionView)CollectionViewSource.GetDefaultView(AvailableVehicleList.ItemsSource);
        // Groups the vehicle list by VehicleName, passing each value through
        // ScsVehicleVariableItemGroupConverter.
        var groupBy = new PropertyGroupDescription("VehicleName", new ScsVehicleVariableItemGroupConverter());
        itemsView.GroupDescriptions.Clear();
        itemsView.GroupDescriptions.Add(groupBy);

        Loaded += ScsVehicleEditor_Load;
    }

    private void AvailableVehicleList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is not ScsVehicleVariable vehicleVariable)
        {
            return;
        }

        // The DataContext variable takes the picked vehicle, and its VehicleVariants are read only
        // afterwards to fill the variant list.
        vehicleVariable.SetValue(AvailableVehicleList.SelectedItem);
        SuitableVariants.ItemsSource = vehicleVariable.VehicleVariants;
        vehicleVariable.VehicleVariants.ApplyGroupToList(SuitableVariants);
        // Drops ticks from the previous vehicle; Loaded re-adds the saved ones after this handler
        // has run.
        _selectedVariants.Clear();

        if (!string.IsNullOrWhiteSpace(vehicleVariable.XmlDefinitionAuthor))
        {
            XmlAuthor.Content = vehicleVariable.XmlDefinitionAuthor;
        }
        else
        {
            XmlAuthor.Content = "";
        }

        ClearDependentVariables(vehicleVariable);
    }

    private void ClearDependentVariables(ScsVehicleVariable vehicleVariable)
    {
        // Skipped during the restore on load and when the option is off, so merely opening the
        // editor never empties anything.
        if (_isInitialLoad)
        {
            return;
        }

        var options = OptionsManager.LoadVariableEditorsOptions();
        if (!options.ClearDependentVariablesOnVehicleChange)
        {
            return;
        }

        // Without a parent template there are no sibling variables to scan.
        var template = AppState.Instance.FindVariableParent(vehicleVariable);

        if (template == null)
        {
            return;
        }

        // Find all suitable image array variables that use this vehicle's value source
        var vehicleVariableName = vehicleVariable.Name;

        foreach (var variable in template.Variables)
        {
            // Matches sources that begin with "[", the vehicle variable's name and a dot. For a
            // variable named Truck, a source starting "[Truck." matches, while "[Truck2." does
            // not.
            if (variable is ScsSuitableImageArrayVariable suitableImageArrayVariable &&
                !string.IsNullOrWhiteSpace(suitableImageArrayVariable.PredefinedValueSource) &&
                suitableImageArrayVariable.PredefinedValueSource.StartsWith($"[{vehicleVariableName}."))
            {
                // Clear the value by setting it to an empty array
                suitableImageArrayVariable.SetValue(Array.Empty<ScsSuitableImageVariable>());
            }
        }
    }

    /// <summary>
    /// Marks the wheel event handled and re-raises it as MouseWheelEvent on the sender's parent, so
    /// scrolling reaches the enclosing container instead of stopping at this list.
    /// </summary>
    private void HandlePreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (e.Handled == false)
        {
            e.Handled = true;

            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent, Source = sender
            };

            var parent = ((Control)sender).Parent as UIElement;
            parent!.RaiseEvent(eventArg);
        }
    }

    private void ScsVehicleEditor_Load(object sender, RoutedEventArgs e)
    {
        if (DataContext is ScsVehicleVariable var)
        {
            // The variant panel is shown only when the variable defines a "SuitableVariants"
            // child.
            if (var.ChildVariables.VariableExists("SuitableVariants"))
            {
                SuitableForPanel.Visibility = Visibility.Visible;
            }

            // Filled only once, so a repeated Loaded adds no duplicates. A vehicle passes if
            // either side is Ats or the games match. It must also pass the type test: either side
            // is a trailer, the types are equal, or one type's flags contain the other's. An Ats
            // editor thus lists vehicles of every game.
            if (_vehicleVariables.Count == 0)
            foreach (var availableVar in
                     Filesystem.LoadAvailableScsVehicles()
                         .Where(v => v.Game == ScsGame.Ats ||
                                     var.Game == ScsGame.Ats || v.Game == var.Game)
                         .Where(v => v.VehicleType == ScsVehicleType.Trailer ||
                                     var.VehicleType == ScsVehicleType.Trailer ||
                                     v.VehicleType == var.VehicleType || v.VehicleType.HasFlag(var.VehicleType) ||
                                     var.VehicleType.HasFlag(v.VehicleType)))
            {
                _vehicleVariables.Add(availableVar);
            }

            // The saved vehicle is matched by InternalName; if none matches, nothing is selected
            // and every later pick counts as a user change.
            var currentVar = _vehicleVariables.FirstOrDefault(t => t.InternalName == var.InternalName);

            if (currentVar == null)
            {
                _isInitialLoad = false;
                return;
            }

            // Setting SelectedItem raises SelectionChanged right here, which clears ticks and,
            // with _isInitialLoad still true, skips clearing dependents; the flag must be cleared
            // only after this line.
            AvailableVehicleList.SelectedItem = currentVar;
            _isInitialLoad = false;

            // Ticks are restored only when the saved value is a string array; names with no
            // matching variant are ignored.
            var savedValues = var.ChildVariables.GetValue("SuitableVariants");
            if (savedValues is string[] variantValues)
            {
                var selectedItems =
                    currentVar.VehicleVariants.Where(c => variantValues.Contains(c.InternalName));
                foreach (var item in selectedItems)
                {
                    if (!_selectedVariants.Contains(item))
                        _selectedVariants.Add(item);
                }

                selectedItems.ApplyGroupToList(SuitableVariants);
            }
        }
    }

    private void SuitableCabins_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
    {
        if (DataContext is not ScsVehicleVariable var)
        {
            return;
        }

        // Rebuilds the full list of ticked internal names on every change rather than applying the
        // single change.
        var suitableVariantValues = SuitableVariants.SelectedItems.Cast<Variant>().Select(c => c.InternalName)
            .ToArray();
        var suitableVariantsVar =
            var.ChildVariables.FindVariable("SuitableVariants");
        if (suitableVariantsVar != null)
        {
            // Written only when the child exists and is a string array variable, the same shape
            // Loaded reads back.
            if (suitableVariantsVar is ScsStringArrayVariable svv)
            {
                svv.SetValue(suitableVariantValues);
                var.ChildVariables.SetVariable(svv);
            }
        }
    }
}
