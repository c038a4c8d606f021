// Stand-in for the file-association library's models (not served): a program and the file types it opens.
namespace AssocSupport.Models
{
    /// <summary>How the shell classes a file type.</summary>
    public enum PerceivedTypes
    {
        None,
        Text,
        Image,
        Audio,
        Video,
        Compressed,
        Document,
        System,
        Application
    }

    /// <summary>A program and the programmatic identifiers (file types) it registers.</summary>
    public class Software
    {
        public string Name { get; set; }

        public string CompanyName { get; set; }

        public string Description { get; set; }

        /// <summary>Icon path, as the registry's DefaultIcon takes it.</summary>
        public string Icon { get; set; }

        public List<ProgrammaticID> Identifiers { get; } = new List<ProgrammaticID>();
    }

    /// <summary>One file type of a program and the command that opens it.</summary>
    public class ProgrammaticID
    {
        public FileType Type { get; set; }

        public ShellCommand Command { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }
    }

    public class FileType
    {
        /// <summary>The extension, with or without its leading dot.</summary>
        public string Extension { get; set; }

        public string ContentType { get; set; }

        public PerceivedTypes PerceivedType { get; set; }
    }

    /// <summary>The program and its argument (%1 is the file) of the open verb.</summary>
    public class ShellCommand
    {
        public string Path { get; set; }

        public string Argument { get; set; }

        public override string ToString() => $"\"{Path}\" \"{Argument}\"";
    }
}
