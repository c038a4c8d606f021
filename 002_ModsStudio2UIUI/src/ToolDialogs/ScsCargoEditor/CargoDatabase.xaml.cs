/*
 * Edits the user-saved cargo database for ATS or ETS2, picked by the game dropdown, which also
 * decides which value sources and loaders are used. LoadCargoList fills the full list for the
 * chosen game and visibility, then FilterCargoList narrows it by the filter text and rebinds the
 * list. The list selection goes through LoadItem, which sets the loaded variable and its original
 * file name. Save, delete and duplicate all act on that shared state. Imports read game cargo
 * files, attach known companies and save each one before reloading. Companies are edited as copies
 * in a collection dialog and written back as a diff.
 */
using Fluent;
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Managers;
using ModsStudio2Library.Utils.ScsMod;
using ModsStudio2UI.UI.Controls;
using ModsStudio2UI.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xceed.Wpf.Toolkit;

namespace ModsStudio2UI.UI.ToolDialogs.ScsCargoEditor
{
    /// <summary>
    ///     Interaction logic for CargoDatabase.xaml
    /// </summary>
    public partial class CargoDatabase : Window
    {
        /// <summary>
        /// Loaded once at construction; imports look up a project's base path here by its internal
        /// name.
        /// </summary>
        private readonly List<ProjectOptions> _projectsOptions;
        /// <summary>
        /// Full cargo list for the current game and visibility, before filtering.
        /// </summary>
        private List<ScsCargoVariable> _cargo;
        /// <summary>
        /// Subset of the full list that matches the filter text; this is what the list control
        /// shows.
        /// </summary>
        private List<ScsCargoVariable> _filteredCargo;
        /// <summary>
        /// Item currently shown in the editor, or null when none is. Save, delete and duplicate all
        /// act on it.
        /// </summary>
        private object _loadedVariable;
        /// <summary>
        /// File path of the loaded item. It is empty for new or duplicated items and is passed to
        /// SaveItem as the file to replace.
        /// </summary>
        private string _originalFileName;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CargoDatabase()
        {
            InitializeComponent();
            var projectList = Filesystem.LoadAvailableModProjects();
            _projectsOptions = OptionsManager.LoadProjectsOptions(projectList);
            // Loading the list waits for Loaded because it needs the cargo type dropdown set from
            // saved options first.
            Loaded += CargoDatabase_Loaded;
        }

        /// <summary>
        /// Any game other than "ATS" uses the ETS2 sources.
        /// </summary>
        private string PredefinedValueSourceCompanies => SelectedGame == "ATS" ? "PVS.ScsAtsCompanies" : "PVS.ScsEts2Companies";
        private string PredefinedValueSource => SelectedGame == "ATS" ? "PVS.ScsAtsUserSavedCargo" : "PVS.ScsEts2UserSavedCargo";
        /// <summary>
        /// Requires GameDropdown to have a selected item.
        /// </summary>
        private string SelectedGame => GameDropdown.SelectedItem.ToString();

        private CargoVisibility SelectedCargoVisibility
        {
            get
            {
                // The null-conditional yields null while the dropdown does not exist yet. That
                // case falls to the default arm, as do index 0 and -1, all giving Cargo. Index 2
                // gives All.
                return CargoTypeDropdown?.SelectedIndex switch
                {
                    1 => CargoVisibility.Options,
                    2 => CargoVisibility.All,
                    _ => CargoVisibility.Cargo
                };
            }
        }

        /// <summary>
        /// Equality test handed to CollectionDiff. Text, Group and Value must all match, so
        /// changing any one of them makes a company differ from its original.
        /// </summary>
        private bool AreCompaniesEqual(ListItemVariable a, Company b)
        {
            // If both are null, they are considered equal
            if (a == null && b == null)
            {
                return true;
            }

            // If one is null and the other is not, they are not equal
            if (a == null || b == null)
            {
                return false;
            }

            // Compare the relevant properties
            return a.Text == b.Text && a.Group == b.Group && a.Value == b.Value;
        }

        private void CargoDatabase_Loaded(object sender, RoutedEventArgs e)
        {
            var variableEditorOptions = OptionsManager.LoadVariableEditorsOptions();
            // Inverse of the SelectedCargoVisibility mapping, so saved options restore the same
            // dropdown position.
            CargoTypeDropdown.SelectedIndex = variableEditorOptions.CargoVisibility switch
            {
                CargoVisibility.Options => 1,
                CargoVisibility.All => 2,
                _ => 0
            };
            LoadCargoList();
        }

        private void CargoList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when nothing is selected, and LoadItem then clears the editor.
            LoadItem(CargoList.SelectedItem);
        }

        private void DeleteCargo_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedCargo();
        }

        private void DeleteSelectedCargo()
        {
            // The default button is No, so pressing Enter does not delete.
            if (System.Windows.MessageBox.Show("You will delete the cargo and the associated icon. This cannot be undone. Are you sure?",
                    "Are you sure?", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No)
                == MessageBoxResult.Yes)
            {
                // The editor is detached first so it no longer shows the item being removed.
                CargoVariableEditor.DataContext = null;
                // The path is resolved from the loaded variable before the list is reloaded.
                var itemPath = PredefinedValueSources.GetFilePath(PredefinedValueSource, _loadedVariable);
                if (_loadedVariable is ScsCargoVariable cargo)
                {
                    // The icon location is stored in the "CargoIcon" child variable; it is deleted
                    // only if that file exists.
                    var iconPath = cargo.ChildVariables.GetString("CargoIcon");
                    if (File.Exists(iconPath))
                    {
                        File.Delete(iconPath);
                    }
                }

                if (File.Exists(itemPath))
                {
                    File.Delete(itemPath);
                }

                LoadCargoList();
            }
        }

        private void DuplicateCargo_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing unless a cargo variable is loaded.
            if (_loadedVariable is ScsCargoVariable cargo)
            {
                var originalName = cargo.ChildVariables.GetString("CargoName");
                var internalName = cargo.ChildVariables.GetString("CargoInternalName");
                var newCargo = cargo.Duplicate();
                // For example, "Steel" with internal name "steel" becomes "Steel - Copy" with
                // "steel_copy".
                newCargo.ChildVariables.SetValue("CargoName", originalName + " - Copy");
                newCargo.ChildVariables.SetValue("CargoInternalName", internalName + "_copy");
                if (newCargo is IVariableWithFilePath withPath)
                {
                    // Clearing the path makes LoadItem record an empty original file name, so the
                    // copy is not tied to the source item's file.
                    withPath.FilePath = null;
                }

                // The copy exists only in the editor until it is saved.
                LoadItem(newCargo);
            }
        }

        private void EditCompaniesButton_Click(object sender, RoutedEventArgs e)
        {
            // Exits when the source is missing or is not a List<ListItemVariable>.
            if (PredefinedValueSources.Get(PredefinedValueSourceCompanies) is not List<ListItemVariable> original)
            {
                return;
            }

            // The dialog edits Company copies, so the stored list stays untouched unless the
            // dialog is confirmed.
            var companyCollection =
                new ObservableCollection<Company>(original.Select(l => new Company
                {
                    Group = l.Group, Text = l.Text, Value = l.Value
                }));

            var dialog = new CollectionControlDialog
            {
                Title = $"{SelectedGame} Company Editor",
                NewItemTypes = new List<Type> { typeof(Company) },
                ItemsSource = companyCollection
            };

            if (dialog.ShowDialog() == true)
            {
                // Compares the stored list with the edited one using AreCompaniesEqual.
                var diff = new CollectionDiff<ListItemVariable, Company>(original, companyCollection, AreCompaniesEqual);

                // Removals are applied before additions.
                foreach (var item in diff.RemovedItems)
                {
                    PredefinedValueSources.DeleteItem(PredefinedValueSourceCompanies, item);
                }

                foreach (var item in diff.AddedItems)
                {
                    var newItem = new ListItemVariable
                    {
                        Group = item.Group,
                        Text = item.Text,
                        Value = item.Value
                    };
                    // Added companies are saved with an empty original file name, as new items.
                    PredefinedValueSources.SaveItem(PredefinedValueSourceCompanies, newItem, "");
                }
            }
        }

        private void Filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            FilterCargoList();
        }

        private void FilterCargoList()
        {
            // TextChanged can fire while the XAML is still being built, before FilterBox exists.
            if (FilterBox == null)
            {
                return;
            }

            // The filter text is trimmed and matched case-insensitively, so "  steel " matches
            // "Steel Coils". An empty filter matches every item.
            _filteredCargo = _cargo.Where(x => x.DisplayString
                    .Contains(FilterBox.Text.Trim(), StringComparison.OrdinalIgnoreCase))
                .Cast<ScsCargoVariable>().ToList();
            if (CargoList == null)
            {
                return;
            }

            CargoList.ItemsSource = _filteredCargo;
            // Reloads the editor from whatever is selected after rebinding, clearing it when
            // nothing is.
            CargoList_SelectionChanged(this, null);
        }

        private void GameDropdown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCargoList();
        }

        private void CargoTypeDropdown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCargoList();
        }

        /// <summary>
        /// Saves under the current game's source, so it is meant to run only while ATS is selected,
        /// which is how the import button calls it. Every file becomes a new item, saved with an
        /// empty original file name.
        /// </summary>
        private void ImportAtsCargo(string selectedPath)
        {
            var cargoFiles = DataExtractor.GetCargoFiles(selectedPath);
            // The `as` yields null when the company source is not a list of that type, and that
            // null is passed on.
            var companies = PredefinedValueSources.Get("PVS.ScsAtsCompanies") as List<ListItemVariable>;

            foreach (var file in cargoFiles)
            {
                var cargo = new ScsAtsCargoVariable();
                cargo = DataExtractor.ReadScsCargoFile(file, cargo);
                cargo = DataExtractor.AddCompaniesToCargo(file, cargo, companies);
                PredefinedValueSources.SaveItem(PredefinedValueSource, cargo, "");
            }

            LoadCargoList();
        }

        private void ImportCargoButton_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedGame == "ATS")
            {
                // SingleOrDefault throws if two projects share this internal name. The `as` gives
                // null when the options are not ScsOptions.
                var userOptions = _projectsOptions.SingleOrDefault(o => o.ProjectInternalName == "scs_ats_mod") as ScsOptions;
                // A missing or nonexistent base path becomes empty, so the dialog opens at its
                // default location.
                var initialPath = TryGetPath(userOptions?.BasePath);
                var dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.SelectedPath = initialPath;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ImportAtsCargo(dialog.SelectedPath);
                }
            }
            else
            {
                var userOptions = _projectsOptions.SingleOrDefault(o => o.ProjectInternalName == "scs_ets2_mod") as ScsOptions;
                var path = TryGetPath(userOptions?.BasePath);
                var dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.SelectedPath = path;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ImportEts2Cargo(dialog.SelectedPath);
                }
            }
        }

        private void ImportEts2Cargo(string selectedPath)
        {
            var cargoFiles = DataExtractor.GetCargoFiles(selectedPath);
            var companies = PredefinedValueSources.Get("PVS.ScsEts2Companies") as List<ListItemVariable>;

            foreach (var file in cargoFiles)
            {
                var cargo = new ScsEts2CargoVariable();
                cargo = DataExtractor.ReadScsCargoFile(file, cargo);
                cargo = DataExtractor.AddCompaniesToCargo(file, cargo, companies);
                PredefinedValueSources.SaveItem(PredefinedValueSource, cargo, "");
            }

            LoadCargoList();
        }

        private void LoadCargoList()
        {
            // Visibility is read before the game so both loaders use the same value.
            var visibility = SelectedCargoVisibility;
            _cargo = SelectedGame == "ATS"
                ? Filesystem.LoadScsAtsUserSavedCargo(visibility).Cast<ScsCargoVariable>().ToList()
                : Filesystem.LoadScsEts2UserSavedCargo(visibility).Cast<ScsCargoVariable>().ToList();
            FilterCargoList();
        }

        private void LoadItem(object item)
        {
            // Items without a file path record an empty original file name.
            _originalFileName = item is IVariableWithFilePath withPath ? withPath.FilePath : string.Empty;
            if (item is ComplexVariable variable)
            {
                _loadedVariable = variable;
                // A new or empty variable gets a copy of its template, so the editor has fields to
                // show.
                if (variable.ChildVariables == null || variable.ChildVariables.Count == 0)
                {
                    variable.ChildVariables = variable.VariableTemplate.Duplicate();
                }

                CargoVariableEditor.DataContext = variable.ChildVariables;
            }
            else
            {
                // Anything that is not a ComplexVariable, including null, clears both the loaded
                // item and the editor.
                _loadedVariable = null;
                CargoVariableEditor.DataContext = null;
            }
        }

        private void NewCargoButton_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedGame == "ATS")
            {
                var atsCargo = new ScsAtsCargoVariable();
                LoadItem(atsCargo);
            }
            else
            {
                var ets2Cargo = new ScsEts2CargoVariable();
                LoadItem(ets2Cargo);
            }
        }

        private void SaveCargoButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from saving is shown in a message box, and the list is then not
                // reloaded.
                PredefinedValueSources.SaveItem(PredefinedValueSource, _loadedVariable, _originalFileName);
                LoadCargoList();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show($"Could not save item: {ex.Message}", "Oh no!", MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns the path only when it names an existing directory; otherwise it returns an empty
        /// string.
        /// </summary>
        private string TryGetPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return string.Empty;
            }

            return path;
        }
    }
}
