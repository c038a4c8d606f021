/*
 * A dialog for editing a ComplexVariable's child variables and then saving the item. The Loaded
 * handler either fills the children from the variable's template or, for an item that already has
 * children, records its file name through PredefinedValueSources. It then hands the children to
 * VariableListControl. On save, a blank PredefinedValueSource writes the XML-serialized
 * DataContext to a file the user picks. Otherwise PredefinedValueSources.SaveItem stores the item
 * along with the recorded name.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Models;
using ModsStudio2UI.UI.Controls;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI.UI.ToolDialogs;

public partial class PopupComplexVariableEditor
{
    /// <summary>
    /// Stays null when the variable had no children on load, so SaveItem then receives null as the
    /// original name.
    /// </summary>
    private string? _originalFileName;

    public PopupComplexVariableEditor()
    {
        InitializeComponent();
        // DataContext is read only in Loaded, so it must be assigned before the window is shown.
        Loaded += PopupComplexVariableEditor_Loaded;
    }

    public string? PredefinedValueSource { get; set; }

    private void CancelButton_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
        Close();
    }

    private void PopupComplexVariableEditor_Loaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is ComplexVariable variable)
        {
            // Make sure the child variables are cloned and not the same object.
            if (variable.ChildVariables == null || variable.ChildVariables.Count == 0)
            {
                variable.ChildVariables = variable.VariableTemplate.Duplicate();
            }
            else // If the variable is user-provided we need to extract the file name without extension as applying a PredefinedValueSource will rename the items.
            {
                _originalFileName = PredefinedValueSources.GetFileName(PredefinedValueSource, DataContext);
            }

            // If DataContext is not a ComplexVariable, the list is left without data.
            VariableListControl.DataContext = variable.ChildVariables;
        }
    }

    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            if (string.IsNullOrWhiteSpace(PredefinedValueSource))
            {
                var fileDialog = new SaveFileDialog();
                // If the user dismisses the file picker nothing is written, yet the lines below
                // still set DialogResult to true and close.
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    File.WriteAllText(fileDialog.FileName,
                        DataContext.XmlSerialize());
                }
            }
            else
            {
                PredefinedValueSources.SaveItem(PredefinedValueSource, DataContext, _originalFileName);
            }

            DialogResult = true;
            Close();
        }
        catch (Exception ex)
        {
            System.Windows.MessageBox.Show($"Could not save item: {ex.Message}", "Oh no!", MessageBoxButton.OK,
                MessageBoxImage.Error);
        }
    }
}
