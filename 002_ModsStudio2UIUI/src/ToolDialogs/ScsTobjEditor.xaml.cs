/*
 * A WPF dialog loads a .tobj file, shows its texture path in an editable text box, and saves the
 * edited text back to the same file. Browsing sets the shared _tobj and _loadedFilePath and
 * enables the Save button and text box. The type list offers every TOBJType except Unknown. A
 * hyperlink handler opens its target through the shell.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using ModsStudio2Library.Files.ScsMod;
using System.Windows.Forms;

namespace ModsStudio2UI.UI.ToolDialogs
{
    /// <summary>
    /// Interaction logic for ScsTobjEditor.xaml
    /// </summary>
    public partial class ScsTobjEditor : Window
    {
        private Tobj _tobj;

        private string _loadedFilePath;
        public ScsTobjEditor()
        {
            InitializeComponent();
            ComboTobjType.ItemsSource = Enum.GetValues<TOBJType>().Where(t => t != TOBJType.Unknown);
        }

        private void ButtonBrowseFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog() { Filter = "TOBJ files (*.tobj)|*.tobj" };
            // Cancelling the dialog leaves the previously loaded file and fields untouched.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _loadedFilePath = openFileDialog.FileName;
                _tobj = TobjFile.Load(openFileDialog.FileName);
                TxtFileContent.Text = _tobj.TexturePath;
                ButtonSaveFile.IsEnabled = true;
                TxtFileContent.IsEnabled = true;
                TxtStatus.Text = "Loaded: " + _loadedFilePath;
            }
        }

        private void ButtonSaveFile_Click(object sender, RoutedEventArgs e)
        {
            // A chosen type takes that type's built-in header; otherwise the loaded header is kept.
            if (ComboTobjType.SelectedItem is TOBJType type) _tobj = Tobj.FromTemplate(type);
            // Output always goes back to the path the file was loaded from.
            _tobj.Save(_loadedFilePath, TxtFileContent.Text);
            TxtStatus.Text = "Saved: " + _loadedFilePath;
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // Marking the event handled stops WPF from navigating itself, so only the shell launch
            // opens the link.
            e.Handled = true;
            // UseShellExecute lets the operating system pick the default handler for the URI.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true, Verb = "open" });
        }
    }
}
