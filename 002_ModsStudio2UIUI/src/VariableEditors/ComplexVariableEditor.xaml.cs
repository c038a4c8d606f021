/*
 * When loaded, shows a ComplexVariable's child variables in a nested list control, first filling a
 * null or empty child list from VariableTemplate.Duplicate().
 */
using System.Windows;
using ModsStudio2Library.Models;

namespace ModsStudio2UI.UI.VariableEditors;

public partial class ComplexVariableEditor
{
    public ComplexVariableEditor()
    {
        InitializeComponent();
        Loaded += ComplexVariableEditor_Loaded;
    }

    private void ComplexVariableEditor_Loaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is ComplexVariable variable)
        {
            LoadVariableIntoEditor(variable);
        }
    }

    public void LoadVariableIntoEditor(ComplexVariable variable)
    {
        // Existing children are kept, so earlier edits survive a reload; only null or empty lists
        // are replaced.
        if (variable.ChildVariables == null || variable.ChildVariables.Count == 0)
        {
            variable.ChildVariables = variable.VariableTemplate.Duplicate();
        }

        VariableListControl.DataContext = variable.ChildVariables;
    }
}
