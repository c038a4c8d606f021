/*
 * Writes a small HashFS archive into memory and saves it as game.scs. The archive has a header,
 * the file data, and an entry table sorted by the CityHash64 of each path. Directory entries (flag
 * 1) list their children, and the "def" entry names a subfolder. The test then checks that
 * Scs.ExtractToFolder recreates the folder tree and inflates the zlib entry.
 */
using System.IO.Compression;
using System.Text;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Utils.CityHash;

namespace ModsStudio2.Tests.Library;

public class ScsExtractTests
{
    [Fact]
    public void ExtractToFolder_HashFsArchive_WritesFilesWithFolders()
    {
        // A HashFS v1 archive (formats/hashfs.md): root listing, a stored file, a subfolder with a stored and a compressed file.
        var items = new (String Path, String Text, UInt32 Flags)[]
        {
            ("", "manifest.sii\n*def\n", 1), ("manifest.sii", "mod", 0),
            ("def", "a.sii\nb.sii\n", 1), ("def/a.sii", "stored", 0), ("def/b.sii", "compressed compressed", 2),
        };
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // The header holds two 32-bit magic values, 16-bit fields 1 and 0, and the entry count. It
        // ends with a placeholder at byte 16 (4+2+2+4+4) for the table offset, which is patched
        // once the table's position is known.
        w.Write(0x23534353u); w.Write((UInt16)1); w.Write((UInt16)0); w.Write(0x59544943u); w.Write(items.Length); w.Write(0u);
        // A SortedDictionary keyed by path hash makes the table come out in ascending hash order.
        var table = new SortedDictionary<UInt64, (Int64 Offset, UInt32 Flags, Int32 Size, Int32 Stored)>();
        foreach (var (path, text, flags) in items)
        {
            var data = Encoding.UTF8.GetBytes(text);
            var stored = new MemoryStream();
            // Flag 2 entries go through ZLibStream, and disposing it flushes the compressed bytes
            // into stored. ToArray still works on a disposed MemoryStream.
            using (var s = flags == 2 ? new ZLibStream(stored, CompressionLevel.Optimal) : (Stream)stored) s.Write(data);
            // Each entry keeps its data offset, its flags, the original length and the stored
            // length. These differ only for the compressed entry.
            table[CityHash.CityHash64(path)] = (ms.Position, flags, data.Length, stored.ToArray().Length);
            w.Write(stored.ToArray());
        }
        var tableOffset = (UInt32)ms.Position;
        // Each table entry is 32 bytes: the hash, a 64-bit offset, the flags, a zero, the size and
        // the stored size.
        foreach (var (hash, e) in table) { w.Write(hash); w.Write(e.Offset); w.Write(e.Flags); w.Write(0u); w.Write(e.Size); w.Write(e.Stored); }
        // The writer jumps back to byte 16 to fill in the table offset.
        ms.Position = 16; w.Write(tableOffset);
        var dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllBytes(Path.Combine(dir, "game.scs"), ms.ToArray());

        Assert.True(Scs.ExtractToFolder(Path.Combine(dir, "game.scs"), Path.Combine(dir, "out")));
        Assert.Equal("mod", File.ReadAllText(Path.Combine(dir, "out", "manifest.sii")));
        Assert.Equal("stored", File.ReadAllText(Path.Combine(dir, "out", "def", "a.sii")));
        Assert.Equal("compressed compressed", File.ReadAllText(Path.Combine(dir, "out", "def", "b.sii")));
    }
}
