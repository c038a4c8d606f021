/*
 * Lets the user open a TOBJ file, from a file dialog or a startup argument, edit its texture path
 * in a text box and save it back to the same path. LoadFile stores the parsed object and its path,
 * then enables the save controls. Saving depends on that stored state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Win32;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Utils;

namespace ModsStudio2TobjEditor
{
	public partial class ScsTobjEditor
	{
		private Tobj? _tobj;
		private string _loadedFilePath = string.Empty;

		public ScsTobjEditor()
		{
			InitializeComponent();
			// Unknown is left out so it can never be chosen as a save template.
			ComboTobjType.ItemsSource = Enum.GetValues<TOBJType>().Where(t => t != TOBJType.Unknown);
			ParseArguments();
		}

		private void ButtonBrowseFile_Click(object sender, RoutedEventArgs e)
		{
			var openFileDialog = new OpenFileDialog { Filter = "TOBJ files (*.tobj)|*.tobj" };
			if (openFileDialog.ShowDialog() == true) LoadFile(openFileDialog.FileName);
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			e.Handled = true;
			// UseShellExecute makes the shell open the link with its default handler.
			Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true, Verb = "open" });
		}

		private void LoadFile(string fileName)
		{
			_loadedFilePath = fileName;
			_tobj = TobjFile.Load(fileName);
			TxtFileContent.Text = _tobj.TexturePath;
			ButtonSaveFile.IsEnabled = true;
			TxtFileContent.IsEnabled = true;
			TxtStatus.Text = "Loaded: " + fileName;
		}

		private void ButtonSaveFile_Click(object sender, RoutedEventArgs e)
		{
			// A chosen type takes that type's built-in header; otherwise the loaded header is kept.
			if (ComboTobjType.SelectedItem is TOBJType type) _tobj = Tobj.FromTemplate(type);
			// The non-null assertion holds because only LoadFile enables this button. The text
			// box's path is written whether or not a template replaced the object.
			_tobj!.Save(_loadedFilePath, TxtFileContent.Text);
			TxtStatus.Text = "Saved: " + _loadedFilePath;
		}

		private void ParseArguments()
		{
			LogUtils.Write("TOBJ EDITOR <> Processing startup arguments");
			var args = Environment.GetCommandLineArgs();
			foreach (var arg in args) LogUtils.Write("TOBJ EDITOR <> Argument: " + arg);

			// With no arguments, the array holds only the executable path, which fails the
			// extension check below.
			var startupArgument = args.Last();
			LogUtils.Write("TOBJ EDITOR <> Processing startup argument: " + startupArgument);
			var fileExtenstion = Path.GetExtension(startupArgument);
			// The comparison is case-sensitive, so "a.TOBJ" is not loaded.
			if (File.Exists(startupArgument) && fileExtenstion == ".tobj")
			{
				LogUtils.Write("TOBJ EDITOR <> Loading tobj file!");
				LoadFile(startupArgument);
			}
		}
	}
}
