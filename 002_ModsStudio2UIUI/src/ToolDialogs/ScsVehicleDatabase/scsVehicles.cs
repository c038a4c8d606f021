/*
 * Shows a searchable, filterable list of vehicle definitions and lets the user edit, delete,
 * update or add vehicles. On window load, vehicles are read on a worker thread into two lists:
 * every entry, and a merged set. The merged set feeds an observable collection bound to the list.
 * A collection view over that collection applies a text search combined with game, vehicle-type
 * and source filters held in nullable fields, where null means no restriction. Editors, the add
 * paths and the update button reload the lists, and choosing a source filter swaps which of the
 * two lists fills the bound collection.
 */
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2UI.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using DialogResult = System.Windows.Forms.DialogResult;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace ModsStudio2UI.UI.ToolDialogs.ScsVehicleDatabase
{
    public partial class ScsVehicles : Window
    {
        /// <summary>
        /// Collection bound to VehicleList; SwapVehicleList refills this same instance, so the
        /// binding and the view's filter stay attached.
        /// </summary>
        private ObservableCollection<ScsVehicleVariable> _vehicles;
        /// <summary>
        /// Every vehicle entry returned by the loader; shown instead of the merged list while a
        /// source filter is active.
        /// </summary>
        private List<ScsVehicleVariable> _allVehicles;
        private List<ScsVehicleVariable> _mergedVehicles;
        private ICollectionView _vehicleItemsView;
        /// <summary>
        /// The three filter fields are null when their combo box shows its default option, and
        /// VehicleFilter then lets every vehicle through for that criterion.
        /// </summary>
        private ScsGame? _selectedGameFilter;
        private ScsVehicleType? _selectedVehicleTypeFilter;
        private XmlSource? _selectedXmlSourceFilter;

        public ScsVehicles()
        {
            InitializeComponent();
            // Loading runs from Loaded rather than here, so the window can show its spinner while
            // the vehicle files are read.
            Loaded += ScsVehicles_Loaded;
        }

        private async void ScsVehicles_Loaded(object sender, RoutedEventArgs e)
        {
            await LoadVehicleListAsync();

            // The combo boxes are filled only after the list and view exist, so the Refresh inside
            // SelectDefaultFilters acts on a real view.
            GameFilterComboBox.ItemsSource = Enum.GetValues(typeof(ScsGame));
            VehicleTypeFilterComboBox.ItemsSource = Enum.GetValues(typeof(ScsVehicleType));
            XmlSourceFilterComboBox.ItemsSource = Enum.GetValues(typeof(XmlSource));
            SelectDefaultFilters();
        }

        /// <summary>
        /// Reloads both lists and builds a new bound collection and view each call, replacing the
        /// previous ones; the filter fields are kept.
        /// </summary>
        private async Task LoadVehicleListAsync()
        {
            SpinnerPanel.Visibility = Visibility.Visible;
            VehicleList.Visibility = Visibility.Collapsed;

            try
            {
                // Reading the files runs on a worker thread to keep the UI responsive; any
                // exception still reaches the caller, after the finally block has hidden the
                // spinner.
                var (all, merged) = await Task.Run(() => Filesystem.LoadAvailableScsVehiclesWithSources());

                _allVehicles = all;
                _mergedVehicles = merged;
                _vehicles = new ObservableCollection<ScsVehicleVariable>(_mergedVehicles);
                VehicleList.ItemsSource = _vehicles;
                _vehicleItemsView = CollectionViewSource.GetDefaultView(_vehicles);
                // The view's default filter is attached to each new collection; without this line
                // a reload would show every vehicle unfiltered.
                _vehicleItemsView.Filter = VehicleFilter;
            }
            finally
            {
                SpinnerPanel.Visibility = Visibility.Collapsed;
                VehicleList.Visibility = Visibility.Visible;
            }
        }

        private bool VehicleFilter(object item)
        {
            // Items of any other type are hidden.
            if (item is not ScsVehicleVariable vehicle)
                return false;

            // The placeholder text counts as no search. Each text field is matched as a
            // case-insensitive substring, and a null field gives null, which compares as false, so
            // matching moves on to the next field. Example: typing "scan" matches a vehicle whose
            // name is "Scania R".
            bool matchesSearch = string.IsNullOrEmpty(SearchBox.Text) ||
                                 SearchBox.Text == "Search..." ||
                                 vehicle.VehicleName?.IndexOf(SearchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                 vehicle.InternalName?.IndexOf(SearchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                 vehicle.VehicleType.ToString()?.IndexOf(SearchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                 vehicle.Game.ToString()?.IndexOf(SearchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                 vehicle.VehicleAuthor?.IndexOf(SearchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0;

            bool matchesGame = !_selectedGameFilter.HasValue || vehicle.Game == _selectedGameFilter.Value;
            bool matchesVehicleType = !_selectedVehicleTypeFilter.HasValue || vehicle.VehicleType == _selectedVehicleTypeFilter.Value;
            bool matchesXmlSource = !_selectedXmlSourceFilter.HasValue || vehicle.XmlSource == _selectedXmlSourceFilter.Value;


            // All four criteria must hold, so the filters narrow the list together.
            return matchesSearch && matchesGame && matchesVehicleType && matchesXmlSource;
        }

        private void VehicleList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (VehicleList.SelectedItem == null) return;

            var selectedVehicle = VehicleList.SelectedItem as ScsVehicleVariable;
            OpenVehicleEditor(selectedVehicle);
        }

        private void OpenVehicleEditor(ScsVehicleVariable vehicle)
        {
            ScsVehicle editorDialog = new ScsVehicle(vehicle)
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
            };

            // Refresh re-runs VehicleFilter, so edits that change the name, game or type are
            // reflected in what stays visible.
            editorDialog.Saved += (_, __) => _vehicleItemsView.Refresh(); // refresh list on editor save
            editorDialog.Show();
        }

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The null check covers text changes that arrive before the first load has built the
            // view.
            _vehicleItemsView?.Refresh();
        }

        private void DeleteVehicle(ScsVehicleVariable vehicle)
        {
            if (File.Exists(vehicle.FilePath))
            {
                // The file is deleted only if it is present on disk. The vehicle is removed from
                // the displayed collection either way.
                File.Delete(vehicle.FilePath);
            }

            _vehicles.Remove(vehicle);
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button button) return;

            // The button sits in an item row, so its DataContext is that row's vehicle.
            var vehicle = button.DataContext as ScsVehicleVariable;
            if (vehicle == null) return;

            var result = MessageBox.Show(
                $"Are you sure you want to delete '{vehicle.VehicleName?.Replace('|', ' ')}'?",
                "Confirm Deletion",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning
            );

            if (result == MessageBoxResult.Yes)
            {
                DeleteVehicle(vehicle);
            }
        }

        private void SearchBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clears the placeholder on focus so typing does not append to it.
            if (SearchBox.Text == "Search...")
            {
                SearchBox.Text = "";
            }
        }

        private void SearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SearchBox.Text))
            {
                // Restores the placeholder when the box is left empty or holds only whitespace;
                // VehicleFilter treats it as no search.
                SearchBox.Text = "Search...";
            }
        }

        private void VehicleList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // The selection is copied into a list first, because each deletion removes an item
                // from the bound collection and changes SelectedItems while it is being looped
                // over.
                var vehiclesToDelete = VehicleList.SelectedItems.Cast<ScsVehicleVariable>().ToList();

                if (vehiclesToDelete.Count > 0)
                {
                    var result = MessageBox.Show(
                        $"Are you sure you want to delete the selected {vehiclesToDelete.Count} vehicle(s)?",
                        "Confirm Deletion",
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning
                    );

                    if (result == MessageBoxResult.Yes)
                    {
                        foreach (var vehicle in vehiclesToDelete)
                        {
                            DeleteVehicle(vehicle);
                        }
                    }
                }
            }
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button button) return;

            var vehicle = button.DataContext as ScsVehicleVariable;
            if (vehicle == null) return;

            OpenVehicleEditor(vehicle);
        }

        private void AddVehicleButton_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the add-vehicle menu; each menu item closes it again before acting.
            AddVehiclePopup.IsOpen = !AddVehiclePopup.IsOpen;
        }

        private async void AddVehicleFromMod_Click(object sender, RoutedEventArgs e)
        {
            AddVehiclePopup.IsOpen = false;
            OpenFileDialog ofd = new()
            {
                Filter = "Mod Files|*.scs;*.zip|SCS files (*.scs)|*.scs|ZIP files (*.zip)|*.zip",
            };
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SpinnerPanel.Visibility = Visibility.Visible;
                VehicleList.Visibility = Visibility.Collapsed;

                IEnumerable<ScsVehicleVariable> vehicles;
                try
                {
                    await Task.Run(() =>
                    {
                        // The temporary folder is cleared before extraction so files from an
                        // earlier mod are not picked up with the new one.
                        Filesystem.TempExtractDirectory.Clear();
                        Scs.ExtractToFolder(ofd.FileName, Filesystem.TempExtractDirectory);
                    });

                    vehicles = await Task.Run(() => Dir.ExtractVehiclesFromFolder(Filesystem.TempExtractDirectory));
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Could not read the selected mod file.\n{ex.Message}",
                        "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    // Returning here skips the editor dialogs, but the finally block still
                    // restores the spinner and the list.
                    return;
                }
                finally
                {
                    SpinnerPanel.Visibility = Visibility.Collapsed;
                    VehicleList.Visibility = Visibility.Visible;
                }

                // Runs after the finally block, so the spinner is already hidden when the
                // selection dialog opens.
                OpenVehiclesEditorDialogs(vehicles);
            }
        }

        private void AddVehicleFromFolder_Click(object sender, RoutedEventArgs e)
        {
            AddVehiclePopup.IsOpen = false;
            // open folder browser dialog
            FolderBrowserDialog fbd = new()
            {
                ShowNewFolderButton = false,
            };

            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Unlike the mod path, scanning runs on the UI thread with no spinner shown.
                var vehicles = Dir.ExtractVehiclesFromFolder(fbd.SelectedPath);

                OpenVehiclesEditorDialogs(vehicles);
            }
        }

        private async void AddVehicleFromInternet_Click(object sender, RoutedEventArgs e)
        {
            AddVehiclePopup.IsOpen = false;
            new ScsVehiclesOnline
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
            }.ShowDialog();
            // ShowDialog blocks until the online window closes, and the list is then reloaded
            // whatever the user did.
            await LoadVehicleListAsync(); // Refresh the vehicle list after changes
        }

        private async void OpenVehiclesEditorDialogs(IEnumerable<ScsVehicleVariable> vehicles)
        {
            if (!vehicles.Any())
            {
                MessageBox.Show("Could not find any vehicles. Did you select the correct mod or folder?",
                    "No vehicles found.", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Options are shown by internal name, and the choices are matched back by that name
            // below. Vehicles that share an internal name therefore all open editors when that
            // name is chosen.
            var selectDialog = new ModsStudio2UILibrary.Dialogs.OptionSelectDialog(vehicles.Select(v => v.InternalName))
                {
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                    Title = "Select vehicle(s) to edit:"
                };

            if (selectDialog.ShowDialog() == true)
            {
                foreach (var vehicle in vehicles.Where(v => selectDialog.SelectedValues.Contains(v.InternalName)))
                {
                    ScsVehicle editor = new(vehicle)
                    {
                        Owner = this,
                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
                    };

                    // Each editor reloads the whole list when it saves.
                    editor.Saved += async (_, __) => await LoadVehicleListAsync();
                    // use non-model window to be able to edit multiple at once
                    editor.Show();
                }
                // The editors are modeless, so this reload runs right after they open, not after
                // they close.
                await LoadVehicleListAsync(); // refreshes in case last (or first) one was saved
            }
        }

        private async void AddVehicleBlank_Click(object sender, RoutedEventArgs e)
        {
            // Button click handler
            var dialog = new ScsVehicle
            {
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
            };
            dialog.Saved += async (_, __) => await LoadVehicleListAsync();
            // ShowDialog blocks here. A true DialogResult causes one more reload, in addition to
            // any reload already triggered by Saved.
            dialog.ShowDialog();

            if (dialog.DialogResult.HasValue && dialog.DialogResult.Value)
                await LoadVehicleListAsync();
        }

        private async void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is not Button button) return;

            var vehicle = button.DataContext as ScsVehicleVariable;
            if (vehicle == null) return;

            // The list is reloaded only when UpdateFile reports that it changed the file.
            bool updated = await XmlVersionHelper.UpdateFile(vehicle);

            if (updated)
                await LoadVehicleListAsync();
        }

        // handlers for new vehicle filters

        private void FiltersButton_Click(object sender, RoutedEventArgs e)
        {
            FiltersPopup.IsOpen = !FiltersPopup.IsOpen;
        }

        private void FiltersComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each combo box with no selection keeps its earlier field value. A default option
            // (Default, All, None) sets the field to null.
            var buttonText = "Filters";
            var numOfFiltersSelected = 0;

            if (GameFilterComboBox.SelectedItem != null)
            {
                _selectedGameFilter = (ScsGame)GameFilterComboBox.SelectedItem;
                // reset default option to null
                if (_selectedGameFilter == ScsGame.Default)
                    _selectedGameFilter = null;
            }
            if (VehicleTypeFilterComboBox.SelectedItem != null)
            {
                _selectedVehicleTypeFilter = (ScsVehicleType)VehicleTypeFilterComboBox.SelectedItem;
                // reset default option to null
                if (_selectedVehicleTypeFilter == ScsVehicleType.All)
                    _selectedVehicleTypeFilter = null;
            }
            if (XmlSourceFilterComboBox.SelectedItem != null)
            {
                _selectedXmlSourceFilter = (XmlSource)XmlSourceFilterComboBox.SelectedItem;
                // reset default option to null
                if (_selectedXmlSourceFilter == XmlSource.None)
                    _selectedXmlSourceFilter = null;

            }

            // change button text with number of filters
            numOfFiltersSelected += _selectedGameFilter != null ? 1 : 0;
            // Example: a non-default game with type All and source None counts 1, so the button
            // reads "Filters (1)".
            numOfFiltersSelected += _selectedVehicleTypeFilter != null ? 1 : 0;
            numOfFiltersSelected += _selectedXmlSourceFilter != null ? 1 : 0;

            FiltersButtonText.Text = buttonText + (numOfFiltersSelected > 0 ? $" ({numOfFiltersSelected})" : "");

            // Called on every selection change, so picking or clearing a source filter also
            // switches which list is shown.
            SwapVehicleList();
        }

        private void SwapVehicleList() // fix vanilla option to show only vanilla even when enabling downloaded or mod
        {
            // Both lists are null until the first load finishes, and there is nothing to swap
            // until then.
            if (_allVehicles == null || _mergedVehicles == null) return;

            // Push the correct set into _vehicles directly
            var target = _selectedXmlSourceFilter.HasValue ? _allVehicles : _mergedVehicles;

            // The same collection is cleared and refilled rather than replaced, which keeps the
            // ItemsSource binding and the view's filter in place.
            _vehicles.Clear();
            foreach (var vehicle in target)
            {
                _vehicles.Add(vehicle);
            }
            _vehicleItemsView?.Refresh();
        }

        private void ClearFiltersButton_Click(object sender, RoutedEventArgs e)
        {
            SelectDefaultFilters();
        }

        private void SelectDefaultFilters()
        {
            // Puts each combo box on its default option, which means no restriction.
            GameFilterComboBox.SelectedItem = ScsGame.Default;
            VehicleTypeFilterComboBox.SelectedItem = ScsVehicleType.All;
            XmlSourceFilterComboBox.SelectedItem = XmlSource.None;

            // clear selected filters
            _selectedGameFilter = null;
            // The fields are also cleared directly, so the filter state matches the defaults even
            // when no selection-change handler runs first.
            _selectedVehicleTypeFilter = null;
            _selectedXmlSourceFilter = null;

            // empty filtered view
            _vehicleItemsView?.Refresh();
        }

        /// <summary>
        /// Works out a vehicle's source from its file path. An empty path, or one under neither
        /// known folder, counts as Vanilla.
        /// </summary>
        private static XmlSource GetXmlSource(ScsVehicleVariable vehicle)
        {
            if (string.IsNullOrEmpty(vehicle.FilePath))
                return XmlSource.Vanilla;

            // The downloaded-vehicles folder is checked before the user folder, so a path under
            // both prefixes is reported as Downloads.
            if (vehicle.FilePath.StartsWith(Filesystem.DownloadedVehiclesFolderPath, StringComparison.OrdinalIgnoreCase))
                return XmlSource.Downloads;

            if (vehicle.FilePath.StartsWith(Filesystem.UserVehiclesFolderPath, StringComparison.OrdinalIgnoreCase))
                return XmlSource.User;

            return XmlSource.Vanilla;
        }
    }
}
