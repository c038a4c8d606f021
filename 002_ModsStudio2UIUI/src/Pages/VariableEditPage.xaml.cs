using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using ModsStudio2UI.UI.DataElements;

namespace ModsStudio2UI.UI.Pages;

/// <summary>
/// The editing pane of a template: one tab per group of its settings (the template info first,
/// when it has any), each listing its items with their editors.
/// </summary>
public partial class VariableEditPage : Page
{
    public VariableEditPage(List<IItemsTab> tabs)
    {
        InitializeComponent();

        TemplateTabs.ItemsSource = tabs;
        TemplateTabs.SelectedItem = tabs.FirstOrDefault();
    }
}
