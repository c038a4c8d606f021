using Fluent;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2UVExporter.Models;
using ModsStudio2UVExporter.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections.ObjectModel;

using System.IO;
using ModsStudio2UVExporter.Utils.UVExporter;
using Xceed.Wpf.Toolkit;
using Microsoft.Win32;

using Color = System.Windows.Media.Color;

namespace ModsStudio2UVExporter
{
	/// <summary>
	/// Interaction logic for ScsUVExporter.xaml
	/// </summary>
	public partial class ScsUVExporter : RibbonWindow
	{
		/// <summary>
		/// All models that have been loaded in this session
		/// </summary>
		public ObservableCollection<UVExportModel> LoadedModels = new ObservableCollection<UVExportModel>();

		/// <summary>
		/// The model that is currently selected by the user
		/// </summary>
		public UVExportModel SelectedModel;

		/// <summary>
		/// The list of valid UV selection indexes - "None" is used to when UV selection is unavailable 
		/// in order to fill up the canvas with black.
		/// </summary>
		public List<UVSelection> PossibleUVSelections { get { return Enum.GetValues(typeof(UVSelection)).Cast<UVSelection>().ToList(); } }

		/// <summary>
		/// The export width chosen in the Width drop-down
		/// </summary>
		public double SelectedWidth { get { return double.Parse(((ComboBoxItem)WidthDropdown.SelectedItem).Content.ToString()); } }

		/// <summary>
		/// The export height chosen in the Height drop-down
		/// </summary>
		public double SelectedHeight { get { return double.Parse(((ComboBoxItem)HeightDropdown.SelectedItem).Content.ToString()); } }

		//------------------------------------------------------------------------------------------------
		public ScsUVExporter()
		{
			InitializeComponent();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Draw the background checkerboards to display beneath the uvs
		/// </summary>
		private void DrawBlankCheckerboards()
		{
			// Clearing also drops the part visuals; UpdateViewports adds them back after the
			// checkerboards so they draw on top.
			LeftCanvas.Children.Clear();
			RightCanvas.Children.Clear();

			var leftHost = new DrawingVisualHost();
			var rightHost = new DrawingVisualHost();

			leftHost.Children.Add(UVExporterDrawing.DrawCheckerboard(SelectedWidth, SelectedHeight));
			rightHost.Children.Add(UVExporterDrawing.DrawCheckerboard(SelectedWidth, SelectedHeight));

			// The checkerboard is drawn at export size and scaled to the 512-pixel preview canvas;
			// at 2048 wide the horizontal scale is 512/2048 = 0.25.
			leftHost.LayoutTransform = new ScaleTransform(512.0/SelectedWidth, 512.0/SelectedHeight);
			rightHost.LayoutTransform = new ScaleTransform(512.0/SelectedWidth, 512.0/SelectedHeight);

			LeftCanvas.Children.Add(leftHost);
			RightCanvas.Children.Add(rightHost);
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Export all parts from all loaded models
		/// </summary>
		private void ExportAllModelsButton_Click(object sender, RoutedEventArgs e)
		{
			var folder = GetExportFolder();
			var parts = new List<UVExportModel.PartData>();
			foreach (var model in LoadedModels)
			{
				// Parts of every loaded model, in load order.
				parts.AddRange(model.Parts.Values.ToList());
			}
			ExportParts(parts, folder);
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Export all parts
		/// </summary>
		private void ExportAllPartsButton_Click(object sender, RoutedEventArgs e)
		{
			// Every part of the current model, whatever is selected in the list.
			var parts = PartsListBox.Items.Cast<UVExportModel.PartData>().ToList();
			ExportParts(parts, GetExportFolder());
		}

		private void ExportParts(List<UVExportModel.PartData> parts, string folder)
		{
			// A cancelled folder dialog yields an empty string, so nothing is exported and the
			// busy indicator stays hidden.
			if (string.IsNullOrEmpty(folder)) { return; }

			ExportBusyIndicator.IsBusy = true;

			// Control state is read here on the UI thread, since the worker thread below cannot
			// touch WPF controls.
			var leftSelectedItem = (UVSelection)LeftUVSelectionComboBox.SelectedItem;
			var rightSelectedItem = (UVSelection)RightUVSelectionComboBox.SelectedItem;

			// IsChecked is nullable; only true splits wireframe and polygons into separate files.
			var exportWireframeSeparately = ExportSeparateWireframeCheckbox.IsChecked;

			// clone the brushes and apply the export size to every part
			foreach (var part in parts)
			{
				// This runs on the UI thread, before the worker draws any part.
				part.CloneBrushes();
				part.Width = SelectedWidth;
				part.Height = SelectedHeight;
			}

			using var worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;

			worker.DoWork += (o, e) =>
			{
				for (int partIndex = 0; partIndex < parts.Count; partIndex++)
				{
					var partData = parts[partIndex];
					var modelName = partData.ModelName;

					// Progress is sent in hundredths of a percent and divided by 100 in
					// ProgressChanged; part 3 of 8 gives 3750, shown as 37.5. It is reported
					// before each part, so the last report for 8 parts is 87.5.
					worker.ReportProgress((int)(((double)partIndex / parts.Count) * 10000), modelName + " : " + partData.Name);

					#region left UV export

					// A negative index means this side's selection does not exist on this part, so
					// nothing is written for it.
					var UVIndex = GetUVIndexOf(leftSelectedItem, partData);
					if (UVIndex >= 0)
					{
						if (exportWireframeSeparately == true)
						{
							// File names carry the UV index, so when both sides resolve to the
							// same index the right-hand export writes over the left-hand file.
							partData.WritePNG(UVIndex,
							$"{folder}\\{modelName}_{partData.Name}_Wireframe_{UVIndex}.png",
							mode: UVExporterDrawing.UVDrawMode.Wireframe);

							partData.WritePNG(UVIndex,
							$"{folder}\\{modelName}_{partData.Name}_Polygons_{UVIndex}.png",
							mode: UVExporterDrawing.UVDrawMode.Fill);
						}
						else
						{
							partData.WritePNG(UVIndex,
							$"{folder}\\{modelName}_{partData.Name}_{UVIndex}.png",
							mode: UVExporterDrawing.UVDrawMode.Both);
						}
					}

					#endregion

					#region right uv export

					UVIndex = GetUVIndexOf(rightSelectedItem, partData);
					if (UVIndex >= 0)
					{
						if (exportWireframeSeparately == true)
						{
							partData.WritePNG(UVIndex,
							$"{folder}\\{modelName}_{partData.Name}_Wireframe_{UVIndex}.png",
							mode: UVExporterDrawing.UVDrawMode.Wireframe);

							partData.WritePNG(UVIndex,
							$"{folder}\\{modelName}_{partData.Name}_Polygons_{UVIndex}.png",
							mode: UVExporterDrawing.UVDrawMode.Fill);
						}
						else
						{
							partData.WritePNG(UVIndex,
							$"{folder}\\{modelName}_{partData.Name}_{UVIndex}.png",
							mode: UVExporterDrawing.UVDrawMode.Both);
						}
					}

					#endregion
				}
			};

			worker.ProgressChanged += (o, e) =>
			{
				// Turns the hundredths back into the bar's 0 to 100 range.
				var progress = e.ProgressPercentage / 100.0;
				ExportProgressBar.Value = progress;
				// UserState is the "model : part" label passed with each report.
				ExportStatusText.Text = e.UserState.ToString();
			};

			worker.RunWorkerCompleted += (o, e) =>
			{
				// Runs on the UI thread once every part has been written or the export has failed.
				ExportBusyIndicator.IsBusy = false;
				if (e.Error != null)
				{
					System.Windows.MessageBox.Show(this, e.Error.Message, "Export failed", MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
				// we explictly reference explorer.exe instead of letting the system automatically pick the default file explorer.exe
				// this is because the forks of explorer that people use, like explorerpatcher, will not automatically close the selected folder
				// and will create a new instance of explorer everytime you call Process.Start
				System.Diagnostics.Process.Start(Environment.GetEnvironmentVariable($"WINDIR") + @"\explorer.exe", folder);
			};

			worker.RunWorkerAsync();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Export all selected parts
		/// </summary>
		private void ExportSelectedButton_Click(object sender, RoutedEventArgs e)
		{
			var partsToExport = PartsListBox.SelectedItems.Cast<UVExportModel.PartData>().ToList();
			ExportParts(partsToExport, GetExportFolder());
		}

		private string GetExportFolder()
		{
			// Ensures the default folder exists so the dialog can open on it.
			Filesystem.CreateUVExportsDirectory();
			var folder = Filesystem.UVExports;

			// show folder browser only if we are exporting something
			var folderSelectDialog = new System.Windows.Forms.FolderBrowserDialog()
			{
				ShowNewFolderButton = true,
				Description = "Select export location",
				UseDescriptionForTitle = true,
				SelectedPath = folder,
			};

			if (folderSelectDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				folder = folderSelectDialog.SelectedPath;
			}
			else { folder = string.Empty; }

			// Empty on cancel; ExportParts treats that as nothing to do.
			return folder;
		}

		/// <summary>
		/// Checks if the selected index is within range
		/// </summary>
		private int GetUVIndexOf(UVSelection selection, UVExportModel.PartData part)
		{
			switch (selection)
			{
				case UVSelection.None:
					return -1;
				case UVSelection.First:
				case UVSelection.Second:
				case UVSelection.Third:
				case UVSelection.Fourth:
				case UVSelection.Fifth:
				case UVSelection.Sixth:
					// The enum value minus one is the UV index; an index past the part's last UV
					// gives -1.
					var index = (int)selection - 1;
					if (index > part.UVCount - 1) { return -1; }
					return index;
				// With 3 UV sets, Last gives 2 and SecondToLast gives 1; with one set SecondToLast
				// gives -1, and with none both are negative, which callers skip.
				case UVSelection.Last:
					return part.UVCount - 1;
				case UVSelection.SecondToLast:
					return part.UVCount - 2;
				default:
					return -1;
			}
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Update the wireframe pen
		/// </summary>
		private void LineColorCanvas_DropDownClosed(object sender, EventArgs e)
		{
			if (SelectedModel == null) { return; }
			// The pen is stored on the selected model only; color and thickness are both read, so
			// either control rebuilds the whole pen.
			SelectedModel.WireframePen = new Pen(new SolidColorBrush(LineColorCanvas.SelectedColor.Value), LineThicknessControl.Value.Value);
			UpdateAllPreviewVisuals();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Value changed for the wireframe pen
		/// </summary>
		private void LineThicknessControl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// ValueChanged can fire while the XAML is still loading, before the later-declared
			// LineColorCanvas is assigned.
			if (LineColorCanvas == null || SelectedModel == null) { return; }
			SelectedModel.WireframePen = new Pen(new SolidColorBrush(LineColorCanvas.SelectedColor.Value), LineThicknessControl.Value.Value);
			UpdateAllPreviewVisuals();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Changes preview to the selected model
		/// </summary>
		private void LoadedModelsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Ignores selection changes raised before the model list is bound; LoadPMG sets
			// SelectedModel itself for that case.
			if (LoadedModelsComboBox.ItemsSource == null) { return; }
			SelectedModel = LoadedModelsComboBox.SelectedItem as UVExportModel;
			PartsListBox.ItemsSource = SelectedModel.Parts.Values;

			LoadMaterialsFilters();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Get the materials from the pmg files
		/// </summary>
		private void LoadMaterialsFilters()
		{
			var materialFilters = new List<string>();

			// Without material names, one placeholder per material keeps the filter list the right
			// length.
			if (SelectedModel.Materials.Count == 0)
			{
				for (int i = 0; i < SelectedModel.MaterialCount; i++)
				{
					materialFilters.Add($"<Unknown Material {i}>");
				}
			}

			UpdateFilters();

			SelectedModel.Materials.ForEach(i =>
			{
				materialFilters.Add(i);
			});
			
			// Duplicate material names are listed once.
			materialFilters = materialFilters.Distinct().ToList();
			// Replacing ItemsSource and each SelectedItems.Add below raise SelectionChanged, whose
			// handler reapplies the filters and redraws, so parts end with the default selection.
			MaterialsFilterListBox.ItemsSource = materialFilters;

			// add the consistent paint filters
			var selectionFilter = new List<string>() { "paint", "altuv" };

			for (int i = 0; i < MaterialsFilterListBox.Items.Count; i++)
			{
				// Contains is case-sensitive, so only names holding lower-case "paint" or "altuv"
				// are preselected.
				if (selectionFilter.Any(s => MaterialsFilterListBox.Items[i].ToString().Contains(s)))
				{
					MaterialsFilterListBox.SelectedItems.Add(MaterialsFilterListBox.Items[i]);
				}
			}
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Load new model(s)
		/// </summary>
		private void LoadModelButton_Click(object sender, RoutedEventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog
			{
				CheckFileExists= true,
				Multiselect= true,
				Title = "Select Prism model geometry file(s) to load",
				Filter = "Prism model geometry files (PMG) | *.pmg"
			};

			if (fileDialog.ShowDialog() == true)
			{
				LoadModels(fileDialog.FileNames);
			}
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Load a list of supported model files
		/// </summary>
		private void LoadModels(string[] files)
		{
			foreach (var file in files)
			{
				var fileInfo = new FileInfo(file);
				// The extension match is case-sensitive; files other than ".pmg", including
				// ".PMG", are skipped without notice.
				switch (fileInfo.Extension)
				{
					case ".pmg":
						LoadPMG(file);
						break;
				}
			}
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Load a supported model PMG file
		/// </summary>
		private void LoadPMG(string filePath)
		{
			Pmd pmdDefinition = null;

			var pmgFileInfo = new FileInfo(filePath);

			// A PMD with the same base name in the same folder is optional; without it the model
			// loads with a null definition.
			var possiblePmdFile = $"{pmgFileInfo.Directory}\\{Path.GetFileNameWithoutExtension(filePath)}.pmd";

			//check if a pmd is located in the same folder with the exact same name, and attempt to load it
			if (File.Exists(possiblePmdFile))
			{
				pmdDefinition = new Pmd(possiblePmdFile);
			}

			var model = new UVExportModel(filePath, pmdDefinition);
			LoadedModels.Add(model);
			LoadedModelsComboBox.SelectedItem = model;
			// Set directly because the combo box handler ignores changes until ItemsSource is
			// bound at the end of this method.
			SelectedModel = model;
			PartsListBox.ItemsSource = SelectedModel.Parts.Values;

			LoadMaterialsFilters();

			// Brushes are cloned before the first visuals are built.
			foreach (var part in SelectedModel.Parts.Values)
			{
				part.CloneBrushes();
			}
			model.UpdateVisuals();

			LoadedModelsComboBox.ItemsSource = LoadedModels;
		}

		//------------------------------------------------------------------------------------------------
		private void MaterialsFilterListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateFilters();
			UpdateAllPreviewVisuals();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Update previews when a part fill color drop-down closes
		/// </summary>
		private void PartFillColorDropDownButton_Closed(object sender, RoutedEventArgs e)
		{
			UpdateAllPreviewVisuals();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Update UVs when a part is selected
		/// </summary>
		private void PartsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateViewports();
		}

		//------------------------------------------------------------------------------------------------
		private void UpdateAllPreviewVisuals()
		{
			// Only selected parts are rebuilt, as only they appear in the viewports.
			foreach (var item in PartsListBox.SelectedItems)
			{
				(item as UVExportModel.PartData).CloneBrushes();
				(item as UVExportModel.PartData).UpdatePreviewVisuals();
			}
			UpdateViewports();
		}

		/// <summary>
		/// Update the filters
		/// </summary>
		private void UpdateFilters()
		{
			var materialFilters = new List<string>();
			foreach (var selected in MaterialsFilterListBox.SelectedItems)
			{
				materialFilters.Add(selected.ToString());
			}

			foreach (var part in SelectedModel.Parts.Values)
			{
				part.MaterialFilter = materialFilters;
			}
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Update the UVs
		/// </summary>
		private void UpdateViewports()
		{
			// Window_Loaded sets the left selection first, which raises this before the right one
			// has a value.
			if (LeftUVSelectionComboBox.SelectedItem == null || RightUVSelectionComboBox.SelectedItem == null) { return; }
			var leftSelectedItem = (UVSelection)LeftUVSelectionComboBox.SelectedItem;
			var rightSelectedItem = (UVSelection)RightUVSelectionComboBox.SelectedItem;

			// Drawn first so the UV visuals added after it sit on top.
			DrawBlankCheckerboards();

			foreach (UVExportModel.PartData part in PartsListBox.SelectedItems)
			{
				var previewVisuals = part.PreviewVisuals;

				var leftDrawingVisual = GetVisual(leftSelectedItem, previewVisuals); //get ref 
				var rightDrawingVisual = GetVisual(rightSelectedItem, previewVisuals); //get ref

				// if left and right are the same then we have to get copy
				if (rightDrawingVisual.Equals(leftDrawingVisual))
				{
					// A visual can have only one parent, so the same host cannot go on both
					// canvases; a fresh one is built from the part.
					rightDrawingVisual = GetVisual(rightSelectedItem, previewVisuals, true, part);
				}

				LeftCanvas.Children.Add(leftDrawingVisual);
				RightCanvas.Children.Add(rightDrawingVisual);
			}
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Update the UVs if the selected UV changes
		/// </summary>
		private void UVSelectionComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdateViewports();
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Load the model files dropped onto the window
		/// </summary>
		private void Window_Drop(object sender, DragEventArgs e)
		{
			// Drops that are not files give null here.
			var files = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (files == null || files.Length == 0) { return; }
			LoadModels(files);
		}

		//------------------------------------------------------------------------------------------------
		/// <summary>
		/// Update UI when window is loaded
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			LeftUVSelectionComboBox.ItemsSource = PossibleUVSelections;
			// Second-to-last on the left and last on the right by default.
			LeftUVSelectionComboBox.SelectedItem = UVSelection.SecondToLast;

			RightUVSelectionComboBox.ItemsSource = PossibleUVSelections;
			RightUVSelectionComboBox.SelectedItem = UVSelection.Last;

			// Handlers read SelectedColor.Value, so a color is set before any of them can run with
			// a model.
			LineColorCanvas.SelectedColor = Colors.Black;

			DrawBlankCheckerboards();
		}

		/// <summary>
		/// Get the selected UV
		/// </summary>
		public DrawingVisualHost GetVisual(
			UVSelection selection,
			List<DrawingVisualHost> visuals,
			bool getCopy = false,
			UVExportModel.PartData sourcePartData = null)
		{
			// A copy is rebuilt from the part, so part data is required.
			if (getCopy && sourcePartData == null) { throw new Exception("If you want to make a copy you have to supply part data!"); }
			DrawingVisualHost retValue = null;

			switch (selection)
			{
				case UVSelection.First:
				case UVSelection.Second:
				case UVSelection.Third:
				case UVSelection.Fourth:
				case UVSelection.Fifth:
				case UVSelection.Sixth:
					int index = (int)selection - 1;
					// Out-of-range indexes give null from ElementAtOrDefault, which falls through
					// to an empty host.
					retValue = getCopy ? sourcePartData.CreatePreviewVisual(index) : visuals.ElementAtOrDefault(index);
					break;
				case UVSelection.Last:
					retValue = getCopy ? sourcePartData.CreatePreviewVisual(visuals.Count - 1) : visuals.LastOrDefault();
					break;
				case UVSelection.SecondToLast:
					// With fewer than two UVs the index is negative and ElementAtOrDefault returns
					// null.
					retValue = getCopy ? sourcePartData.CreatePreviewVisual(visuals.Count - 2) : visuals.ElementAtOrDefault(visuals.Count - 2);
					break;
				default:
					break;
			}

			// An empty host is returned instead of null so callers can always add the result to a
			// canvas.
			return retValue != null ? retValue : new DrawingVisualHost();
		}
	}
}
