// Stand-in for the file-association library (not served): writes and removes a program's file types in
// the Windows registry (HKEY_CLASSES_ROOT), remembering them under HKEY_LOCAL_MACHINE\Software\<company>\<name>.
using AssocSupport.Models;
using Microsoft.Win32;

namespace AssocSupport
{
    public static class AssociationUtility
    {
        private const string FileTypesValue = "FileTypes";

        /// <summary>
        /// Registers every identifier of the program: the extension points at a ProgID named
        /// "&lt;name&gt;.&lt;extension&gt;", whose open command is the identifier's command. False when
        /// nothing could be written (no rights, or not Windows).
        /// </summary>
        public static bool Register(Software software)
        {
            if (!OperatingSystem.IsWindows()) return false;
            try
            {
                var progIds = new List<string>();
                foreach (var identifier in software.Identifiers)
                {
                    var extension = "." + identifier.Type.Extension.TrimStart('.');
                    var progId = $"{software.Name}{extension}";
                    using (var extensionKey = Registry.ClassesRoot.CreateSubKey(extension))
                    {
                        extensionKey.SetValue(null, progId);
                        if (!string.IsNullOrEmpty(identifier.Type.ContentType)) extensionKey.SetValue("Content Type", identifier.Type.ContentType);
                        if (identifier.Type.PerceivedType != PerceivedTypes.None) extensionKey.SetValue("PerceivedType", identifier.Type.PerceivedType.ToString().ToLowerInvariant());
                    }
                    using (var progIdKey = Registry.ClassesRoot.CreateSubKey(progId))
                    {
                        progIdKey.SetValue(null, identifier.Description ?? software.Description ?? string.Empty);
                        var icon = identifier.Icon ?? software.Icon;
                        if (!string.IsNullOrEmpty(icon))
                            using (var iconKey = progIdKey.CreateSubKey("DefaultIcon")) iconKey.SetValue(null, icon);
                        using (var commandKey = progIdKey.CreateSubKey(@"shell\open\command")) commandKey.SetValue(null, identifier.Command.ToString());
                    }
                    progIds.Add(extension + "|" + progId);
                }
                using (var softwareKey = Registry.LocalMachine.CreateSubKey($@"Software\{software.CompanyName}\{software.Name}"))
                    softwareKey.SetValue(FileTypesValue, progIds.ToArray(), RegistryValueKind.MultiString);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Removes the file types that Register recorded for the program. False when there were none.</summary>
        public static bool Unregister(string name, string companyName)
        {
            if (!OperatingSystem.IsWindows()) return false;
            try
            {
                var softwarePath = $@"Software\{companyName}\{name}";
                string[] fileTypes;
                using (var softwareKey = Registry.LocalMachine.OpenSubKey(softwarePath))
                    fileTypes = softwareKey?.GetValue(FileTypesValue) as string[];
                if (fileTypes == null) return false;
                foreach (var fileType in fileTypes)
                {
                    var parts = fileType.Split('|');
                    Registry.ClassesRoot.DeleteSubKeyTree(parts[1], false);
                    using (var extensionKey = Registry.ClassesRoot.OpenSubKey(parts[0]))
                        if (extensionKey?.GetValue(null) as string != parts[1]) continue;
                    Registry.ClassesRoot.DeleteSubKeyTree(parts[0], false);
                }
                Registry.LocalMachine.DeleteSubKeyTree(softwarePath, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
