/*
 * Lists recently opened files each time the page loads and opens the clicked entry by running a
 * fresh OpenProjectCommand with its absolute path; AppState is the binding source for the page's
 * other bindings.
 */
namespace ModsStudio2UI.UI.Pages;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ModsStudio2UI.Models;
using ModsStudio2UI.UI.Commands;

/// <summary>
/// Interaction logic for OpenProjectPage.xaml
/// </summary>
public partial class OpenProjectPage : Page
{
    #region Constructors

    public OpenProjectPage()
    {
        this.InitializeComponent();

        this.DataContext = AppState.Instance;
        this.Loaded += this.OpenProjectPage_Loaded;
    }
    #endregion

    #region Methods

    private void OpenProjectPage_Loaded(object sender, RoutedEventArgs e)
    {
        // Load recent files
        var recentFiles = Filesystem.LoadRecentFiles();
        // An empty result leaves ItemsSource untouched and only shows the placeholder; Hidden,
        // unlike Collapsed, keeps the label's space in the layout.
        if (recentFiles.Count > 0)
        {
            this.RecentDocumentsList.ItemsSource = recentFiles;
            this.NoItemsLabel.Visibility = Visibility.Hidden;
        }
        else
        {
            this.NoItemsLabel.Visibility = Visibility.Visible;
        }
    }

    private void RecentFileGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
        // The type pattern also rejects a null selection, so releasing the mouse before any entry
        // is selected does nothing.
        if (this.RecentDocumentsList.SelectedItem is RecentFileEntry fileEntry)
        {
            OpenProjectCommand cmd = new();
            cmd.Execute(fileEntry.AbsolutePath);
        }
    }
    #endregion
}
