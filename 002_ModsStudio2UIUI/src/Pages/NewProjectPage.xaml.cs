namespace ModsStudio2UI.UI.Pages;

using System.Windows.Controls;
using System.Windows.Input;

/// <summary>
/// Interaction logic for NewProjectPage.xaml
/// </summary>
public partial class NewProjectPage : Page
{
    #region Constructors

    public NewProjectPage()
    {
        this.InitializeComponent();

        // Loaded once at construction, so project templates added later appear only on a new page
        // instance.
        this.NewProjectList.ItemsSource = Filesystem.LoadAvailableModProjects();
    }
    #endregion

    #region Methods

    private void Grid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
        var selectedItem = this.NewProjectList.SelectedItem;
        // A mouse-up with nothing selected does nothing, and the current project stays loaded.
        if (selectedItem == null)
        {
            return;
        }

        // The previous project is disposed before being replaced.
        if (AppState.Instance.LoadedProject is not null)
        {
            AppState.Instance.LoadedProject.Dispose();
        }

        // Make a copy of our seleceted project file...
        var duplicateProject = ((ModsStudio2Library.Models.Project)selectedItem).Duplicate();

        AppState.Instance.LoadedProject = duplicateProject;
        // Cleared before UpdateTitleBar so the title does not show the previous project's file.
        AppState.Instance.LoadedFile = string.Empty;
        AppState.Instance.UpdateTitleBar();

        // Open getting started page
        AppState.Instance.OpenGettingStartedPageCommand.Execute(null);

        // Go back to mod studio
        AppState.Instance.ToggleBackstage.Execute(false);

        // Toggle export buttons
        AppState.Instance.ShowExportButtons?.Execute(true);
    }
    #endregion
}
