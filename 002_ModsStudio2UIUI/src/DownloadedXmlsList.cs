/*
 * A thread-safe bag of GitHub file records that writes itself out as XML to a fixed path.
 */
using ModsStudio2Library.Utils .Extensions;

namespace ModsStudio2UI .Utils;

using ModsStudio2Library.Utils.GitHub;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;

public class DownloadedXmlsList : ConcurrentBag<GitHubFileInfo>
{
    public void Save()
    {
        // Takes a list snapshot to serialize, then overwrites the whole file.
        string xmlString = this.ToList().XmlSerialize();
        File.WriteAllText(Filesystem.DownloadedXmlsFilePath, xmlString);
    }
}
