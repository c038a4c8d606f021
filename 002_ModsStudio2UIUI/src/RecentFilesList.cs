/*
 * Tracks recently used file paths with their last-use time, rewriting the whole list to an XML
 * file on every Add.
 */
using ModsStudio2Library.Utils .Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ModsStudio2UI .Models;
public class RecentFileEntry
{
    public string AbsolutePath { get; set; }
    public DateTime LastUse { get; set; }
}

public class RecentFilesList : List<RecentFileEntry>
{
    /// <summary>
    /// Paths match by exact string comparison, so differing case gives two entries; a re-added path
    /// moves to the end with a fresh time.
    /// </summary>
    public void Add(string filePath)
    {
        // If the item is already in the list, remove it.
        var itemInList = this .Where(e => e .AbsolutePath == filePath) .FirstOrDefault();
        if( itemInList != null )
            Remove(itemInList);
        
        // base.Add avoids recursing into this overload.
        base.Add(new RecentFileEntry
            {
                AbsolutePath = filePath,
                LastUse = DateTime.Now
            });
        
        // Save the new list.
        Save();
    }
    
    public void Save()
    {
        string xmlString = this .XmlSerialize();
        File.WriteAllText(Filesystem.RecentFilesPath, xmlString);
    }
}
