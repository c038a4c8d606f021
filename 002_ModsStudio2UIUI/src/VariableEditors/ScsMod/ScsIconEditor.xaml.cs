/*
 * Edits an ScsIconVariable. The user can pick an icon by file dialog, by drag and drop, from the
 * gallery or from a bundled default. LoadImage checks the file, writes its path to TxtPath, shows
 * a WPF preview and keeps a System.Drawing copy in _originalImage. TxtPath_TextChanged pushes the
 * text box path into the variable. An optional overlay is tracked in _hasOverlay and mirrored into
 * the variable's "OverlaySource" child value, and IconImage composites it on read. The Loaded
 * handler restores the saved path and overlay state only when DataContext is already an
 * ScsIconVariable.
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
using static ModsStudio2UILibrary.Controls.GalleryButton;
using ModsStudio2Library.Models.Variables;
using System.Windows.Media.Imaging;
using System.Linq;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    /// <summary>
    /// Interaction logic for ScsIconEditor.xaml
    /// </summary>
    public partial class ScsIconEditor : UserControl
    {
        /// <summary>
        /// Full path of the overlay picture. It is also the value stored in the "OverlaySource"
        /// child variable while the overlay is on, so a non-empty value there means the overlay is
        /// on.
        /// </summary>
        private readonly string _iconOverlayPath = Filesystem.BasePath + @"Data\ModData\SCS\Icons\overlay.png";
        /// <summary>
        /// Factor passed to ImageWithOverlay when the overlay is composited.
        /// </summary>
        private readonly float _iconTransparengy = 0.4f;

        /// <summary>
        /// True while the overlay is on; it is set only by SetOverlay and the Loaded handler.
        /// </summary>
        private bool _hasOverlay;
        /// <summary>
        /// Decoded image without any overlay; this control owns it and disposes the previous one
        /// whenever it is replaced.
        /// </summary>
        private System.Drawing.Image _originalImage;

        /// <summary>
        /// With the overlay on, each get calls ImageWithOverlay on _originalImage instead of
        /// caching a result. Setting disposes the old image, takes the new one and previews it
        /// without the overlay.
        /// </summary>
        public System.Drawing.Image IconImage
        {
            get
            {
                if (_hasOverlay)
                {
                    return _originalImage.ImageWithOverlay(_iconOverlayPath, _iconTransparengy);
                }
                return _originalImage;
            }
            set
            {
                _originalImage?.Dispose();
                _originalImage = value;
                PreviewImage.Source = value.SdToWpf();
                OverlayButton.IsEnabled = true;
            }
        }

        public ScsIconEditor()
        {
            InitializeComponent();
            // The overlay has nothing to apply to until an image exists; LoadImage and the
            // IconImage setter enable it.
            OverlayButton.IsEnabled = false;
            Loaded += ScsImageEditor_Loaded;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new();

            if (DataContext is ScsIconVariable sourceVariable)
            {
                // With AllowedExtensions {"png", "dds"} the filter becomes "Images (*.PNG; *.DDS)|
                // *.PNG; *.DDS"; with none set, the dialog gets no filter.
                if (sourceVariable.AllowedExtensions?.Length > 0)
                {
                    string filter = String.Join("; ", sourceVariable.AllowedExtensions.Select(ext => $"*.{ext.ToUpper()}"));
                    openFileDialog.Filter = $"Images ({filter})| {filter}";
                }
            }
            // ShowDialog returns false on cancel, so only a confirmed choice is loaded.
            if (openFileDialog.ShowDialog().Value)
            {
                LoadImage(openFileDialog.FileName);
            }
        }

        private void DefaultButton_Click(object sender, RoutedEventArgs e) => UseDefaultImage();

        private void GalleryButton_Checked(object sender, RoutedEventArgs e)
        {
            // Without a valid activation the toggle is reset and the routed event is marked
            // handled, so it goes no further.
            if (!AppState.Instance.ActivationValid)
            {
                ((GalleryButton)sender).GalleryToggleButton.IsChecked = false;
                MessageBox.Show("This is a Pro feature. Please activate your copy of MS2!" + Environment.NewLine + "Feel free to manually look for these icons in the template folder.", "PRO Feature", MessageBoxButton.OK, MessageBoxImage.Information);
                e.Handled = true;
            }
        }

        private void GalleryButton_ImageSelected(object sender, ImageSelectedEventArgs e)
        {
            // AbsolutePath keeps escapes such as %20 for a space; unescaping turns it back into a
            // file system path that File.Exists can find.
            var path = Uri.UnescapeDataString(e.SelectedImage.UriSource.AbsolutePath);

            if (File.Exists(path))
            {
                LoadImage(path);
            }
        }

        private void PreviewImage_Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used; drops that carry no file list are ignored.
            if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files) || files.Length == 0)
                return;

            LoadImage(files[0]);
        }

        private void ScsImageEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if ((DataContext is ScsIconVariable iconVariable))
            {
                // The default button appears only when default options exist, and the default is
                // preloaded only when there is no saved value and PreloadDefault is set.
                if (iconVariable.UseDefaultOptions?.Length > 0)
                {
                    UseDefaultButton.Visibility = Visibility.Visible;
                    if (string.IsNullOrWhiteSpace(iconVariable.Value))
                    {
                        if (iconVariable.PreloadDefault)
                        {
                            UseDefaultImage();
                        }
                    }
                }
                // Value is read again here rather than reusing the earlier check, and the overlay
                // state is restored from whether the OverlaySource child value is non-empty.
                if (!string.IsNullOrWhiteSpace(iconVariable.Value))
                {
                    LoadImage(iconVariable.Value);
                    _hasOverlay = !string.IsNullOrWhiteSpace(iconVariable.ChildVariables.GetValue("OverlaySource")?.ToString());
                    SetOverlay(_hasOverlay);
                }
                if (!string.IsNullOrWhiteSpace(iconVariable.GalleryPath))
                {
                    GalleryButton.Path = iconVariable.GalleryPath;
                    GalleryButton.Visibility = Visibility.Visible;
                }
                //Trick to make validators work
                iconVariable.UpdateValidators();
            }
        }

        /// <summary>
        /// Records the state, writes the overlay path or an empty string into the OverlaySource
        /// child value, then refreshes the preview through IconImage so it shows the composited
        /// image when the overlay is on.
        /// </summary>
        private void SetOverlay(bool overlay)
        {
            _hasOverlay = overlay;
            if (DataContext is ScsIconVariable icon)
            {
                icon.ChildVariables.SetValue("OverlaySource", overlay ? _iconOverlayPath : string.Empty);
            }
            if (IconImage != null)
            {
                PreviewImage.Source = IconImage.SdToWpf();
            }
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            SetOverlay(!_hasOverlay);
        }

        private void TxtPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is ScsIconVariable iconVariable)
            {
                iconVariable.SetValue(TxtPath.Text);
            }
        }

        /// <summary>
        /// Clears the toggle and the overlay before loading the bundled icon_1.png, so the default
        /// icon starts without an overlay.
        /// </summary>
        private void UseDefaultImage()
        {
            OverlayButton.IsChecked = false;
            SetOverlay(false);
            string path = Filesystem.BasePath + @"Data\ModData\SCS\Icons\icon_1.png";
            LoadImage(path);
        }
        /// <summary>
        /// Returns without change for an empty path, a missing file or an extension the variable
        /// does not allow. The path is written to TxtPath before decoding, so a file that fails to
        /// decode still leaves its path in the text box. Only a decoded file replaces
        /// _originalImage and swaps the drop box for the preview.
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

            // Example: "C:\x\Icon.PNG" gives "png"; AllowedExtensions entries are compared as they
            // stand, so only lower-case entries can match.
            string imageExtension = Path.GetExtension(pathToLoad).TrimStart('.').ToLowerInvariant();

            if (DataContext is ScsIconVariable sourceVariable && !sourceVariable.AllowedExtensions.Contains(imageExtension))
            {
                return;
            }
            TxtPath.Text = pathToLoad;

            var imagePath = Path.Join(Filesystem.BasePath, Filesystem.TempImageDirectory);

            // A .dds file is first turned by Dds.ImagePathFromDds into a picture under the temp
            // image folder. That converted file is what gets previewed and read below; other
            // formats are used directly.
            string path = imageExtension == imageExtensions[0] ? Dds.ImagePathFromDds(pathToLoad, imagePath) : pathToLoad;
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

            _originalImage?.Dispose();
            // The stream is closed when this method returns, so the decoded image is copied into
            // a new bitmap that does not depend on it.
            using var fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            using var loadedImage = System.Drawing.Image.FromStream(fs);
            _originalImage = new System.Drawing.Bitmap(loadedImage);

            OverlayButton.IsEnabled = true;
            ImageBorder.Visibility = Visibility.Visible;
            DropBox.Visibility = Visibility.Hidden;
        }
    }
}
