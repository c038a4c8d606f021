/*
 * Edits an ScsCargoIconVariable bound as DataContext. The user picks an image file through a
 * dialog, drag-and-drop, the path text box or a default button, and every route ends in LoadImage.
 * LoadImage checks that the path is non-blank, that the file exists and that its extension is in
 * the variable's AllowedExtensions. It then stores the path in the variable and decodes a preview,
 * converting DDS files to a temporary image first. On load, an empty value is replaced with the
 * bundled default icon when the variable asks for preloading, and validators are refreshed.
 */
using Microsoft.Win32;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2UI.UI.Controls;
using ModsStudio2UI.Utils;
using ModsStudioLib.Files;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Color = System.Windows.Media.Color;
using Image = System.Windows.Controls.Image;

namespace ModsStudio2UI.UI.VariableEditors.ScsMod
{
    public partial class ScsCargoIconEditor : UserControl
    {
        /// <summary>
        /// Bundled icon under Filesystem.BasePath, used by the default button and by preloading on
        /// load.
        /// </summary>
        private readonly string _defaultImage = Filesystem.BasePath + @"Data\ModData\SCS\Icons\cargoicon.png";


        public ScsCargoIconEditor()
        {
            InitializeComponent();
            Loaded += ScsCargoIconEditor_Loaded;
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();

            if (DataContext is ScsCargoIconVariable variable)
                if (variable.AllowedExtensions?.Length > 0)
                {
                    // For AllowedExtensions of png and dds this yields "*.PNG; *.DDS", giving the
                    // filter "Images (*.PNG; *.DDS)| *.PNG; *.DDS"; without a suitable variable
                    // the dialog gets no filter.
                    var filters = string.Join("; ", variable.AllowedExtensions.Select(ext => "*." + ext.ToUpper()));
                    openFileDialog.Filter = "Images (" + filters + ")| " + filters;
                }


            if (openFileDialog.ShowDialog().Value)
                LoadImage(openFileDialog.FileName);
        }

        private void DefaultButton_Click(object sender, RoutedEventArgs e)
        {
            UseDefaultImage();
        }

        private void PreviewImage_Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used; drops that carry no file list are ignored.
            if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files) || files.Length == 0)
                return;

            LoadImage(files[0]);
        }


        private void ScsCargoIconEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is ScsCargoIconVariable variable)
            {
                if (string.IsNullOrWhiteSpace(variable.Value) && variable.PreloadDefault)
                    UseDefaultImage();

                variable.UpdateValidators();
            }
        }

        private void TxtPath_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textbox = WpfHelper.FindUid(this, "TxtPath") as TextBox;
            LoadImage(textbox.Text);
        }


        private void UseDefaultImage()
        {
            LoadImage(_defaultImage);
        }

        public void LoadImage(string pathToLoad)
        {
            if (string.IsNullOrWhiteSpace(pathToLoad))
                return;


            if (!File.Exists(pathToLoad))
                return;

            var fileExtension = Path.GetExtension(pathToLoad);
            if (string.IsNullOrEmpty(fileExtension))
                return;

            // Drops the dot and lowercases, so "icon.PNG" gives "png", which must then appear in
            // AllowedExtensions exactly as written.
            var extension = fileExtension.Substring(1).ToLowerInvariant();
            if (!(DataContext is ScsCargoIconVariable variable))
                return; //the datacontext is not of expected type

            if (!variable.AllowedExtensions.Contains(extension))
                return;


            // The value and the text box are updated before decoding, so a file that then fails to
            // decode still becomes the value while the previous preview stays on screen.
            variable.SetValue(pathToLoad);
            var textbox = WpfHelper.FindUid(this, "TxtPath") as TextBox;
            var previewImage = WpfHelper.FindUid(this, "PreviewImage") as Image;
            var border = WpfHelper.FindUid(this, "ImageBorder") as Border;
            var dropBox = WpfHelper.FindUid(this, "DropBox") as DropImageHereBox;
            textbox.Text = pathToLoad;

            var newPath = extension == "dds" ? Dds.ImagePathFromDds(pathToLoad, Filesystem.TempImageDirectory) : pathToLoad;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole image during EndInit, so the memory stream can be disposed
            // as soon as the using block ends.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;

            try
            {
                using (var ms = new MemoryStream(File.ReadAllBytes(newPath)))
                {
                    bitmap.StreamSource = ms;
                    bitmap.EndInit();
                }
            }
            catch (Exception)
            {
                return;
            }

            bitmap.Freeze(); // makes it cross-thread safe

            // ASSIGN AFTER FULLY INITIALIZED
            previewImage.Source = bitmap;

            // Swaps the drop-here placeholder for the bordered preview.
            border.Visibility = Visibility.Visible;
            dropBox.Visibility = Visibility.Hidden;
        }
    }
}
