/*
 * A WPF dialog that builds a previewer project (a base folder, an optional custom base folder,
 * model files and image files), saves or loads it as XML, and starts the previewer executable with
 * command-line arguments built from it. The data context holds the ScsPreviewerProject that every
 * handler reads and changes. After each change the handler raises a property-changed notification
 * for that member so bound controls refresh. Loading a project swaps in a new data context object.
 * Default base paths for the two game variants are resolved once, at construction, from stored
 * project options.
 */
using Microsoft.Win32;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.Managers;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Forms = System.Windows.Forms;

namespace ModsStudio2UI.UI.ToolDialogs;

/// <summary>
/// Interaction logic for ScsPreviewerLauncher.xaml
/// </summary>
public partial class ScsPreviewerLauncher
{
    #region Attributes

    /// <summary>
    /// Options of every available mod project, loaded once in the constructor and searched by
    /// GetBasePath.
    /// </summary>
    private readonly List<ProjectOptions> _projectsOptions;
    /// <summary>
    /// Empty when no matching ScsOptions entry exists or its path is not an existing directory;
    /// this decides whether the ATS default button is enabled.
    /// </summary>
    private string _atsDefaultBasePath;
    private string _ets2DefaultBasePath;

    #endregion
    #region Constructors

    public ScsPreviewerLauncher()
    {
        InitializeComponent();
        // Starts with a fresh project so the handlers' ScsPreviewerProject type checks succeed
        // before any project is loaded.
        base.DataContext = new ScsPreviewerProject();

        var projects = Filesystem.LoadAvailableModProjects();
        // Must run before the GetBasePath calls below, which search this list.
        this._projectsOptions = OptionsManager.LoadProjectsOptions(projects);
        this._atsDefaultBasePath = GetBasePath("scs_ats_mod");
        this._ets2DefaultBasePath = GetBasePath("scs_ets2_mod");

        // A default button is enabled only when a usable path was found, so its handler cannot set
        // BaseFolder to the empty fallback.
        this.butAtsDefault.IsEnabled = !string.IsNullOrWhiteSpace(this._atsDefaultBasePath);
        this.butEts2Default.IsEnabled = !string.IsNullOrWhiteSpace(this._ets2DefaultBasePath);
    }

    #endregion
    #region Events

    private void butAddImage_Click(object sender, RoutedEventArgs e)
    {
        var ofd = new Forms.OpenFileDialog
        {
            Title = "Select image file to add", Filter = "Image Files|*.dds;*.png|DDS files (*.dds)|*.dds|PNG images (*.png)|*.png"
        };

        if (ofd.ShowDialog() == Forms.DialogResult.OK)
        {
            // The picker is shown before this check, so a file chosen while no project is bound is
            // discarded.
            if (this.DataContext is ScsPreviewerProject project)
            {
                project.Images.Add(ofd.FileName);
                project.RaisePropertyChanged(nameof(project.Images));
            }
        }
    }
    private void butAddModel_Click(object sender, RoutedEventArgs e)
    {
        var ofd = new Forms.OpenFileDialog
        {
            Title = "Select model file to add", Filter = "SCS Model files | *.pmd"
        };

        if (this.DataContext is ScsPreviewerProject project)
        {
            // The picker opens in the custom base folder if set, otherwise in the base folder,
            // otherwise at the dialog's own default location.
            if (!string.IsNullOrWhiteSpace(project.CustomBaseFolder))
            {
                ofd.InitialDirectory = project.CustomBaseFolder;
            }
            else if (!string.IsNullOrWhiteSpace(project.BaseFolder))
            {
                ofd.InitialDirectory = project.BaseFolder;
            }

            if (ofd.ShowDialog() == Forms.DialogResult.OK)
            {
                project.Models.Add(ofd.FileName);
                project.RaisePropertyChanged(nameof(project.Models));
            }
        }
    }
    private void butAtsDefault_Click(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is ScsPreviewerProject project)
        {
            project.BaseFolder = this._atsDefaultBasePath;
            project.RaisePropertyChanged(nameof(project.BaseFolder));
        }
    }
    private void butBrowsePath_Click(object sender, RoutedEventArgs e)
    {
        var fbd = new Forms.FolderBrowserDialog();

        if (fbd.ShowDialog() == Forms.DialogResult.OK)
        {
            if (this.DataContext is ScsPreviewerProject project)
            {
                project.BaseFolder = fbd.SelectedPath;
                project.RaisePropertyChanged(nameof(project.BaseFolder));
            }
        }
    }
    private void butBrowseCustomPath_Click(object sender, RoutedEventArgs e)
    {
        var fbd = new Forms.FolderBrowserDialog();

        if (fbd.ShowDialog() == Forms.DialogResult.OK)
        {
            if (this.DataContext is ScsPreviewerProject project)
            {
                project.CustomBaseFolder = fbd.SelectedPath;
                project.RaisePropertyChanged(nameof(project.CustomBaseFolder));
            }
        }
    }
    private void butEts2Default_Click(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is ScsPreviewerProject project)
        {
            project.BaseFolder = this._ets2DefaultBasePath;
            project.RaisePropertyChanged(nameof(project.BaseFolder));
        }
    }
    private void butLaunch_Click(object sender, RoutedEventArgs e)
    {
        // With shell execution off, the executable is started directly, and the arguments are
        // rebuilt from the current project on every click.
        Process.Start(new ProcessStartInfo
        {
            UseShellExecute = false,
            FileName = Filesystem.PreviewerExecutable,
            Arguments = this.BuildLaunchArguments()
        });
    }
    private void butLoadProject_Click(object sender, RoutedEventArgs e)
    {
        var ofd = new Forms.OpenFileDialog
        {
            DefaultExt = "ms2pp",
            Title = "Load Mods Studio 2 3D previewer project",
            Filter = "Mods Studio 2 previewer project(*.ms2pp) | *.ms2pp"
        };

        if (ofd.ShowDialog() == Forms.DialogResult.OK)
        {
            // The deserialized object replaces the data context outright; nothing from the
            // previous project is merged in.
            var project = File.ReadAllText(ofd.FileName).XmlDeserialize<ScsPreviewerProject>();
            this.DataContext = project;
        }
    }
    private void butRemoveImage_Click(object sender, RoutedEventArgs e)
    {
        // SelectedIndex is -1 when nothing is selected, so this check skips the removal instead of
        // letting RemoveAt throw.
        if (this.DataContext is ScsPreviewerProject project && this.lstImages.SelectedIndex >= 0)
        {
            project.Images.RemoveAt(this.lstImages.SelectedIndex);
            project.RaisePropertyChanged(nameof(project.Images));
        }
    }
    private void butRemoveModel_Click(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is ScsPreviewerProject project && this.lstModels.SelectedIndex >= 0)
        {
            project.Models.RemoveAt(this.lstModels.SelectedIndex);
            project.RaisePropertyChanged(nameof(project.Models));
        }
    }
    private void butSaveProject_Click(object sender, RoutedEventArgs e)
    {
        if (this.DataContext is ScsPreviewerProject project)
        {
            var sfd = new Forms.SaveFileDialog
            {
                AddExtension = true,
                DefaultExt = "ms2pp",
                Title = "Save Mods Studio 2 3D previewer project",
                Filter = "Mods Studio 2 previewer project(*.ms2pp) | *.ms2pp"
            };

            if (sfd.ShowDialog() == Forms.DialogResult.OK)
            {
                // Writes the same XML form that butLoadProject_Click reads back.
                var xml = project.XmlSerialize();
                File.WriteAllText(sfd.FileName, xml);
            }
        }
    }

    #endregion
    #region Methods

    private string GetBasePath(string projectInternalName)
    {
        // SingleOrDefault throws if two options share the internal name; no match gives null,
        // which fails the type test below and leads to an empty result.
        var projectOptions = this._projectsOptions.SingleOrDefault(o => o.ProjectInternalName == projectInternalName);
        if (projectOptions is ScsOptions scsOptions && Directory.Exists(scsOptions.BasePath))
        {
            return scsOptions.BasePath;
        }

        return string.Empty;
    }
    private string BuildLaunchArguments()
    {
        var sb = new StringBuilder();

        // If no project is bound, the result is an empty string and the previewer starts with no
        // arguments.
        if (this.DataContext is ScsPreviewerProject project)
        {
            // The base folder is always emitted, even when blank. Example: base C:\base, model
            // a.pmd and image b.png give -b "C:\base" -f "a.pmd" -i "b.png" with a trailing space.
            sb.Append($"-b \"{project.BaseFolder}\" ");
            if (!string.IsNullOrWhiteSpace(project.CustomBaseFolder))
            {
                sb.Append($"-b \"{project.CustomBaseFolder}\" ");
            }
            foreach (var model in project.Models)
            {
                sb.Append($"-f \"{model}\" ");
            }
            foreach (var image in project.Images)
            {
                sb.Append($"-i \"{image}\" ");
            }
        }

        return sb.ToString();
    }

    #endregion
}
