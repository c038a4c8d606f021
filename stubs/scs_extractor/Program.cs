// Stand-in for the old SCS extractor (scs_extractor.exe <input> <output>), which can't be had here:
// reads a HashFS version 1 archive (the game's .scs format that is not a zip), walks the folders from
// the root listing and writes every file under <output> with its folders. Exit code 0 and nothing on
// standard error on success; a file that is not such an archive gives exit code 1 and a message.
using System.IO.Compression;
using System.Text;
using ModsStudio2Library.Utils.CityHash;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: scs_extractor <input> <output>");
    return 1;
}

using var reader = new BinaryReader(File.OpenRead(args[0]));
if (reader.BaseStream.Length < 20 || reader.ReadUInt32() != 0x23534353 || reader.ReadUInt16() != 1)
{
    Console.Error.WriteLine($"{args[0]} is not a HashFS version 1 archive.");
    return 1;
}

var salt = reader.ReadUInt16();
reader.ReadUInt32(); // hash method, CITY
var count = reader.ReadUInt32();
reader.BaseStream.Position = reader.ReadUInt32();
var entries = new Dictionary<ulong, (long Offset, uint Flags, int Stored)>();
for (var i = 0; i < count; i++)
{
    var hash = reader.ReadUInt64();
    var offset = (long)reader.ReadUInt64();
    var flags = reader.ReadUInt32();
    reader.ReadUInt64(); // CRC-32 and uncompressed size
    entries[hash] = (offset, flags, reader.ReadInt32());
}

byte[] Read(string path)
{
    var entry = entries[CityHash.CityHash64(salt == 0 ? path : salt + path)];
    reader.BaseStream.Position = entry.Offset;
    var data = reader.ReadBytes(entry.Stored);
    if ((entry.Flags & 0x2) == 0)
        return data;
    using var zlib = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress);
    using var plain = new MemoryStream();
    zlib.CopyTo(plain);
    return plain.ToArray();
}

void Walk(string folder)
{
    foreach (var line in Encoding.UTF8.GetString(Read(folder)).Split('\n', StringSplitOptions.RemoveEmptyEntries))
    {
        var name = line.TrimStart('*');
        var path = folder.Length == 0 ? name : folder + "/" + name;
        if (line[0] == '*')
        {
            Walk(path);
            continue;
        }
        var target = Path.Combine(args[1], path);
        Directory.CreateDirectory(Path.GetDirectoryName(target));
        File.WriteAllBytes(target, Read(path));
    }
}

Walk("");
return 0;
