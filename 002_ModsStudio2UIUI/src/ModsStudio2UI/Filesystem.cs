/*
 * Works out where the application's files live and loads its stored data from them.
 * Install-relative paths under the base directory point to the bundled lists, companies, cargo,
 * vehicles and mod projects. Per-user paths under the Documents folder hold logs, recent files,
 * downloads, temp files and the user's own vehicles. Each loader reads XML through XmlDeserialize
 * and falls back to an empty or default result when its file or folder is absent. The vehicle and
 * cargo loaders gather from several folders, record each item's file path, then merge or
 * de-duplicate the combined results.
 */
using ModsStudio2Library.Models;
using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Data;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Models.Variables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.GitHub;
using ModsStudio2UI.Models;
using ModsStudio2UI.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ModsStudio2UI
{
    public static class Filesystem
    {
        /// <summary>
        /// The install-relative paths below are built by plain string concatenation rather than
        /// Path.Combine, so they rely on BasePath ending in a directory separator.
        /// </summary>
        public static string BasePath => AppDomain.CurrentDomain.BaseDirectory;
        public static string CoreErrorLogFile => Path.Combine(ModsStudio2DocumentsFolder, "ErrorFile.txt");
        public static string DefaultAutoSavePath => Path.Combine(ModsStudio2DocumentsFolder, @"AutoSave\");
        public static string LogFile => Path.Combine(ModsStudio2DocumentsFolder, "LogFile.txt");
        /// <summary>
        /// Every path property is recomputed on each read rather than cached. The trailing
        /// backslash keeps these values in folder form for the paths combined from them.
        /// </summary>
        public static string ModsStudio2DocumentsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), @"Mods Studio 2\");
        /// <summary>
        /// These executable paths are relative to the current working directory, not to BasePath.
        /// </summary>
        public static string PreviewerExecutable => @".\BelneNo.exe";
        public static string RecentFilesPath => Path.Combine(ModsStudio2DocumentsFolder, "recent.xml");
        public static string ScsCompaniesPath => BasePath + @"Data\ModData\SCS\Companies\";
        public static string ScsDefaultCargoPath => BasePath + @"Data\ModData\SCS\Cargo\";
        public static string ScsVehiclesFolderPath => BasePath + @"Data\ModData\SCS\Vehicles\";
        public static string TempImageDirectory => Path.Combine(ModsStudio2DocumentsFolder, @"Temp", "Images\\");
        public static string TempExtractDirectory => Path.Combine(ModsStudio2DocumentsFolder, @"Temp", "Extracted\\");
        /// <summary>
        /// Only meaningful once a project is loaded, because it reads the loaded project's base
        /// folder and template location from AppState.
        /// </summary>
        public static string TemplatePath => BasePath + AppState.Instance.LoadedProject.ProjectBaseFolder + AppState.Instance.LoadedProject.TemplateLocation;
        public static string UiErrorLogFile => Path.Combine(ModsStudio2DocumentsFolder, "UiErrorFile.txt");
        public static string UserVehiclesFolderPath => Path.Combine(ModsStudio2DocumentsFolder, @"UserVehicles\");
        public static string DownloadedVehiclesFolderPath => Path.Combine(ModsStudio2DocumentsFolder, @"DownloadedVehicles\");
        public static string ModelExplorerExecutable => @".\ModsStudio2ModelExplorer.exe";
        public static string UvExporterExecutable => @".\ModsStudio2UVExporter.exe";

        public static string DownloadedXmlsFilePath => Path.Combine(ModsStudio2DocumentsFolder, "DownloadedXmls.xml");
        public static string VersionCheckFilePath => Path.Combine(ModsStudio2DocumentsFolder, "VersionCheck.xml");

        public static List<Project> LoadAvailableModProjects()
        {
            // The folder scan and parsing are done by Project.LoadAvailableModProjects. This
            // method only supplies the bundled projects folder.
            return Project.LoadAvailableModProjects(BasePath + @"Data\ModProjects\");
        }

        public static List<ScsVehicleVariable> LoadAvailableScsVehicles()
        {
            // Only the merged result is returned here, and the unmerged list is discarded.
            return LoadAvailableScsVehiclesWithSources().addons;
        }

        /// <summary>
        /// Scans three folders in a fixed order: base-game updates, GitHub downloads, then user
        /// vehicles. The first tuple element is that combined, unmerged list in scan order, and the
        /// second is what ScsVehicleVariable.MergeAddons produces from it. A missing folder is
        /// skipped, so with no folders both results come from an empty list.
        /// </summary>
        public static (List<ScsVehicleVariable> updates, List<ScsVehicleVariable> addons) LoadAvailableScsVehiclesWithSources()
        {
            List<ScsVehicleVariable> vehicles = [];

            if (Directory.Exists(ScsVehiclesFolderPath))
            {
                string[] files = Directory.GetFiles(ScsVehiclesFolderPath, "*.xml", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    // The file is deserialized as the base Variable type and then cast. A null
                    // result passes through the cast and is skipped below, while a non-null
                    // variable of another type would throw InvalidCastException.
                    var vehicle = (ScsVehicleVariable)File.ReadAllText(file).XmlDeserialize<Variable>();
                    if (vehicle != null)
                    {
                        vehicle.FilePath = file;
                        // The XmlSource tag is the only record of which of the three folders a
                        // vehicle came from once the lists are combined.
                        vehicle.XmlSource = XmlSource.BaseGameUpdate;
                        vehicles.Add(vehicle);
                    }
                }
            }

            if (Directory.Exists(DownloadedVehiclesFolderPath))
            {
                string[] files = Directory.GetFiles(DownloadedVehiclesFolderPath, "*.xml", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    var vehicle = (ScsVehicleVariable)File.ReadAllText(file).XmlDeserialize<Variable>();
                    if (vehicle != null)
                    {
                        vehicle.FilePath = file;
                        vehicle.XmlSource = XmlSource.GitHubDownload;
                        vehicles.Add(vehicle);
                    }
                }
            }

            if (Directory.Exists(UserVehiclesFolderPath))
            {
                string[] files = Directory.GetFiles(UserVehiclesFolderPath, "*.xml", SearchOption.AllDirectories);

                foreach (string file in files)
                {
                    var vehicle = (ScsVehicleVariable)File.ReadAllText(file).XmlDeserialize<Variable>();
                    if (vehicle != null)
                    {
                        vehicle.FilePath = file;
                        vehicle.XmlSource = XmlSource.UserVehicle;
                        vehicles.Add(vehicle);
                    }
                }
            }

            // Both tuple elements are built from the same vehicles list instance.
            return (vehicles, ScsVehicleVariable.MergeAddons(vehicles));
        }



        public static RecentFilesList LoadRecentFiles()
        {
            // This list is returned from both the normal and the exception paths, so callers
            // always receive a list rather than null.
            RecentFilesList recentFiles = [];

            try
            {
                if (File.Exists(RecentFilesPath))
                {
                    var previousEntries = File.ReadAllText(RecentFilesPath).XmlDeserialize<RecentFilesList>();
                    // Drops entries whose file no longer exists on disk and sorts the rest by
                    // LastUse with the newest first. For example, entries used at 10:00 and 12:00
                    // come back as 12:00 then 10:00.
                    var validFiles = previousEntries.Where(f => File.Exists(f.AbsolutePath)).OrderByDescending(f => f.LastUse);

                    recentFiles.AddRange(validFiles);
                }

                return recentFiles;
            }
            catch
            {
                // Any failure, such as a malformed recent.xml, is swallowed. Since AddRange is the
                // only change to the list, the caller then gets an empty list.
                return recentFiles;
            }
        }

        public static List<ListItemVariable> LoadScsAtsCompanies()
        {
            List<ListItemVariable> companies = [];
            string companiesPath = ScsCompaniesPath + @"ATS\";

            if (Directory.Exists(companiesPath))
            {
                // Only the top level of the ATS folder is searched, unlike the recursive vehicle
                // scan. Files that deserialize to null are left out.
                string[] companyFiles = Directory.GetFiles(companiesPath, "*.xml");

                foreach (string companyFile in companyFiles)
                {
                    var company = File.ReadAllText(companyFile).XmlDeserialize<ListItemVariable>();

                    if (company is not null)
                    {
                        companies.Add(company);
                    }
                }
            }

            return companies;
        }

        public static List<ListItemVariable> LoadScsAtsDlcData()
        {
            List<ListItemVariable> dlcListItems = [];
            string dlcListPath = BasePath + @"Data\ModData\SCS\Lists\dlcs-ats.xml";

            if (File.Exists(dlcListPath))
            {
                // The default empty list is replaced by the deserialized ScsAtsDlcList, which is
                // assigned directly as a List of ListItemVariable. The result is therefore
                // whatever the deserializer returns.
                dlcListItems = File.ReadAllText(dlcListPath).XmlDeserialize<ScsAtsDlcList>();
            }

            return dlcListItems;
        }

        public static List<FloatVariable> LoadScsAtsStateData()
        {
            List<FloatVariable> stateListItems = [];
            string stateListPath = BasePath + @"Data\ModData\SCS\Lists\states-ats.xml";

            if (File.Exists(stateListPath))
            {
                // The same replace-on-exist pattern is used for the state list, whose entries are
                // FloatVariable.
                stateListItems = File.ReadAllText(stateListPath).XmlDeserialize<ScsAtsStateList>();
            }

            return stateListItems;
        }

        public static List<ListItemVariable> LoadScsAtsTrailerChainData()
        {
            List<ListItemVariable> trailerChainListItems = [];
            string trailerChainListPath = BasePath + @"Data\ModData\SCS\Lists\trailer-chains-ats.xml";

            if (File.Exists(trailerChainListPath))
            {
                // These are the ATS trailer chains. The ETS2 loader below is identical except for
                // its file and list type.
                trailerChainListItems = File.ReadAllText(trailerChainListPath).XmlDeserialize<ScsAtsTrafficTrailerChains>();
            }

            return trailerChainListItems;
        }

        public static List<ListItemVariable> LoadScsEts2TrailerChainData()
        {
            List<ListItemVariable> trailerChainListItems = [];
            string trailerChainListPath = BasePath + @"Data\ModData\SCS\Lists\trailer-chains-ets2.xml";

            if (File.Exists(trailerChainListPath))
            {
                trailerChainListItems = File.ReadAllText(trailerChainListPath).XmlDeserialize<ScsEts2TrafficTrailerChains>();
            }

            return trailerChainListItems;
        }

        /// <summary>
        /// The visibility setting picks which folders are read. With All, the user folder is read
        /// before the bundled SCS folder. Because the first cargo with a given internal name wins,
        /// a user cargo overrides a bundled one of the same name.
        /// </summary>
        public static List<ScsAtsCargoVariable> LoadScsAtsUserSavedCargo(CargoVisibility visibility = CargoVisibility.All)
        {
            var cargos = new List<ScsAtsCargoVariable>();
            // Names are compared ignoring case, so "logs" and "LOGS" count as the same cargo.
            var seenNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            string[] folders = visibility switch
            {
                CargoVisibility.UserOnly => [FileUtils.ScsUserSavedCargoFolderPath + @"ATS\"],
                CargoVisibility.ScsOnly => [ScsDefaultCargoPath + @"ATS\"],
                _ => [FileUtils.ScsUserSavedCargoFolderPath + @"ATS\", ScsDefaultCargoPath + @"ATS\"]
            };

            foreach (string folder in folders)
            {
                if (!Directory.Exists(folder))
                    continue;

                foreach (string file in Directory.GetFiles(folder, "*.xml"))
                {
                    var cargo = File.ReadAllText(file).XmlDeserialize<ScsAtsCargoVariable>();
                    if (cargo is null) continue;

                    // FilePath is set before migration so that UpdateVariable sees where the cargo
                    // was loaded from.
                    cargo.FilePath = file;
                    if (cargo is ModsStudio2Library.Models.Interfaces.IVariableWithMigrations migrateable)
                        migrateable.UpdateVariable();

                    // The name is read after migration so that de-duplication uses the updated
                    // child variables. If ChildVariables is null, the name is null.
                    string? cargoName = cargo.ChildVariables?.GetString("CargoInternalName");
                    // A cargo with a blank or missing name is always kept and never de-duplicated.
                    // For a named cargo, HashSet.Add returns false on a repeat, so only the first
                    // occurrence is added.
                    if (string.IsNullOrWhiteSpace(cargoName) || seenNames.Add(cargoName))
                        cargos.Add(cargo);
                }
            }

            return cargos;
        }

        public static List<ListItemVariable> LoadScsEts2Companies()
        {
            List<ListItemVariable> companies = [];
            string companiesPath = ScsCompaniesPath + @"ETS2\";

            if (Directory.Exists(companiesPath))
            {
                // Same non-recursive scan as the ATS companies, using the ETS2 subfolder.
                string[] companyFiles = Directory.GetFiles(companiesPath, "*.xml");

                foreach (string companyFile in companyFiles)
                {
                    var company = File.ReadAllText(companyFile).XmlDeserialize<ListItemVariable>();

                    if (company is not null)
                    {
                        companies.Add(company);
                    }
                }
            }

            return companies;
        }

        public static List<FloatVariable> LoadScsEts2CountryData()
        {
            List<FloatVariable> countryListItems = [];
            string countryListPath = BasePath + @"Data\ModData\SCS\Lists\countries-ets2.xml";

            if (File.Exists(countryListPath))
            {
                // ETS2 countries load as FloatVariable entries, matching the ATS state list.
                countryListItems = File.ReadAllText(countryListPath).XmlDeserialize<ScsEts2CountryList>();
            }

            return countryListItems;
        }

        public static List<ListItemVariable> LoadScsEts2DlcData()
        {
            List<ListItemVariable> dlcListItems = [];
            string dlcListPath = BasePath + @"Data\ModData\SCS\Lists\dlcs-ets2.xml";

            if (File.Exists(dlcListPath))
            {
                dlcListItems = File.ReadAllText(dlcListPath).XmlDeserialize<ScsEts2DlcList>();
            }

            return dlcListItems;
        }

        /// <summary>
        /// Mirrors the ATS cargo loader over the ETS2 subfolders, with the same folder order,
        /// migration step and case-insensitive first-wins rule on CargoInternalName.
        /// </summary>
        public static List<ScsEts2CargoVariable> LoadScsEts2UserSavedCargo(CargoVisibility visibility = CargoVisibility.All)
        {
            var cargos = new List<ScsEts2CargoVariable>();
            var seenNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            string[] folders = visibility switch
            {
                CargoVisibility.UserOnly => [FileUtils.ScsUserSavedCargoFolderPath + @"ETS2\"],
                CargoVisibility.ScsOnly => [ScsDefaultCargoPath + @"ETS2\"],
                _ => [FileUtils.ScsUserSavedCargoFolderPath + @"ETS2\", ScsDefaultCargoPath + @"ETS2\"]
            };

            foreach (string folder in folders)
            {
                if (!Directory.Exists(folder))
                    continue;

                foreach (string file in Directory.GetFiles(folder, "*.xml"))
                {
                    var cargo = File.ReadAllText(file).XmlDeserialize<ScsEts2CargoVariable>();
                    if (cargo is null) continue;

                    cargo.FilePath = file;
                    if (cargo is ModsStudio2Library.Models.Interfaces.IVariableWithMigrations migrateable)
                        migrateable.UpdateVariable();

                    string? cargoName = cargo.ChildVariables?.GetString("CargoInternalName");
                    if (string.IsNullOrWhiteSpace(cargoName) || seenNames.Add(cargoName))
                        cargos.Add(cargo);
                }
            }

            return cargos;
        }

        public static List<string> LoadScsModCategoryData()
        {
            List<string> categories = [];
            string categoryListPath = BasePath + @"Data\ModData\SCS\Lists\categories.xml";

            if (File.Exists(categoryListPath))
            {
                // The categories are plain strings, so ScsModCategoriesList is assigned as a List
                // of string.
                categories = File.ReadAllText(categoryListPath).XmlDeserialize<ScsModCategoriesList>();
            }

            return categories;
        }

        public static DownloadedXmlsList LoadDownloadedXmls()
        {
            DownloadedXmlsList downloadedXmls = [];

            try
            {
                if (File.Exists(DownloadedXmlsFilePath))
                {
                    // The file is read as a List of GitHubFileInfo and copied into a
                    // DownloadedXmlsList.
                    var previousEntries = File.ReadAllText(DownloadedXmlsFilePath).XmlDeserialize<List<GitHubFileInfo>>();
                    // Entries whose LocalPath no longer exists are dropped, so a deleted download
                    // disappears from the list on the next load.
                    var validFiles = previousEntries.Where(f => File.Exists(f.LocalPath)).ToList();

                    validFiles.ForEach(downloadedXmls.Add);
                }

                return downloadedXmls;
            }
            catch
            {
                // Any exception is swallowed, and whatever entries were added before the failure
                // are returned.
                return downloadedXmls;
            }
        }

        public static VersionCheckData LoadVersionCheckData()
        {
            // This fresh instance is the result when the file is missing and also when reading or
            // parsing throws.
            VersionCheckData versionData = new();

            try
            {
                if (File.Exists(VersionCheckFilePath))
                {
                    // versionData is replaced only after deserialization returns. A throw here
                    // leaves the default instance for the catch block to return.
                    versionData = File.ReadAllText(VersionCheckFilePath).XmlDeserialize<VersionCheckData>();
                }

                return versionData;
            }
            catch
            {
                return versionData;
            }
        }
    }
}
