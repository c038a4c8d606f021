namespace VelmeTec.Utils
{
    /// <summary>
    /// Class for file and folder paths
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// File Path for NorsaNix 2 License Activation File
        /// </summary>
        public static string LicenseActivationFile => NorsaNix2DocsFolder + "UserData.m2b";

        /// <summary>
        /// File Path for NorsaNix 2 Docs folder
        /// </summary>
        public static string NorsaNix2DocsFolder => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\NorsaNix 2\\";

        /// <summary>
        /// File Path for NorsaNix 2 Options folder
        /// </summary>
        public static string OptionsFolder => NorsaNix2DocsFolder + "Options\\";
    }
}
