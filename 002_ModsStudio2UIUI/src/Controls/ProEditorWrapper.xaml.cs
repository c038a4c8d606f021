/*
 * When activation is not valid, disables the wrapped editor and shows a ProNotActivatedBox above
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.Controls;

public partial class ProEditorWrapper : UserControl
{
    public ProEditorWrapper()
    {
        InitializeComponent();
        Loaded += ProEditorWrapper_Loaded;
    }

    private void ProEditorWrapper_Loaded(object sender, RoutedEventArgs e)
    {
        if (AppState.Instance.ActivationValid)
            return;
        var stackPanel = new StackPanel();
        var originalProEditor = Content as UIElement;
        originalProEditor.IsEnabled = false;
        // Content is cleared first because a WPF element can have only one logical parent, so it
        // must leave the wrapper before it joins the panel.
        Content = null;
        stackPanel.Children.Add(new ProNotActivatedBox());
        stackPanel.Children.Add(originalProEditor);
        Content = stackPanel;
    }
}
