/*
 * When the control loads with a ScsSpawnRatioArrayVariable as its DataContext, it can first fill
 * that variable from built-in country or state data. It then wraps the variable in a
 * SpawnRatioArrayType, so the property grid shows each FloatVariable as its own row. Each row's
 * DecimalUpDown editor raises value-change and focus events that are handled here. A value change
 * finds the matching FloatVariable by comparing its Text with the row's property name, validates a
 * duplicate of it and recolours the editor. A focus change selects the row and scrolls the outer
 * scroll viewer so the row is visible. Both fields are set only in Loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2UI.UI.Converters;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod;

/// <summary>
/// Interaction logic for ScsSpawnRatioArrayEditor.xaml.
/// </summary>
public partial class ScsSpawnRatioArrayEditor : UserControl
{
    /// <summary>
    /// Stays null until Loaded sees a matching DataContext; while it is null the value-changed
    /// handler does nothing.
    /// </summary>
    private ScsSpawnRatioArrayVariable scsSpawnRatioArrayVariable;
    private ValidatorsToBackgroundConverter BackgroundConverter;

    public ScsSpawnRatioArrayEditor() {
        _ = TypeDescriptor.GetAttributes(typeof(float));

        InitializeComponent();
        Loaded += ScsSpawnRatioArrayEditor_Loaded;
    }

    private void ScsSpawnRatioArrayEditor_Loaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is ScsSpawnRatioArrayVariable v)
        {
            scsSpawnRatioArrayVariable = v;
            BackgroundConverter = new ValidatorsToBackgroundConverter();

            // Only auto-populate from built-in data when no values were supplied yet.
            if (v.ValuesInitialized == false && !string.IsNullOrWhiteSpace(v.InitialValuesSource))
            {
                // Any other source key maps to null, so no values are loaded.
                List<FloatVariable>? initialValues = v.InitialValuesSource switch
                {
                    "IVS.ScsEts2CountriesList" => Filesystem.LoadScsEts2CountryData(),
                    "IVS.ScsAtsStatesList"     => Filesystem.LoadScsAtsStateData(),
                    _ => null
                };
                // A null or empty result leaves ValuesInitialized false, so no grid object is set
                // and a later Loaded tries the load again.
                if (initialValues != null && initialValues.Count > 0) {
                    v.UpdateValues(initialValues.ToArray());
                    v.ValuesInitialized = true;
                }
            }

            // The grid is filled only once values exist, whether they were supplied earlier or
            // loaded just above.
            if (v.ValuesInitialized)
                PropertiesGrid.SelectedObject = new SpawnRatioArrayType { SpawnRatioArray = v };
        }
    }

    private void DecimalEditor_ValueChanged(object sender, RoutedEventArgs e)
    {
        if (sender is DecimalUpDown editor)
            if (editor.DataContext is PropertyItem scsVar)
                if (scsSpawnRatioArrayVariable != null) {
                    // Find the variable we are referring to and make a duplicate and populate with modified values.
                    foreach (FloatVariable? var in scsSpawnRatioArrayVariable.Value)
                        if (var.Text == scsVar.PropertyName) {
                            // Validation runs on a duplicate rather than on the item held in the
                            // variable's array.
                            FloatVariable oldVar = (FloatVariable)var.Duplicate();
                            // Update and validate the variable value
                            if (editor.Value is not decimal newValue)
                                return;
                            oldVar.Value = (float)newValue;
                            foreach (Validator validator in oldVar.Validators)
                                validator.Validate(oldVar);
                            // Update the background to signal the validity of the value
                            editor.Background = (Brush)BackgroundConverter.Convert(var.Validators, null, null, null);
                            // Only the first FloatVariable whose Text matches the row name is
                            // handled.
                            return;
                        }
                }
    }

    /// <summary>
    /// When focus enters a spawn ratio editor, scroll the enclosing panel vertically
    /// so the property row is fully visible.
    /// </summary>
    private void DecimalEditor_GotKeyboardFocus(object sender, RoutedEventArgs e)
    {
        if (sender is not DecimalUpDown editor) return;
        if (editor.DataContext is not PropertyItem prop) return;

        // Walk up to find the VirtualizingStackPanel's ScrollOwner (the outer scroll viewer)
        ScrollViewer? scrollOwner = null;
        // The search starts at the PropertyItem's parent and climbs toward the window.
        DependencyObject? parent = VisualTreeHelper.GetParent(prop);
        while (parent != null)
        {
            // The first VirtualizingStackPanel that has a ScrollOwner is used; panels without one
            // are passed over.
            if (parent is VirtualizingStackPanel vsp)
            {
                ScrollViewer? owner = vsp.ScrollOwner;
                if (owner != null) { scrollOwner = owner; break; }
            }
            parent = VisualTreeHelper.GetParent(parent);
        }

        if (scrollOwner == null) return;

        // Selecting the row keeps the grid's highlight on the row that has keyboard focus.
        PropertiesGrid.SelectedProperty = prop;

        // Converting to screen coordinates puts the editor and the viewport in one space, however
        // deeply they are nested.
        Point editorPosition = editor.PointToScreen(new Point(0, 0));
        Point editorBottomPosition = editor.PointToScreen(new Point(editor.ActualWidth, editor.ActualHeight));
        Point scrollOrigin = scrollOwner.PointToScreen(new Point(0, 0));
        Point scrollEnd = scrollOwner.PointToScreen(new Point(scrollOwner.ViewportWidth, scrollOwner.ViewportHeight));

        // Example: viewport top at screen Y 200, editor top at 150 and offset 400 give a scroll to
        // 350, which aligns the editor's top with the viewport's top. The bottom case aligns the
        // bottom edges instead, and an editor that already fits causes no scroll.
        if (editorPosition.Y < scrollOrigin.Y)
            scrollOwner.ScrollToVerticalOffset(scrollOwner.ContentVerticalOffset + editorPosition.Y - scrollOrigin.Y);
        else if (editorBottomPosition.Y > scrollEnd.Y)
            scrollOwner.ScrollToVerticalOffset(scrollOwner.ContentVerticalOffset + editorBottomPosition.Y - scrollEnd.Y);
    }
}
