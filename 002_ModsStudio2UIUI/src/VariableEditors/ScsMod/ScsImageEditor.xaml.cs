/*
 * Edits a single ScsImageSourceVariable, either alone or as an item inside an image array editor.
 * Paths arrive from the file dialog, drag and drop, the gallery, a template default, or typing in
 * TxtPath. LoadImage checks each one, writes it to TxtPath and shows a preview.
 * TxtPath_TextChanged stores the text in the variable, reruns the validators of the nearest
 * enclosing ScsSuitableImageArrayEditor and reloads the preview. Unlike the icon editor, it keeps
 * no System.Drawing copy and no overlay.
 */
using Microsoft.Win32;
using ModsStudio2UI.Utils;
using ModsStudioLib.Files;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2UILibrary.Controls;
using ModsStudio2UI.UI.Controls;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Windows.Media;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Models.Variables;
using static ModsStudio2UILibrary.Controls.GalleryButton;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsImageEditor : UserControl
    {
        public ScsImageEditor()
        {
            InitializeComponent();
            Loaded += ScsImageEditor_Loaded;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new();

            if (DataContext is ScsImageSourceVariable sourceVariable)
            {
                // With AllowedExtensions {"png", "jpg"} the filter becomes "Images (*.PNG; *.JPG)|
                // *.PNG; *.JPG"; with none set, the dialog gets no filter.
                if (sourceVariable.AllowedExtensions?.Length > 0)
                {
                    string filter = String.Join("; ", sourceVariable.AllowedExtensions.Select(ext => $"*.{ext.ToUpper()}"));
                    openFileDialog.Filter = $"Images ({filter})| {filter}";
                }
            }
            if (openFileDialog.ShowDialog().Value)
            {
                LoadImage(openFileDialog.FileName);
            }
        }

        private void GalleryButton_Checked(object sender, RoutedEventArgs e)
        {
            // Without a valid activation the toggle is reset and the routed event is marked
            // handled, so it goes no further.
            if (!AppState.Instance.ActivationValid)
            {
                ((GalleryButton)sender).GalleryToggleButton.IsChecked = false;
                MessageBox.Show("This is a Pro feature. Please activate your copy of MS2!" + Environment.NewLine + "Feel free to manually look for these images in the template folder.", "PRO Feature", MessageBoxButton.OK, MessageBoxImage.Information);
                e.Handled = true;
            }
        }

        private void GalleryButton_ImageSelected(object sender, ImageSelectedEventArgs e)
        {
            // Unescaping turns escapes such as %20 back into characters, so File.Exists checks the
            // real file system path.
            var path = Uri.UnescapeDataString(e.SelectedImage.UriSource.AbsolutePath);

            if (File.Exists(path))
            {
                LoadImage(path);
            }
        }

        private void PreviewImage_Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used; drops without a file list are ignored.
            if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files) || files.Length == 0)
                return;

            LoadImage(files[0]);
        }

        private void ScsImageEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if ((DataContext is ScsImageSourceVariable sourceVariable))
            {
                var hasDefaultOptions = sourceVariable.UseDefaultOptions?.Length > 0;
                if (hasDefaultOptions)
                {
                    UseDefaultButton.Visibility = Visibility.Visible;
                }
                var shouldUseDefault = false;
                if (!string.IsNullOrWhiteSpace(sourceVariable.GalleryPath))
                {

                    // The gallery path is built by plain string concatenation of the app base
                    // path, the selected template's base path and GalleryPath, so the separators
                    // must already be in the parts. The button shows only if that folder exists.
                    string fullPath = FileUtils.BasePath + AppState.Instance.SelectedTemplateBasePath + sourceVariable.GalleryPath;
                    if (FileUtils.IsPathFolder(fullPath))
                    {
                        GalleryButton.Path = fullPath;
                        GalleryButton.Visibility = Visibility.Visible;
                        shouldUseDefault = true;
                    }
                }
                // A default is preloaded only when PreloadDefault is set, the value is empty, and
                // there is a gallery folder or default options. UseDefaultImage still loads
                // nothing when there are no default options.
                if (sourceVariable.PreloadDefault && (shouldUseDefault || hasDefaultOptions) && string.IsNullOrWhiteSpace(sourceVariable.Value))
                {
                    UseDefaultImage();
                }

                //Trick to make validators work
                sourceVariable.UpdateValidators();
            }
        }

        private void TxtPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is ScsImageSourceVariable sourceVariable)
            {
                sourceVariable.SetValue(TxtPath.Text);

                // Force update array validators
                DependencyObject vis = VisualTreeHelper.GetParent(this);
                // Walks up the visual tree and revalidates only the first
                // ScsSuitableImageArrayEditor ancestor; GetParent returns null at the root, which
                // ends the loop when there is none.
                while (vis is not null)
                {
                    if (vis is ScsSuitableImageArrayEditor sia)
                    {
                        sia.UpdateValidators();
                        break;
                    }
                    vis = VisualTreeHelper.GetParent(vis);
                }

                // Typing reloads the preview, but LoadImage ignores the text until it names an
                // existing file with an allowed extension.
                LoadImage(TxtPath.Text);
            }
        }

        private void UseDefaultButton_Click(object sender, RoutedEventArgs e) => UseDefaultImage();

        private void UseDefaultImage()
        {
            // Only the first default option is used. It is joined by concatenation to the base
            // path and to the template base folder of the variable's parent, and nothing loads if
            // that file does not exist.
            if (DataContext is ScsImageSourceVariable sourceVariable && sourceVariable.UseDefaultOptions?.Length > 0)
            {
                string basePath = AppState.Instance.FindVariableParent(sourceVariable).TemplateBaseFolder;
                FileInfo templaterFile = new(Filesystem.BasePath + basePath + sourceVariable.UseDefaultOptions.First());

                if (templaterFile.Exists)
                {
                    LoadImage(templaterFile.FullName);
                }
            }
        }
        /// <summary>
        /// Returns without change for an empty path, a missing file or an extension the variable
        /// does not allow. The path reaches TxtPath before decoding, so a file that fails to decode
        /// still leaves its path in the text box.
        /// </summary>
        public void LoadImage(string pathToLoad)
        {
            if (string.IsNullOrWhiteSpace(pathToLoad))
            {
                return;
            }
            if (!File.Exists(pathToLoad))
            {
                return;
            }
            string[] imageExtensions = { "dds", "png", "jpg", "jpeg", "bmp", "gif", "tiff" };

            string imageExtension = Path.GetExtension(pathToLoad).TrimStart('.').ToLowerInvariant();

            if (DataContext is ScsImageSourceVariable sourceVariable && !sourceVariable.AllowedExtensions.Contains(imageExtension))
            {
                return;
            }
            TxtPath.Text = pathToLoad;
            // A .dds file is converted by Dds.ImagePathFromDds into a picture under
            // Filesystem.TempImageDirectory and that file is previewed; other formats are used
            // directly.
            string path = imageExtension == imageExtensions[0] ? Dds.ImagePathFromDds(pathToLoad, Filesystem.TempImageDirectory) : pathToLoad;
            BitmapImage image = new();
            image.BeginInit();
            // OnLoad decodes the whole file during EndInit, so the preview does not keep the file
            // open.
            image.CacheOption = BitmapCacheOption.OnLoad;
            try
            {
                image.UriSource = new Uri(Path.GetFullPath(path));
                image.EndInit();
            }
            catch (Exception)
            {
                return;
            }

            PreviewImage.Source = image;

            ImageBorder.Visibility = Visibility.Visible;
            DropBox.Visibility = Visibility.Hidden;
        }
    }
}
