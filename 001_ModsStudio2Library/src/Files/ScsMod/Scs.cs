using ModsStudio2Library.Models.ScsMod;
using ModsStudio2Library.Models.ScsMod.Variables;
using ModsStudio2Library.Utils;
using ModsStudio2Library.Utils.Extensions;
using ModsStudio2Library.Utils.ScsMod;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace ModsStudio2Library.Files.ScsMod
{
    /// <summary>
    /// Provides utilities for creating, extracting, and processing SCS mod archives.
    /// </summary>
    public class Scs
    {
        /// <summary>
        /// Creates an SCS archive from the contents of a directory using the SCS Packer tool.
        /// </summary>
        /// <param name="outputPath">The destination path for the generated .scs file.</param>
        /// <param name="inputPath">The source directory containing the mod files.</param>
        /// <param name="disableCompression">If true, passes the no-compress flag to the packer.</param>
        public static void PackFromFolder(string outputPath, string inputPath, bool disableCompression = false)
        {
            // Fails fast with FileNotFoundException; unlike the extraction path, packing has no
            // fallback tool.
            if (!File.Exists(ApplicationExecutables.SCSPacker))
            {
                throw new FileNotFoundException("SCS Packer executable not found!");
            }

            // Clean up the input path to prevent double slashes in the packer arguments
            inputPath = inputPath.TrimEnd(new char[]
            {
                Path.DirectorySeparatorChar,
                Path.AltDirectorySeparatorChar
            });

            // Output and error are redirected so the packer runs headless; both pipes must be
            // drained or the child can block once a pipe buffer fills.
            var startInfo = new ProcessStartInfo
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                FileName = ApplicationExecutables.SCSPacker,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            // ArgumentList quotes each item separately, so paths with spaces reach the packer
            // intact.
            startInfo.ArgumentList.Add("create");
            // A null output path becomes an empty argument, so the packer gets no usable
            // destination.
            startInfo.ArgumentList.Add(outputPath ?? string.Empty);
            startInfo.ArgumentList.Add("-root");
            startInfo.ArgumentList.Add(inputPath);

            if (disableCompression)
            {
                startInfo.ArgumentList.Add("-nocompress");
            }

            // Execute SCS Packer as a background process
            var p = Process.Start(startInfo);

            // A nonzero packer exit code is reported to the caller as an exception.
            if (p != null)
            {
                // Standard error is drained in the background while standard output is read, so
                // neither pipe can fill and stall the packer.
                var errTask = p.StandardError.ReadToEndAsync();
                p.StandardOutput.ReadToEnd();
                var err = errTask.Result;
                // Blocks until the packer exits, so the archive is complete when this method
                // returns.
                p.WaitForExit();

                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("SCS Packer failed: " + err);
                }
            }
        }

        /// <summary>
        /// Scans an archive for vehicle definitions and extracts their core data along with attached cabins and accessories.
        /// </summary>
        /// <param name="inputPath">The path to the .scs archive to scan.</param>
        /// <returns>A list of extracted vehicle variables including their respective accessories and variants.</returns>
        public static List<ScsVehicleVariable> ExtractVehiclesFromMod(string inputPath)
        {
            var vehicles = new List<ScsVehicleVariable>();
            var authorName = string.Empty;

            // Entries are read in place; the archive stays open until the method returns, so every
            // entry Open call below must happen before then.
            using var archive = ZipFile.OpenRead(inputPath);

            // Locate and parse the mod author from the manifest file
            var manifest = archive.Entries.Where(e => e.FullName == "manifest.sii").FirstOrDefault();

            if (manifest != null)
            {
                // The author is read once and copied into every vehicle and trailer; without a
                // manifest it stays empty.
                authorName = DataExtractor.GetAuthor(manifest.Open());
            }

            // Process all truck definitions
            var vehicleData = archive.Entries.Where(e => e.Name == "data.sii").Where(e => e.FullName.StartsWith("def/vehicle/truck/"));

            // Only data.sii files under def/vehicle/truck/ count as trucks; each folder yields one
            // vehicle.
            foreach (var vehicle in vehicleData)
            {
                var vehicleVariable = new ScsVehicleVariable
                {
                    AccessoryItems = new(),
                    VehicleAuthor = authorName,
                    VehicleVariants = new(),
                    VehicleType = ScsVehicleType.AllTrucks
                };
                // Base data must be loaded before cabins and accessories are attached to the same
                // variable.
                DataExtractor.UpdateTruckBaseData(vehicleVariable, vehicle.Open());

                // Parse cabins located within the specific mod subdirectory
                var cabPath = vehicle.FullName.Replace("data.sii", "cabin/");
                // cabPath is the sibling cabin/ folder. For def/vehicle/truck/abc/data.sii it is
                // def/vehicle/truck/abc/cabin/, and every entry under it, including nested ones,
                // is parsed.
                var cabData = archive.Entries.Where(e => e.FullName.StartsWith(cabPath));

                // Replace swaps every "data.sii" in the full name, not just the file name, so a
                // folder holding that text also changes the lookup prefix.
                foreach (var cab in cabData)
                {
                    DataExtractor.AddCabinToTruck(vehicleVariable, cab.Open());
                }

                // Extract attached accessories for the current vehicle
                var accessoriesPath = vehicle.FullName.Replace("data.sii", "accessory/");
                var accessoriesData = archive.Entries.Where(e => e.FullName.StartsWith(accessoriesPath));

                foreach (var accessory in accessoriesData)
                {
                    DataExtractor.AddAccessoryToVehicle(vehicleVariable, accessory.Open());
                }

                vehicles.Add(vehicleVariable);
            }

            // Process all trailer definitions
            var trailerData = archive.Entries.Where(e => e.Name == "data.sii").Where(e => e.FullName.StartsWith("def/vehicle/trailer_owned/"));

            // Trailers follow the same layout under def/vehicle/trailer_owned/, with body/ instead
            // of cabin/.
            foreach (var trailer in trailerData)
            {
                var trailerVariable = new ScsVehicleVariable
                {
                    AccessoryItems = new(),
                    VehicleAuthor = authorName,
                    VehicleVariants = new(),
                    VehicleType = ScsVehicleType.Trailers
                };
                DataExtractor.UpdateTrailerBaseData(trailerVariable, trailer.Open());

                // Parse trailer bodies
                var bodyPath = trailer.FullName.Replace("data.sii", "body/");
                var bodyData = archive.Entries.Where(e => e.FullName.StartsWith(bodyPath));

                foreach (var body in bodyData)
                {
                    DataExtractor.AddBodyToTrailer(trailerVariable, body.Open());
                }

                var accessoriesPath = trailer.FullName.Replace("data.sii", "accessory/");
                var accessoriesData = archive.Entries.Where(e => e.FullName.StartsWith(accessoriesPath));

                foreach (var accessory in accessoriesData)
                {
                    DataExtractor.AddAccessoryToVehicle(trailerVariable, accessory.Open());
                }

                vehicles.Add(trailerVariable);
            }

            // Trucks always come before trailers in the list; an archive with no matches returns
            // an empty list.
            return vehicles;
        }

        /// <summary>
        /// Copies a directory to the output location for Steam Workshop uploads.
        /// </summary>
        /// <param name="inputDirectoryPath">The source directory to copy.</param>
        /// <param name="outputPath">The destination directory for the workshop files.</param>
        /// <remarks>This method currently copies the directory as-is without applying packing.</remarks>
        public static bool PackForWorkshop(string inputDirectoryPath, string outputPath)
        {
            // Always returns true; a failed copy surfaces only as an exception from CopyDirectory.
            new DirectoryInfo(inputDirectoryPath).CopyDirectory(outputPath, true);
            return true;
        }

        /// <summary>
        /// Packs a directory into an SCS file using either ZIP compression or the SCS Packer utility.
        /// </summary>
        /// <param name="inputDirectoryPath">The source directory to package.</param>
        /// <param name="outputPath">The destination path for the resulting file.</param>
        /// <param name="compressionLevel">The desired compression level.</param>
        /// <param name="useScsPacker">If true, utilizes the external SCS Packer executable instead of standard ZIP.</param>
        public static bool Pack(string inputDirectoryPath, string outputPath, CompressionLevel compressionLevel, bool useScsPacker)
        {
            // Removes any old output first, because ZipFile.CreateFromDirectory throws if the
            // destination file exists.
            if (File.Exists(outputPath))
            {
                File.Delete(outputPath);
            }

            if (useScsPacker)
            {
                // The packer only has compressed and uncompressed modes, so every level other than
                // NoCompression packs with compression.
                PackFromFolder(outputPath, inputDirectoryPath, (compressionLevel == CompressionLevel.NoCompression));
            }
            else
            {
                // The false argument keeps the source folder name out of entry paths, so files sit
                // at the archive root as the game expects.
                ZipFile.CreateFromDirectory(inputDirectoryPath, outputPath, compressionLevel, false);
            }

            return true;
        }

        /// <summary>
        /// Extracts an SCS mod file using internal tools with multiple fallback methods.
        /// </summary>
        /// <param name="inputPath">The source .scs file.</param>
        /// <param name="outputPath">The destination directory for extracted files.</param>
        /// <returns>True if extraction succeeds via any method; otherwise, false.</returns>
        public static bool ExtractToFolder(string inputPath, string outputPath)
        {
            // Input and output are checked before any tool runs, so bad paths throw instead of
            // returning false.
            if (string.IsNullOrWhiteSpace(inputPath) || !File.Exists(inputPath))
                throw new FileNotFoundException("Input file not found.", inputPath);

            if (string.IsNullOrWhiteSpace(outputPath))
                throw new ArgumentException("Output path is required.", nameof(outputPath));

            // Clean up the output path
            outputPath = outputPath.TrimEnd(
                Path.DirectorySeparatorChar,
                Path.AltDirectorySeparatorChar);

            // The destination is created up front, so every extractor below writes into a folder
            // that already exists.
            Directory.CreateDirectory(outputPath);

            // ============================================================
            // 1. PRIMARY: SCS Packer
            // ============================================================
            if (TryExtractWithPacker(inputPath, outputPath))
                return true;

            // ============================================================
            // 2. SECONDARY: old SCS extractor
            // ============================================================
            if (TryExtractWithExtractor(inputPath, outputPath))
                return true;

            // ============================================================
            // 3. FINAL: ZIP extraction fallback
            // ============================================================
            return TryExtractZipFile(inputPath, outputPath);
        }

        /// <summary>
        /// Attempts to extract an SCS mod file as a standard ZIP archive.
        /// </summary>
        /// <param name="inputPath">The source .scs file.</param>
        /// <param name="outputPath">The destination directory for extracted files.</param>
        /// <returns>True if extraction succeeds; otherwise, false.</returns>
        public static bool TryExtractZipFile(string inputPath, string outputPath)
        {
            try
            {
                // Overwrite is true, so files left by an earlier, partly failed extractor are
                // replaced instead of making this step throw.
                ZipFile.ExtractToDirectory(inputPath, outputPath, true);
                return true;
            }
            catch (Exception)
            {
                // Any failure, including a corrupt or non-ZIP archive, turns into false, ending
                // the fallback chain.
                return false;
            }
        }

        /// <summary>
        /// Attempts to extract an SCS mod file using the SCS Packer executable.
        /// </summary>
        /// <param name="inputPath">The source .scs file.</param>
        /// <param name="outputPath">The destination directory for extracted files.</param>
        /// <returns>True if extraction succeeds; otherwise, false.</returns>
        public static bool TryExtractWithPacker(string inputPath, string outputPath)
        {
            // A missing tool returns false instead of throwing, so ExtractToFolder moves on to the
            // next method.
            if (!File.Exists(ApplicationExecutables.SCSPacker))
                return false;

            return RunTool(ApplicationExecutables.SCSPacker, "extract", inputPath, "-root", outputPath);
        }

        /// <summary>
        /// Attempts to extract an SCS mod file using the old SCS extractor executable.
        /// </summary>
        /// <param name="inputPath">The source .scs file.</param>
        /// <param name="outputPath">The destination directory for extracted files.</param>
        /// <returns>True if extraction succeeds; otherwise, false.</returns>
        public static bool TryExtractWithExtractor(string inputPath, string outputPath)
        {
            // The old extractor takes plain positional arguments, with no verbs or flags.
            if (!File.Exists(ApplicationExecutables.SCSExtractorOld))
                return false;

            // Arguments: <input> <output>
            return RunTool(ApplicationExecutables.SCSExtractorOld, inputPath, outputPath);
        }

        /// <summary>
        /// Executes an external command-line tool.
        /// </summary>
        /// <param name="exe">Path to the executable.</param>
        /// <param name="args">Arguments to pass to the executable.</param>
        /// <returns>True if the process completes with a successful exit code; otherwise, false.</returns>
        private static bool RunTool(string exe, params string[] args)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = exe,
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            foreach (var arg in args)
            {
                // Null arguments become empty strings, since ArgumentList cannot hold null.
                startInfo.ArgumentList.Add(arg ?? string.Empty);
            }

            // Process.Start can return null; that counts as a failed attempt, not an error.
            using var p = Process.Start(startInfo);

            if (p == null)
                return false;

            var errTask = p.StandardError.ReadToEndAsync();
            p.StandardOutput.ReadToEnd();
            var err = errTask.Result;
            p.WaitForExit();

            // Success also requires an empty error stream, so a tool that exits with 0 but prints
            // warnings counts as failed.
            return (p.ExitCode == 0 && string.IsNullOrWhiteSpace(err));
        }
    }
}
