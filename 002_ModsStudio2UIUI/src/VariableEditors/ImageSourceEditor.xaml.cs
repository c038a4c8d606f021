/*
 * Edits an ImageSourceVariable's path and shows a preview of the chosen image. Browsing, dropping
 * a file, typing and the Default button all lead to LoadImage, which checks the path and
 * extension, writes the path to TxtPath and decodes a preview. TxtPath_TextChanged pushes the text
 * into the variable and retries the preview. On load, the Default button is shown when default
 * options exist, and an empty value may be pre-filled before the validators first run.
 */
using ModsStudio2Library.Models.Variables;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ModsStudio2UI.UI.VariableEditors
{
    public partial class ImageSourceEditor : UserControl
    {
        public ImageSourceEditor()
        {
            InitializeComponent();
            Loaded += ImageEditor_Loaded;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new Microsoft.Win32.OpenFileDialog();

            if (DataContext is ImageSourceVariable variable && variable.AllowedExtensions?.Length > 0)
            {
                var filterString = string.Join("; ", variable.AllowedExtensions.Select(ext => $"*.{ext.ToUpper()}"));
                // With AllowedExtensions {"png"} the filter becomes "Images (*.PNG)| *.PNG".
                ofd.Filter = $"Images ({filterString})| {filterString}";
            }

            if (ofd.ShowDialog().Value)
            {
                TxtPath.Text = ofd.FileName;
                LoadImage(TxtPath.Text);
            }
        }

        private void ImageEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is not ImageSourceVariable variable)
                return;

            // If the variable has default options, show the Default button.
            if (variable.UseDefaultOptions?.Length > 0)
            {
                UseDefaultButton.Visibility = Visibility.Visible;

                if (string.IsNullOrWhiteSpace(variable.Value) && variable.PreloadDefault)
                    UseDefaultImage();
            }

            // Setting the first value sets whether the variable is valid in the first place
            variable.UpdateValidators();
        }

        private void PreviewImage_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is not string[] fileDrops || fileDrops.Length == 0)
                return;

            // Only the first dropped file is used. The path is not written here; LoadImage sets
            // TxtPath.Text once the file passes its checks, and that sends it to the variable
            // through TxtPath_TextChanged.
            LoadImage(fileDrops[0]);
        }

        private void TxtPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is ImageSourceVariable variable)
                variable.SetValue(TxtPath.Text);

            // Try to load the image
            LoadImage(TxtPath.Text);
        }

        private void UseDefaultButton_Click(object sender, RoutedEventArgs e) => UseDefaultImage();

        private void UseDefaultImage()
        {
            if (DataContext is ImageSourceVariable variable && variable.UseDefaultOptions?.Length > 0)
            {
                var templateFolder = AppState.Instance.FindVariableParent(variable).TemplateBaseFolder;
                // The parts are joined by plain concatenation with no separator added, and only
                // the first default option is tried.
                var file = new FileInfo(Filesystem.BasePath + templateFolder + variable.UseDefaultOptions.First());
                if (file.Exists)
                {
                    TxtPath.Text = file.FullName;
                    LoadImage(TxtPath.Text);
                }
            }
        }

        public void LoadImage(string pathToLoad)
        {
            if (string.IsNullOrWhiteSpace(pathToLoad))
                return; // If the value is empty we can't load the image.

            // Check to verify that the file exists
            if (!File.Exists(pathToLoad))
                return;

            // Check to see if the given file is legit in the context.
            var extension = Path.GetExtension(pathToLoad).TrimStart('.').ToLowerInvariant();
            // For "C:\a\Pic.PNG" the extension becomes "png", and it must appear in
            // AllowedExtensions exactly as written. If the DataContext is not an
            // ImageSourceVariable, this check is skipped.
            if (DataContext is ImageSourceVariable variable && !variable.AllowedExtensions.Contains(extension))
                return;

            // Load the image into the app.
            TxtPath.Text = pathToLoad;
            var image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            // OnLoad decodes the whole file during EndInit, so the file is not kept open after
            // loading.
            image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            try
            {
                image.UriSource = new Uri(Path.GetFullPath(pathToLoad));
                image.EndInit();
            }
            catch (Exception)
            {
                // A file that fails to decode leaves the previous preview and drop box as they
                // were, though TxtPath.Text has already been set.
                return;
            }

            PreviewImage.Source = image;
            // The drop box is hidden only after a successful decode.
            DropBox.Visibility = Visibility.Hidden;
        }
    }
}
