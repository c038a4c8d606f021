/*
 * Shows the vehicle XML files held in a GitHub repository, marks which ones are already on disk
 * and which local copies are out of date, and downloads one or several selected files. When the
 * window loads, LoadModVehicles keeps only the .xml files under "Mod Vehicles/" or "SCS
 * Vehicles/", merges in the local path and stored SHA from the downloaded-XML list, and binds the
 * result to a filtered view. The search box filters that view. Each download path writes the
 * files, saves AppState's downloaded list and then rebuilds the whole list from the repository.
 */
using ModsStudio2Library.Utils.GitHub;
using ModsStudio2UI.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ModsStudio2UI.UI.ToolDialogs.ScsVehicleDatabase;

/// <summary>
///     Interaction logic for ScsVehiclesOnline.xaml
/// </summary>
public partial class ScsVehiclesOnline : Window
{
    private ObservableCollection<GitHubFileInfo> _vehicles;
    private ICollectionView _vehicleItemsView;

    private readonly GitHubRepoUtility _repo;

    public ScsVehiclesOnline()
    {
        InitializeComponent();
        _repo = new GitHubRepoUtility("ZalreTra", "ModsStudio2XML");

        Loaded += ScsVehiclesOnline_Loaded;
    }

    private async Task LoadModVehicles()
    {
        var repoFiles = await _repo.GetAllFilesAndFoldersAsync();
        var downloadedFiles = Filesystem.LoadDownloadedXmls();

        var repoVehicles = repoFiles
            .Where(f => (f.Path.StartsWith("Mod Vehicles/") || f.Path.StartsWith("SCS Vehicles/")) && f.Path.EndsWith(".xml"))
            .Select(f =>
            {
                // Repository entries are matched to the downloaded list by their repository path.
                var downloaded = downloadedFiles.FirstOrDefault(d => d.Path == f.Path);

                if (downloaded == null)
                {
                    // SCS vehicles are never added to the downloaded list, so they count as local
                    // only if a file with the same name exists in the SCS folder.
                    if (f.Path.StartsWith("SCS Vehicles/"))
                    {
                        var scsFilePath = Filesystem.ScsVehiclesFolderPath + f.FileName + f.Extension;
                        if (File.Exists(scsFilePath)) f.LocalPath = scsFilePath;
                    }

                    return f;
                }

                f.LocalPath = downloaded.LocalPath;

                // A different SHA means the repository copy has changed since the download, and
                // OldSha keeps the local SHA to mark the entry as outdated.
                if (f.Sha != downloaded.Sha) f.OldSha = downloaded.Sha;

                return f;
            })
            .ToList();

        _vehicles = new ObservableCollection<GitHubFileInfo>(repoVehicles);

        VehicleList.ItemsSource = _vehicles;

        // Each load makes a new collection and therefore a new default view, so the filter must be
        // set again here.
        _vehicleItemsView = CollectionViewSource.GetDefaultView(_vehicles);
        _vehicleItemsView.Filter = VehicleFilter;
    }

    private async void ScsVehiclesOnline_Loaded(object sender, RoutedEventArgs e)
    {
        await LoadModVehicles();
    }

    private bool VehicleFilter(object item)
    {
        // The placeholder text counts as an empty search, so every item is shown.
        if (string.IsNullOrEmpty(SearchBox.Text) || SearchBox.Text == "Search...")
            return true;

        if (item is not GitHubFileInfo v)
            return false;

        // An item whose Path is null compares as null, not >= 0, so it is filtered out.
        return v.Path?.IndexOf(SearchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    private void VehicleList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (VehicleList.SelectedItem is not { } item) return;

        var _ = VehicleList.SelectedItem;
    }

    private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The view is null until the first load finishes, so typing before then does nothing.
        _vehicleItemsView?.Refresh();
    }

    private void SearchBox_GotFocus(object sender, RoutedEventArgs e)
    {
        if (SearchBox.Text == "Search...") SearchBox.Text = "";
    }

    private void SearchBox_LostFocus(object sender, RoutedEventArgs e)
    {
        if (string.IsNullOrWhiteSpace(SearchBox.Text)) SearchBox.Text = "Search...";
    }

    private void VehicleList_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private async void DownloadVehicleButton_Click(object sender, RoutedEventArgs e)
    {
        if (VehicleList.SelectedItems.Count == 0)
            return;

        // The selection is copied with ToList before any await. Task.WhenAll then starts every
        // download at once, so they run concurrently.
        var tasks = VehicleList.SelectedItems.Cast<GitHubFileInfo>().ToList().Select(DownloadVehicle);

        await Task.WhenAll(tasks);

        // The downloaded list is saved once, after all downloads have finished.
        AppState.Instance.DownloadedXmls.Save();

        // Reloading clears the outdated markers from the new SHAs.
        await LoadModVehicles();
    }

    private void VehicleList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        DownloadButton.Text = VehicleList.SelectedItems.Count > 1 ? "Download vehicles" : "Download vehicle";
    }

    private async Task DownloadVehicle(GitHubFileInfo vehicle)
    {
        var isScsVehicle = vehicle.Path.StartsWith("SCS Vehicles/");

        var downloadDir    = isScsVehicle ? Filesystem.ScsVehiclesFolderPath : Filesystem.DownloadedVehiclesFolderPath;
        // The local name is built only from the file name and extension, so two repository paths
        // with the same name share one local file.
        var localFilePath = downloadDir + vehicle.FileName + vehicle.Extension;

        await _repo.DownloadFileAsync(vehicle.Path, localFilePath);

        vehicle.LocalPath = localFilePath;

        if (!isScsVehicle)
        {
            // An existing entry is found by local path and updated in place, with OldSha cleared,
            // so the list never gets two entries for the same file.
            var existing = AppState.Instance.DownloadedXmls.FirstOrDefault(v => v.LocalPath == localFilePath);

            if (existing != null)
            {
                existing.OldSha = string.Empty;
                existing.Sha = vehicle.Sha;
                existing.Path = vehicle.Path;
                existing.Type = vehicle.Type;
            }
            else
            {
                AppState.Instance.DownloadedXmls.Add(vehicle);
            }
        }

        _vehicleItemsView.Refresh();
    }

    private async void DownloadSingle_Click(object sender, RoutedEventArgs e)
    {
        // Each row's button takes its file from its DataContext, which is that row's item.
        if (sender is not Button btn || btn.DataContext is not GitHubFileInfo file)
            return;

        await DownloadVehicle(file);

        AppState.Instance.DownloadedXmls.Save();

        await LoadModVehicles();
    }
}
