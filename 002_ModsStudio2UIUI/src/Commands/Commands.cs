/*
 * Holds one instance of each UI command, so views can bind to the properties of a single shared
 * object. The constructor creates every command, and RefreshCanExecute raises CanExecuteChanged on
 * a subset of them so that bound controls re-query whether they can run. BuildProjectCommand calls
 * it through AppState after an export finishes, and any other code holding this object can do the
 * same after the loaded project changes.
 */
namespace ModsStudio2UI.UI.Commands;

public class Commands
{
    /// <summary>
    /// Each command is constructed without arguments, so none of them depends on project state at
    /// creation time.
    /// </summary>
    public Commands()
    {
        OpenProjectCommand = new OpenProjectCommand();
        SaveProjectAsCommand = new SaveProjectAsCommand();
        SaveProjectCommand = new SaveProjectCommand();
        BuildProjectCommand = new BuildProjectCommand();
        OpenCoreConsoleCommand = new OpenCoreConsoleCommand();
        OpenApplicationDirectoryCommand = new OpenApplicationDirectoryCommand();
        OpenTemplateDirectoryCommand = new OpenTemplateDirectoryCommand();
        ShowErrorLogCommand = new ShowErrorLogCommand();
        OpenDirectoryCommand = new OpenDirectoryCommand();
        OpenDocumentsDirectoryCommand = new OpenDocumentsDirectoryCommand();
        OpenUriInBrowserCommand = new OpenUriInBrowserCommand();
        RunSteamAppCommand = new RunSteamAppCommand();
        RunMs2AppCommand = new RunMs2AppCommand();
        ShowScsColorPickerCommand = new ShowScsColorPickerCommand();
        ShowScsExtractorCommand = new ShowScsExtractorCommand();
        ShowScsTobjEditorCommand = new ShowScsTobjEditorCommand();
        ShowScsCargoDatabaseCommand = new ShowScsCargoDatabaseCommand();
        ShowScsVehicleDatabaseCommand = new ShowScsVehicleDatabaseCommand();
        ShowScsPreviewerCommand = new ShowScsPreviewerCommand();
        ShowScsUVExporterCommand = new ShowScsUVExporterCommand();
        ShowScsModelExplorerCommand = new ShowScsModelExplorerCommand();
        ShowCSharpCodeGeneratorCommand = new ShowCSharpCodeGeneratorCommand();
        ShowCSharpCompaniesGeneratorCommand = new ShowCSharpCompaniesGeneratorCommand();
    }

    /// <summary>
    /// The properties are settable, so a replaced instance is the one RefreshCanExecute later
    /// notifies; the eleven commands it touches must not be set to null, because it calls them
    /// directly.
    /// </summary>
    public BuildProjectCommand BuildProjectCommand { get; set; }

    public OpenApplicationDirectoryCommand OpenApplicationDirectoryCommand { get; set; }

    public OpenCoreConsoleCommand OpenCoreConsoleCommand { get; set; }

    public OpenDirectoryCommand OpenDirectoryCommand { get; set; }

    public OpenDocumentsDirectoryCommand OpenDocumentsDirectoryCommand { get; set; }

    public OpenProjectCommand OpenProjectCommand { get; set; }

    public OpenTemplateDirectoryCommand OpenTemplateDirectoryCommand { get; set; }

    public OpenUriInBrowserCommand OpenUriInBrowserCommand { get; set; }

    public RunMs2AppCommand RunMs2AppCommand { get; set; }

    public RunSteamAppCommand RunSteamAppCommand { get; set; }

    public SaveProjectAsCommand SaveProjectAsCommand { get; set; }

    public SaveProjectCommand SaveProjectCommand { get; set; }

    public ShowCSharpCodeGeneratorCommand ShowCSharpCodeGeneratorCommand { get; set; }

    public ShowCSharpCompaniesGeneratorCommand ShowCSharpCompaniesGeneratorCommand { get; set; }

    public ShowErrorLogCommand ShowErrorLogCommand { get; set; }

    public ShowScsCargoDatabaseCommand ShowScsCargoDatabaseCommand { get; set; }

    public ShowScsColorPickerCommand ShowScsColorPickerCommand { get; set; }

    public ShowScsExtractorCommand ShowScsExtractorCommand { get; set; }

    public ShowScsModelExplorerCommand ShowScsModelExplorerCommand { get; set; }

    public ShowScsPreviewerCommand ShowScsPreviewerCommand { get; set; }

    public ShowScsTobjEditorCommand ShowScsTobjEditorCommand { get; set; }

    public ShowScsUVExporterCommand ShowScsUVExporterCommand { get; set; }

    public ShowScsVehicleDatabaseCommand ShowScsVehicleDatabaseCommand { get; set; }

    /// <summary>
    /// Only eleven commands are notified: the two save commands, build, error log, template
    /// directory, the Steam and Ms2 app launchers, and the previewer, model explorer, UV exporter
    /// and tobj editor windows. Any other command keeps its last CanExecute answer until its own
    /// event is raised, so a command whose availability depends on the loaded project would need a
    /// line here to update its controls.
    /// </summary>
    public void RefreshCanExecute()
    {
        SaveProjectAsCommand.RaiseCanExecuteChanged();
        SaveProjectCommand.RaiseCanExecuteChanged();
        BuildProjectCommand.RaiseCanExecuteChanged();
        ShowErrorLogCommand.RaiseCanExecuteChanged();
        ShowScsPreviewerCommand.RaiseCanExecuteChanged();
        ShowScsModelExplorerCommand.RaiseCanExecuteChanged();
        OpenTemplateDirectoryCommand.RaiseCanExecuteChanged();
        ShowScsUVExporterCommand.RaiseCanExecuteChanged();
        RunSteamAppCommand.RaiseCanExecuteChanged();
        ShowScsTobjEditorCommand.RaiseCanExecuteChanged();
        RunMs2AppCommand.RaiseCanExecuteChanged();
    }
}
