/*
 * Carries an exit code, the captured output text and an export folder path.
 */
namespace ModsStudio2UI.UI.DataElements
{
    public class ExportResult
    {
        public int ExitCode { get; set; }
        public string Output { get; set; }
        public string ExportFolder { get; set; }
    }
}
