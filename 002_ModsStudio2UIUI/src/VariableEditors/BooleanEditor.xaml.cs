/*
 * Stores the check box's state in the BooleanVariable in DataContext on each click; other
 * DataContext types are ignored.
 */
using System.Windows;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2UI.UI.VariableEditors;

public partial class BooleanEditor
{
    public BooleanEditor()
    {
        InitializeComponent();
    }
        
    private void CheckBoxEditor_Click(object sender, RoutedEventArgs e)
    {
        if (DataContext is BooleanVariable variable)
        {
            variable.SetValue(CheckBoxEditor.IsChecked!.Value);
        }
    }
}
