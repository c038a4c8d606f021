/*
 * Maps predefined value source keys such as "PVS.ScsAtsCompanies" to loaders, storage folders and
 * per-item XML files, and saves, deletes and duplicates those items on disk. A file name comes
 * from the item's own data: a company's Value or a cargo's CargoInternalName child variable, plus
 * ".xml". SaveItem dispatches by item type, reconciles the previous file name with the newly
 * derived one, and writes serialized XML into the source's folder. Paths are built by
 * concatenating strings with backslash separators.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.Managers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;

namespace ModsStudio2UI.Utils;

public static class PredefinedValueSources
{
	/// <summary>
	/// Normalizes the different list shapes that loaders return into ListItemVariable sequences.
	/// Strings become items whose Value and Text are equal, and Variants map InternalName to Value
	/// and Name to Text. Any other type, including null, gives null.
	/// </summary>
	public static IEnumerable<ListItemVariable>? ConvertToListItemVariableEnumerable(object data)
	{
		return data switch
		{
			List<ListItemVariable> l => l,
			List<ListItem> l => l.Select(l => (ListItemVariable)l),
			List<string> l => l.Select(s => new ListItemVariable { Value = s, Text = s }),
			List<Variant> l => l.Select(v => new ListItemVariable { Value = v.InternalName, Text = v.Name, Group = v.Group, Image = v.Image, Description = v.Description }),
			_ => null
		};
	}

	/// <summary>
	/// The path comes from GetFilePath, and a missing file is ignored. For unsupported item types
	/// the path is empty, File.Exists returns false, and nothing happens.
	/// </summary>
	public static void DeleteItem(string predefinedValueSource, object item)
	{
		string filePath = GetFilePath(predefinedValueSource, item);
		if (File.Exists(filePath))
		{
			File.Delete(filePath);
		}
	}

	public static void DuplicateItem(string predefinedValueSource, object item)
	{
		if (item is ScsCargoVariable)
		{
			string filePath = GetFilePath(predefinedValueSource, item);
			if (File.Exists(filePath))
			{
				// Example: "Steel.xml" becomes "Steel_copy.xml", then "Steel_copy2.xml",
				// "Steel_copy3.xml" and so on until the name is free.
				string copyPath = filePath.Replace(".xml", "_copy.xml");
				int copyNumber = 2;
				while (File.Exists(copyPath))
				{
					copyPath = filePath.Replace(".xml", "_copy" + copyNumber++ + ".xml");
				}
				File.Copy(filePath, copyPath);
			}
		}
	}

	/// <summary>
	/// Derives a name only for list items of the two company sources and for cargo variables, and
	/// returns an empty string for every other combination. Throws InvalidDataException when the
	/// key value is missing or blank.
	/// </summary>
	public static string GetFileName(string predefinedValueSource, object item)
	{
		switch (item)
		{
			case ListItemVariable liv:
				if (predefinedValueSource == "PVS.ScsAtsCompanies" ||
					predefinedValueSource == "PVS.ScsEts2Companies")
				{
					if (string.IsNullOrWhiteSpace(liv.Value))
						throw new InvalidDataException("Company Internal Name (Value) cannot be empty!");

					return liv.Value + ".xml";
				}
				break;
			case ScsCargoVariable sv:
				if (!sv.ChildVariables.VariableExists("CargoInternalName"))
					throw new InvalidDataException("Cargo Internal Name variable must be set!");

				// The null-forgiving operator relies on the VariableExists check above.
				string cargoInternalName = sv.ChildVariables.GetString("CargoInternalName")!;
				if (string.IsNullOrWhiteSpace(cargoInternalName))
					throw new InvalidDataException("Cargo Internal Name cannot be empty!");

				return cargoInternalName + ".xml";
		}
		return String.Empty;
	}

	/// <summary>
	/// A cargo loaded from disk keeps its stored FilePath. A new cargo without one gets its folder
	/// plus its derived name.
	/// </summary>
	public static string GetFilePath(string predefinedValueSource, object dataContext)
	{
		return dataContext switch
		{
			ScsCargoVariable scsCargoVariable => string.IsNullOrWhiteSpace(scsCargoVariable.FilePath) ? GetPvsFolderPath(predefinedValueSource) + GetFileName(predefinedValueSource, dataContext) : scsCargoVariable.FilePath,
			ListItemVariable => GetPvsFolderPath(predefinedValueSource) + GetFileName(predefinedValueSource, dataContext),
			_ => string.Empty
		};
	}

	public static object? Get(IPredefinedValuesVariable var)
	{
		if (var.PredefinedValueSource == null)
			return null;

		// A bracketed source such as "[Companies]" names a property of a sibling variable. The
		// brackets are trimmed and the value is read from the variable's parent in the app state
		// instead of being loaded from disk.
		if (var.PredefinedValueSource.StartsWith("[") && var.PredefinedValueSource.EndsWith("]"))
		{
			var parent = AppState.Instance.FindVariableParent((Variable)var);

			return parent.Variables.GetVariableProperty(var.PredefinedValueSource.TrimStart('[').TrimEnd(']'));
		}
		else
		{
			return Get(var.PredefinedValueSource);
		}
	}

	public static object? Get(string predefinedValueSource)
	{
		// The options are read on every call, even for non-cargo sources, so cargo lists follow
		// the current visibility setting.
		CargoVisibility cargoVisibility = OptionsManager.LoadVariableEditorsOptions().CargoVisibility;
		return predefinedValueSource switch
		{
			"PVS.ScsAtsUserSavedCargo" => Filesystem.LoadScsAtsUserSavedCargo(cargoVisibility),
			"PVS.ScsEts2UserSavedCargo" => Filesystem.LoadScsEts2UserSavedCargo(cargoVisibility),
			"PVS.ScsEts2Companies" => Filesystem.LoadScsEts2Companies(),
			"PVS.ScsAtsCompanies" => Filesystem.LoadScsAtsCompanies(),
			"PVS.ScsModCategoriesList" => Filesystem.LoadScsModCategoryData(),
			"PVS.ScsEts2DlcList" => Filesystem.LoadScsEts2DlcData(),
			"PVS.ScsAtsDlcList" => Filesystem.LoadScsAtsDlcData(),
			_ => null
		};
	}

	public static string GetPvsFolderPath(string pvs)
	{
		return pvs switch
		{
			"PVS.ScsEts2UserSavedCargo" => FileUtils.ScsUserSavedCargoFolderPath + "ETS2\\",
			"PVS.ScsAtsUserSavedCargo" => FileUtils.ScsUserSavedCargoFolderPath + "ATS\\",
			"PVS.ScsEts2Companies" => Filesystem.ScsCompaniesPath + "ETS2\\",
			"PVS.ScsAtsCompanies" => Filesystem.ScsCompaniesPath + "ATS\\",
			_ => null
		};
	}

	/// <summary>
	/// Saves a variable with predefined value source.
	/// </summary>
	/// <param name="fileName">If filename is present and differs from the new file name, the old file is deleted.</param>
	public static bool SaveItem(string predefinedValueSource, object valueItem, string fileName = "")
	{
		return valueItem switch
		{
			ScsCargoVariable cargoVariable => SaveScsCargoVariable(predefinedValueSource, valueItem, fileName, cargoVariable),
			ListItemVariable listItemVariable => SaveListItemVariable(predefinedValueSource, valueItem, fileName, listItemVariable),
			_ => false
		};
	}

	/// <summary>
	/// With no previous name, this simply derives one. If the internal name is renamed from "Steel"
	/// to "Iron", the old "Steel.xml" is deleted from the folder and "Iron.xml" is returned, so no
	/// stale file remains.
	/// </summary>
	private static string GetOrUpdateFileName(string predefinedValueSource, object valueItem, string fileName, string folder)
	{
		if (string.IsNullOrWhiteSpace(fileName))
		{
			fileName = GetFileName(predefinedValueSource, valueItem);
		}
		else
		{
			string testFileName = GetFileName(predefinedValueSource, valueItem);
			if (fileName != testFileName)
			{
				if (File.Exists(folder + fileName))
				{
					File.Delete(folder + fileName);
				}
				fileName = testFileName;
			}
		}

		return fileName;
	}

	private static bool SaveListItemVariable(string predefinedValueSource, object valueItem, string fileName, ListItemVariable listItemVariable)
	{
		string folder = GetPvsFolderPath(predefinedValueSource);
		fileName = GetOrUpdateFileName(predefinedValueSource, valueItem, fileName, folder);

		string xml = listItemVariable.XmlSerialize();

		File.WriteAllText(folder + fileName, xml);

		return true;
	}

	private static bool SaveScsCargoVariable(string predefinedValueSource, object valueItem, string fileName, ScsCargoVariable cargoVariable)
	{
		string folder = GetPvsFolderPath(predefinedValueSource);
		string iconsFolder = folder + "Icons\\";
		// Creating the Icons subfolder also creates the cargo folder that contains it.
		Directory.CreateDirectory(iconsFolder);
		fileName = GetOrUpdateFileName(predefinedValueSource, valueItem, fileName, folder);

		string iconPath = cargoVariable.ChildVariables.GetString("CargoIcon");
		if (!string.IsNullOrWhiteSpace(iconPath) && File.Exists(iconPath))
		{
			// The icon takes the cargo's name: for "Iron.xml" with icon "C:\pics\a.png", the
			// result is "Icons\Iron.png".
			string newIconPath = iconsFolder + fileName.Replace(Path.GetExtension(fileName), Path.GetExtension(iconPath));
			// Skips the copy when the icon already sits at its destination, since copying a file
			// onto itself would fail.
			if (!string.Equals(Path.GetFullPath(iconPath), Path.GetFullPath(newIconPath), StringComparison.OrdinalIgnoreCase))
			{
				File.Copy(iconPath, newIconPath, overwrite: true);
			}
			// Points the variable at the copied icon before serialization, so the saved XML
			// references the file in the Icons folder.
			cargoVariable.ChildVariables.SetValue("CargoIcon", newIconPath);
		}

		// Serialization is chosen by the concrete game type. Any other cargo subclass returns
		// false without writing XML, even though the icon may already be copied and an old file
		// deleted.
		switch (cargoVariable)
		{
			case ScsEts2CargoVariable ets2CargoVariable:
				File.WriteAllText(folder + fileName, ets2CargoVariable.XmlSerialize());
				break;
			case ScsAtsCargoVariable atsCargoVariable:
				File.WriteAllText(folder + fileName, atsCargoVariable.XmlSerialize());
				break;
			default:
				return false;
		}

		return true;
	}
}
