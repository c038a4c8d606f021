/*
 * Maps a variable's runtime type to a WPF editor control and gives WPF a DataTemplate that creates
 * that control. SelectTemplate walks from the item's type up through its base types until one is
 * in the editor table. It then builds one template per editor type and reuses it on later calls
 * through a static cache that every selector instance shares. An item with no match anywhere in
 * the chain, null included, falls back to the default DataTemplateSelector.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Models.Variables.ArrayVariables;
using ModsStudio2Library.Models.Variables.ProVariables;
using ModsStudio2UI.UI.VariableEditors;
using ModsStudio2UI.UI.VariableEditors.ScsMod;

namespace ModsStudio2UI.UI.Controls;

/// <summary>
/// Picks the editor of a variable by its type; a type without its own editor takes the editor of
/// the nearest base type that has one.
/// </summary>
public class VariableEditorSelector : DataTemplateSelector
{
    /// <summary>
    /// Keys are exact types, and several variable types share one editor: both string array types
    /// use ScsStringArrayEditor, and three array types use ArrayVariableEditor. A new variable type
    /// needs an entry only when the editor of its nearest mapped base type does not fit it.
    /// </summary>
    private static readonly Dictionary<Type, Type> Editors = new()
    {
        [typeof(StringVariable)] = typeof(StringEditor),
        [typeof(IntegerVariable)] = typeof(IntegerEditor),
        [typeof(FloatVariable)] = typeof(FloatEditor),
        [typeof(BooleanVariable)] = typeof(BooleanEditor),
        [typeof(ProBooleanVariable)] = typeof(ProBooleanEditor),
        [typeof(TwoOptionsVariable)] = typeof(TwoOptionsEditor),
        [typeof(ListItemVariable)] = typeof(ListItemEditor),
        [typeof(FileSourceVariable)] = typeof(FileSourceEditor),
        [typeof(ImageSourceVariable)] = typeof(ImageSourceEditor),
        [typeof(ComplexVariable)] = typeof(ComplexVariableEditor),
        [typeof(StringArrayVariable)] = typeof(ScsStringArrayEditor),
        [typeof(ListItemArrayVariable)] = typeof(ArrayVariableEditor),
        [typeof(ScsAtsCargoArrayVariable)] = typeof(ArrayVariableEditor),
        [typeof(ScsEts2CargoArrayVariable)] = typeof(ArrayVariableEditor),
        [typeof(ScsColorVariable)] = typeof(ScsColorEditor),
        [typeof(ScsColorVariantsVariable)] = typeof(ScsColorVariantsEditor),
        [typeof(ScsImageSourceVariable)] = typeof(ScsImageEditor),
        [typeof(ScsIconVariable)] = typeof(ScsIconEditor),
        [typeof(ScsCargoIconVariable)] = typeof(ScsCargoIconEditor),
        [typeof(ScsImageSourceArrayVariable)] = typeof(ScsImageArrayEditor),
        [typeof(ScsSpawnRatioArrayVariable)] = typeof(ScsSpawnRatioArrayEditor),
        [typeof(ScsStringArrayVariable)] = typeof(ScsStringArrayEditor),
        [typeof(ScsSuitableImageVariable)] = typeof(ScsSuitableImageEditor),
        [typeof(ScsSuitableImageArrayVariable)] = typeof(ScsSuitableImageArrayEditor),
        [typeof(ScsTorqueCurveVariable)] = typeof(ScsTorqueCurveEditor),
        [typeof(ScsTrailerAeroVariable)] = typeof(ScsTrailerAeroEditor),
        [typeof(ScsTrailerChassisVariable)] = typeof(ScsTrailerChassisEditor),
        [typeof(ScsTrailerIncludeVariable)] = typeof(ScsTrailerIncludeEditor),
        [typeof(ScsTrailerMatchVariable)] = typeof(ScsTrailerMatchEditor),
        [typeof(ScsTruckMatchVariable)] = typeof(ScsTruckMatchEditor),
        [typeof(ScsVehicleVariable)] = typeof(ScsVehicleEditor),
    };

    /// <summary>
    /// Keyed by editor type, not variable type, so variable types that share an editor also share
    /// one template. Dictionary is not thread-safe, and this one is filled during SelectTemplate
    /// calls.
    /// </summary>
    private static readonly Dictionary<Type, DataTemplate> Templates = new();

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Example: a type derived from ComplexVariable with no entry of its own misses on the
        // first pass, then matches ComplexVariable and gets the ComplexVariableEditor template. A
        // null item gives a null type, so the loop is skipped.
        for (var type = item?.GetType(); type != null; type = type.BaseType)
        {
            if (!Editors.TryGetValue(type, out var editorType))
                continue;
            if (!Templates.TryGetValue(editorType, out var template))
            {
                template = new DataTemplate { VisualTree = new FrameworkElementFactory(editorType) };
                // Sealed once, so the cached instance shared by every matching item can no longer
                // be changed.
                template.Seal();
                Templates[editorType] = template;
            }
            return template;
        }

        return base.SelectTemplate(item, container);
    }
}
