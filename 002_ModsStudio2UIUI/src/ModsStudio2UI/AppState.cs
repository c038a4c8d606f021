using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2UI.Models;
using ModsStudio2UI.UI.Commands;
using ModsStudio2UI.UI.DataConverters;
using ModsStudio2UI.Utils;

namespace ModsStudio2UI
{
    /// <summary>
    /// Process-wide state of the editor: the loaded project and its tree, the commands the main
    /// window sets up, the activation and the user's lists. The window binds to it.
    /// </summary>
    public class AppState : INotifyPropertyChanged
    {
        private static AppState s_instance;

        private Project _loadedProject;
        private ObservableCollection<object> _projectTreeItems = new ObservableCollection<object>();
        private List<Template> _availableModTemplates = new List<Template>();
        private string _statusBarText;
        private string _loadedFile = string.Empty;
        private bool _activationValid;
        private bool _showCompactModTemplateGallery;
        private bool _showGroupsInModTemplateGallery;
        private bool _showGroupsTemplatesInTreeView;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Lazy creation with no lock; the first access is from the UI thread.
        /// </summary>
        public static AppState Instance => s_instance ??= new AppState();

        public Commands Commands { get; } = new Commands();

        public ToggleBackstageCommand ToggleBackstage { get; set; }
        public ShowBackstageTabCommand ShowBackstageTab { get; set; }
        public OpenGettingStartedPageCommand OpenGettingStartedPageCommand { get; set; }
        public TreeSetSelectionCommand SetTreeSelectionCommand { get; set; }
        public FrameLoadTemplateDataCommand LoadTemplateDataCommand { get; set; }
        public ShowExportStatusCommand ShowExportStatus { get; set; }
        public ShowExportProgressCommand ShowExportProgress { get; set; }
        public ShowExportButtonsCommand ShowExportButtons { get; set; }
        public DoExportValidationCommand DoExportValidationCommand { get; set; }

        public ActivationManager.ActivationData ActivationData { get; set; }

        public bool ActivationValid
        {
            get => _activationValid;
            set
            {
                _activationValid = value;
                RaisePropertyChanged(nameof(ActivationValid));
            }
        }

        public bool DeveloperMode { get; set; }

        /// <summary>Passes -x to the core builder, which then waits for a debugger.</summary>
        public bool AttachCoreDebugger { get; set; }

        /// <summary>
        /// Setting a project loads the templates it can take (the gallery) and rebuilds the tree.
        /// </summary>
        public Project LoadedProject
        {
            get => _loadedProject;
            set
            {
                _loadedProject = value;
                AvailableModTemplates = value?.LoadAvailableModTemplates(Filesystem.BasePath, DeveloperMode) ?? new List<Template>();
                SelectedTreeIndex = 0;
                RefreshTreeItems();
                RaisePropertyChanged(nameof(LoadedProject));
                RaisePropertyChanged(nameof(IsProjectLoaded));
                Commands.RefreshCanExecute();
            }
        }

        public bool IsProjectLoaded => LoadedProject != null;

        /// <summary>
        /// The file the project was opened from or saved to; empty for a new project. Save can run
        /// only with one, so the commands are asked again when it changes.
        /// </summary>
        public string LoadedFile
        {
            get => _loadedFile;
            set
            {
                _loadedFile = value;
                Commands.RefreshCanExecute();
            }
        }

        public List<Template> AvailableModTemplates
        {
            get => _availableModTemplates;
            private set
            {
                _availableModTemplates = value;
                GroupModTemplateGallery();
                RaisePropertyChanged(nameof(AvailableModTemplates));
            }
        }

        /// <summary>Texts of the tree groups that are expanded.</summary>
        public List<string> ExpandedTreeNodes { get; } = new List<string>();

        public ObservableCollection<object> ProjectTreeItems
        {
            get => _projectTreeItems;
            private set
            {
                _projectTreeItems = value;
                RaisePropertyChanged(nameof(ProjectTreeItems));
            }
        }

        /// <summary>Tree index of the selected item: 0 is the manifest, n is the project's n-th template.</summary>
        public int SelectedTreeIndex { get; set; }

        /// <summary>Set when the tree was rebuilt; the window then selects SelectedTreeIndex again.</summary>
        public bool RefreshTreeSelected { get; set; }

        public string SelectedTemplateBasePath { get; set; }

        public bool ShowCompactModTemplateGallery
        {
            get => _showCompactModTemplateGallery;
            set
            {
                _showCompactModTemplateGallery = value;
                RaisePropertyChanged(nameof(ShowCompactModTemplateGallery));
            }
        }

        public bool ShowGroupsInModTemplateGallery
        {
            get => _showGroupsInModTemplateGallery;
            set
            {
                _showGroupsInModTemplateGallery = value;
                GroupModTemplateGallery();
                RaisePropertyChanged(nameof(ShowGroupsInModTemplateGallery));
            }
        }

        public bool ShowGroupsTemplatesInTreeView
        {
            get => _showGroupsTemplatesInTreeView;
            set
            {
                _showGroupsTemplatesInTreeView = value;
                RaisePropertyChanged(nameof(ShowGroupsTemplatesInTreeView));
            }
        }

        public string StatusBarText
        {
            get => _statusBarText;
            set
            {
                _statusBarText = value;
                RaisePropertyChanged(nameof(StatusBarText));
            }
        }

        public DownloadedXmlsList DownloadedXmls { get; } = Filesystem.LoadDownloadedXmls();

        public RecentFilesList RecentFiles { get; } = Filesystem.LoadRecentFiles();

        public List<string> PatronsCurrent { get; set; } = new List<string>();

        public List<string> PatronsFormer { get; set; } = new List<string>();

        public UiThemes Skin => OptionsManager.LoadGlobalOptions().Theme;

        public void Log(string message) => LogUtils.Write(message);

        /// <summary>The template galleries share the list's default view, grouped by TemplateGroup when the option is on.</summary>
        private void GroupModTemplateGallery()
        {
            var view = CollectionViewSource.GetDefaultView(_availableModTemplates);
            view?.GroupDescriptions.Clear();
            if (view != null && _showGroupsInModTemplateGallery)
                view.GroupDescriptions.Add(new PropertyGroupDescription(nameof(Template.TemplateGroup)));
        }

        public void RefreshTreeItems()
        {
            ProjectTreeItems = LoadedProject == null ? new ObservableCollection<object>() : ProjectTreeView.Convert(LoadedProject);
            RefreshTreeSelected = true;
        }

        /// <summary>The window title names the project and its file.</summary>
        public void UpdateTitleBar()
        {
            if (Application.Current?.MainWindow is not Window window) return;
            var name = LoadedProject?.ProjectName ?? string.Empty;
            window.Title = string.IsNullOrEmpty(LoadedFile) ? $"Mods Studio 2 - {name}" : $"Mods Studio 2 - {name} ({LoadedFile})";
        }

        /// <summary>The template at a tree index (0 is the manifest); null when there is none.</summary>
        public Template GetTreeViewTemplate(int index)
        {
            if (LoadedProject == null || index < 0) return null;
            if (index == 0) return (LoadedProject as ScsProject)?.ScsModManifest;
            return LoadedProject.ModTemplates.ElementAtOrDefault(index - 1);
        }

        public int GetTreeViewTemplateIndex(Template template)
        {
            if (LoadedProject is ScsProject scsProject && template == scsProject.ScsModManifest) return 0;
            return LoadedProject == null || template == null ? 0 : LoadedProject.ModTemplates.IndexOf(template) + 1;
        }

        /// <summary>The template before the one at the index among those it can move past (its group when grouped).</summary>
        public Template GetTreeViewPreviousTemplate(int index) => Siblings(index, out var position)?.ElementAtOrDefault(position - 1);

        public Template GetTreeViewNextTemplate(int index) => Siblings(index, out var position)?.ElementAtOrDefault(position + 1);

        /// <summary>The first of the templates the one at the index can move past; null when it is first already.</summary>
        public Template GetTreeViewFirstTemplate(int index)
        {
            var siblings = Siblings(index, out var position);
            return siblings != null && position > 0 ? siblings[0] : null;
        }

        public Template GetTreeViewLastTemplate(int index)
        {
            var siblings = Siblings(index, out var position);
            return siblings != null && position < siblings.Count - 1 ? siblings[^1] : null;
        }

        private List<Template> Siblings(int index, out int position)
        {
            position = -1;
            var template = index > 0 ? GetTreeViewTemplate(index) : null;
            if (template == null) return null;
            var siblings = LoadedProject.ModTemplates
                .Where(t => !ShowGroupsTemplatesInTreeView || t.TemplateName == template.TemplateName)
                .ToList();
            position = siblings.IndexOf(template);
            return siblings;
        }

        /// <summary>The template of the loaded project whose variables hold the variable, at any depth.</summary>
        public Template FindVariableParent(Variable variable)
        {
            if (LoadedProject == null) return null;
            var templates = LoadedProject is ScsProject scsProject
                ? LoadedProject.ModTemplates.Prepend(scsProject.ScsModManifest)
                : LoadedProject.ModTemplates;
            return templates.FirstOrDefault(t => Holds(t.Variables, variable));
        }

        private static bool Holds(IEnumerable<Variable> variables, Variable variable) =>
            variables != null && variables.Any(v => ReferenceEquals(v, variable) || Holds(v.ChildVariables, variable)
                || (v.Value is IEnumerable<Variable> items && Holds(items, variable)));

        /// <summary>The environment the validators and build actions read as Env.Name.</summary>
        public VariableList GetEnviromentVariables()
        {
            return new VariableList()
            {
                new StringVariable() { Group = "Enviroment", Name = "ApplicationDirectory", Value = Filesystem.BasePath },
                new StringVariable() { Group = "Enviroment", Name = "TempImageDirectory", Value = Filesystem.TempImageDirectory }
            };
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
