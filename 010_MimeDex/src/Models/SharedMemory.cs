using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;

namespace MimeDex.Models
{
    /// <summary>
    /// Reads the telemetry shared memory (TelemetryLayout) that the game's plug-in writes. On
    /// Windows this is the named map. Where named maps do not exist, the map is a file: the path in
    /// the MIMEDEX_MAP_FILE environment variable, or else the map's name in the temp folder.
    /// </summary>
    public class SharedMemory
    {
        public const string MapFileSetting = "MIMEDEX_MAP_FILE";

        private MemoryMappedViewAccessor _view;

        public bool Hooked { get; private set; }
        public Exception HookException { get; private set; }

        /// <summary>
        /// The file that holds the map where named maps do not exist; "Local\MS2Telemetry" gives
        /// MS2Telemetry in the temp folder unless the setting names a path.
        /// </summary>
        public static string MapFilePath(string map)
        {
            var path = Environment.GetEnvironmentVariable(MapFileSetting);
            return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), map.Substring(map.LastIndexOf('\\') + 1)) : path;
        }

        public void Connect(string map)
        {
            try
            {
                MemoryMappedFile file;
                if (OperatingSystem.IsWindows())
                {
                    file = MemoryMappedFile.OpenExisting(map, MemoryMappedFileRights.Read);
                }
                else
                {
                    var stream = new FileStream(MapFilePath(map), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    file = MemoryMappedFile.CreateFromFile(stream, null, 0, MemoryMappedFileAccess.Read, HandleInheritability.None, false);
                }

                _view = file.CreateViewAccessor(0, 0, MemoryMappedFileAccess.Read);
                Hooked = true;
            }
            catch (Exception e)
            {
                HookException = e;
            }
        }

        /// <summary>
        /// Reads the map into a new snapshot; null when not hooked or the map is shorter than the
        /// layout.
        /// </summary>
        public T Update<T>() where T : class
        {
            if (!Hooked || _view.Capacity < Unsafe.SizeOf<TelemetryLayout>())
            {
                return null;
            }

            _view.Read(0, out TelemetryLayout layout);
            return new ScsTelemetry(layout) as T;
        }
    }
}
