/*
 * Reads and writes a binary model descriptor. A header of counts and offsets is followed by looks,
 * variants, visibility links, visibility definitions, per-variant visibility lists and a material
 * section. That section holds an offset table pointing into a block of zero-terminated paths.
 * Loading validates the first uint, rewinds and reads the sections one after another, seeking only
 * to follow material path offsets. Saving writes the sections in the same order, stores each start
 * position in the header, rebuilds the material offsets and string block from MatPaths, and
 * finally rewrites the header at the start of the file. Header counts are written as stored,
 * except NoMaterials, which is recomputed on save.
 */
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Files.ScsMod;

/// <summary>
///     SCS PMD file reader &amp; writer
/// </summary>
public class Pmd
{
    public List<PMDVisibilityDefinition> VisibilityDefinitions;
    public PMDHeader Header;
    public List<PMDLook> Looks;
    /// <summary>
    /// After loading, Offsets holds absolute file positions parallel to MatPaths. On save, Offsets
    /// is rebuilt as positions relative to the string block.
    /// </summary>
    public PMDMaterials Materials;
    public List<PMDVariant> Variants;
    public List<PMDVisibilityLink> VisibilityLinks;
    public List<PMDVisibilityVariant> VisibilityVariants;

    /// <summary>
    ///     When creating an empty PMD file, ensure a new library instance variable is created without one of the constructor
    ///     param overloads.
    /// </summary>
    public Pmd()
    {
        Header = new PMDHeader();
        Looks = [];
        Variants = [];
        VisibilityLinks = [];
        VisibilityDefinitions = [];
        VisibilityVariants = [];
        Materials = new PMDMaterials();
    }

    public Pmd(BinaryReader br) : this()
    {
        LoadFile(br);
    }

    public Pmd(string path) : this()
    {
        using var br = new BinaryReader(File.Open(path, FileMode.Open));

        LoadFile(br);
    }

    private void LoadFile(BinaryReader br)
    {
        // Resetting to 0 means a reader handed over mid-stream still starts at the header.
        br.BaseStream.Position = 0;

        if (br.ReadUInt32() != 0x4)
        {
            throw new InvalidOperationException("PMD file magic marker is incorrect!");
        }

        // Rewinds so ReadHeader reads the Id again as part of the header.
        br.BaseStream.Position = 0;

        ReadHeader(br);
        ReadLooks(br);
        ReadVariants(br);
        ReadVisibilityLinks(br);
        ReadVisibilityDefinitions(br);
        ReadVisibilityVariants(br);
        ReadMaterials(br);
    }

    #region READ FUNCTIONS

    /// <summary>
    /// Sixteen uints, 64 bytes; SaveHeader must keep this exact order.
    /// </summary>
    private void ReadHeader(BinaryReader f)
    {
        Header.Id = f.ReadUInt32();
        Header.NoMaterials = f.ReadUInt32();
        Header.NoLooks = f.ReadUInt32();
        Header.NoParts = f.ReadUInt32();
        Header.NoVariants = f.ReadUInt32();
        Header.NoVisibLinks = f.ReadUInt32();
        Header.NoVisibDefs = f.ReadUInt32();
        Header.NoVariantsVisib = f.ReadUInt32();
        Header.MatBlockSize = f.ReadUInt32();

        Header.LooksOffset = f.ReadUInt32();
        Header.VariantsOffset = f.ReadUInt32();
        Header.VisibLinksOffset = f.ReadUInt32();
        Header.VariantsVisibOffset = f.ReadUInt32();
        Header.VisibDefsOffset = f.ReadUInt32();
        Header.MatDefsOffset = f.ReadUInt32();
        Header.MatBlockOffset = f.ReadUInt32();
    }

    private void ReadLooks(BinaryReader f)
    {
        for (var i = 0; i < Header.NoLooks; ++i)
        {
            var encodedName = f.ReadUInt64();
            PMDLook look = new()
            {
                EncodedName = encodedName,
                Name = encodedName.DecodeCRC()
            };

            Looks.Add(look);
        }
    }

    private void ReadMaterials(BinaryReader f)
    {
        Materials.Offsets = new List<uint>();
        // The offset table is read at the current position, straight after the visibility
        // variants, rather than by seeking to MatDefsOffset. It holds NoMaterials × NoLooks
        // entries, so 3 materials and 2 looks give 6 entries.
        for (var i = 0; i < Header.NoMaterials * Header.NoLooks; ++i)
        {
            Materials.Offsets.Add(f.ReadUInt32());
        }

        // With no offsets, MatPaths keeps the list it already had, which is empty after
        // construction.
        if (Materials.Offsets.Count == 0)
        {
            return;
        }

        Materials.MatPaths = new List<string>();

        foreach (var o in Materials.Offsets)
        {
            // Each offset is absolute from the file start. The path is collected character by
            // character until a zero character, and the stream is left after the last path read.
            f.BaseStream.Seek(o, SeekOrigin.Begin);
            var materialPath = "";
            var currChar = f.ReadChar();
            while (currChar != 0)
            {
                materialPath += currChar;
                currChar = f.ReadChar();
            }

            Materials.MatPaths.Add(materialPath);
        }
    }

    private void ReadVariants(BinaryReader f)
    {
        for (var i = 0; i < Header.NoVariants; ++i)
        {
            var encodedName = f.ReadUInt64();
            PMDVariant variant = new()
            {
                EncodedName = encodedName,
                Name = encodedName.DecodeCRC()
            };

            Variants.Add(variant);
        }
    }

    private void ReadVisibilityDefinitions(BinaryReader f)
    {
        for (var i = 0; i < Header.NoVisibDefs; ++i)
        {
            var encodedName = f.ReadUInt64();
            PMDVisibilityDefinition visibilityDefinition = new()
            {
                EncodedName = encodedName,
                Name = encodedName.DecodeCRC(),
                Num1 = f.ReadUInt32(),
                Num2 = f.ReadUInt32()
            };
            VisibilityDefinitions.Add(visibilityDefinition);
        }
    }

    private void ReadVisibilityLinks(BinaryReader f)
    {
        for (var i = 0; i < Header.NoVisibLinks; ++i)
        {
            PMDVisibilityLink visibilityLink = new()
            {
                FromLink = f.ReadUInt32(),
                ToLink = f.ReadUInt32()
            };

            VisibilityLinks.Add(visibilityLink);
        }
    }

    /// <summary>
    /// A matrix of NoVariants rows by NoVisibDefs columns: 2 variants and 3 definitions read 6
    /// uints. NoVariantsVisib is not used to size it.
    /// </summary>
    private void ReadVisibilityVariants(BinaryReader f)
    {
        for (var i = 0; i < Header.NoVariants; ++i)
        {
            PMDVisibilityVariant visibilityVariant = new()
            {
                VisibList = []
            };

            for (var x = 0; x < Header.NoVisibDefs; ++x)
            {
                visibilityVariant.VisibList.Add(f.ReadUInt32());
            }

            VisibilityVariants.Add(visibilityVariant);
        }
    }

    #endregion READ FUNCTIONS

    #region WRITE FUNCTIONS

    /// <summary>
    /// Only the look and NoLooks change. SaveMaterials derives NoMaterials as MatPaths.Count /
    /// NoLooks, so matching paths need to be added to Materials.MatPaths as well.
    /// </summary>
    public void AddLook(string Name)
    {
        var encodedName = Name.EncodeCRC();
        PMDLook look = new()
        {
            EncodedName = encodedName,
            Name = Name
        };

        Looks.Add(look);

        Header.NoLooks++;
    }

    private void SaveHeader(BinaryWriter f)
    {
        f.Write(Header.Id);
        f.Write(Header.NoMaterials);
        f.Write(Header.NoLooks);
        f.Write(Header.NoParts);
        f.Write(Header.NoVariants);
        f.Write(Header.NoVisibLinks);
        f.Write(Header.NoVisibDefs);
        f.Write(Header.NoVariantsVisib);
        f.Write(Header.MatBlockSize);
        f.Write(Header.LooksOffset);
        f.Write(Header.VariantsOffset);
        f.Write(Header.VisibLinksOffset);
        f.Write(Header.VariantsVisibOffset);
        f.Write(Header.VisibDefsOffset);
        f.Write(Header.MatDefsOffset);
        f.Write(Header.MatBlockOffset);
    }

    private void SaveLooks(BinaryWriter f)
    {
        // The start position is recorded for the header rewrite at the end of SaveFile; the other
        // Save methods do the same.
        Header.LooksOffset = (uint)f.BaseStream.Position;
        foreach (var look in Looks)
        {
            f.Write(look.EncodedName);
        }
    }

    private void SaveMaterials(BinaryWriter f)
    {
        Materials.Offsets.Clear();        // Offsets are rebuilt from the current material paths
        var currentOffsetLenght = ""; // Concatenated material block, "|" marks the end of each path
        foreach (var mat in Materials.MatPaths)
        {
            // Offsets count characters from the block start: paths "a.mat" and "bb.mat" give
            // offsets 0 and 6 and the block "a.mat|bb.mat|" of length 13.
            Materials.Offsets.Add((uint)currentOffsetLenght.Length);
            currentOffsetLenght += mat + "|";
        }

        Header.MatDefsOffset = (uint)f.BaseStream.Position;
        // The string block begins right after the offset table, at 4 bytes per entry. At position
        // 200 with 2 paths it begins at 208, so the table holds 208 and 214.
        var matBlock = (uint)f.BaseStream.Position + (uint)(Materials.Offsets.Count * 4);
        foreach (var mat in Materials.Offsets)
        {
            f.Write(matBlock + mat);
        }

        Header.NoMaterials = (uint)Materials.MatPaths.Count;

        // if the number of looks in the file are greater than 0, the number of materials is the number of materials divided by the number of looks
        if (Header.NoLooks > 0)
        {
            // Integer division: 6 paths and 2 looks give 3, and 7 paths give 3 as well.
            Header.NoMaterials = (uint)(Materials.MatPaths.Count / Header.NoLooks);
        }

        Header.MatBlockOffset = (uint)f.BaseStream.Position;
        // The size includes one terminator per path. BinaryWriter.Write(char) encodes with the
        // writer's encoding, UTF-8 by default, so an ASCII path takes one byte per character.
        Header.MatBlockSize = (uint)currentOffsetLenght.Length;
        // write each character individually, except for "|", which is \0
        foreach (var c in currentOffsetLenght)
        {
            f.Write(c == '|' ? '\0' : c);
        }
    }

    private void SaveVariants(BinaryWriter f)
    {
        Header.VariantsOffset = (uint)f.BaseStream.Position;
        foreach (var variant in Variants)
        {
            f.Write(variant.EncodedName);
        }
    }

    private void SaveVisibilityDefinitions(BinaryWriter f)
    {
        Header.VisibDefsOffset = (uint)f.BaseStream.Position;
        foreach (var visibilityDefinition in VisibilityDefinitions)
        {
            f.Write(visibilityDefinition.EncodedName);
            f.Write(visibilityDefinition.Num1);
            f.Write(visibilityDefinition.Num2);
        }
    }

    private void SaveVisibilityLinks(BinaryWriter f)
    {
        Header.VisibLinksOffset = (uint)f.BaseStream.Position;
        foreach (var visibilityLink in VisibilityLinks)
        {
            f.Write(visibilityLink.FromLink);
            f.Write(visibilityLink.ToLink);
        }
    }

    private void SaveVisibilityVariants(BinaryWriter f)
    {
        // Rows are written back to back with no separator, matching the fixed-size matrix
        // ReadVisibilityVariants expects.
        Header.VariantsVisibOffset = (uint)f.BaseStream.Position;
        // write all the visibilities for each variant right after each other
        foreach (var visibilityVariant in VisibilityVariants)
        {
            foreach (var visibility in visibilityVariant.VisibList)
            {
                f.Write(visibility);
            }
        }
    }

    /// <summary>
    /// Sections go out in the order LoadFile reads them, so the material offset table follows the
    /// visibility variants directly, where ReadMaterials looks for it. FileMode.Create truncates
    /// any existing file.
    /// </summary>
    public void SaveFile(string path)
    {
        using (BinaryWriter f = new(File.Open(path, FileMode.Create)))
        {
            // This first header write only reserves 64 bytes, because the offsets are not yet
            // known.
            SaveHeader(f);
            SaveLooks(f);
            SaveVariants(f);
            SaveVisibilityLinks(f);
            SaveVisibilityDefinitions(f);
            SaveVisibilityVariants(f);
            SaveMaterials(f);

            f.BaseStream.Position = 0; // Back to start
            SaveHeader(f); // Rewrite Header with NoParts, etc...
        }
    }

    #endregion WRITE FUNCTIONS

    #region STRUCTS

    public class PMDHeader
    {
        public uint Id,
            LooksOffset,
            MatBlockSize,
            MatBlockOffset,
            MatDefsOffset,
            NoLooks,
            NoMaterials,
            NoParts,
            NoVisibDefs,
            NoVariantsVisib,
            NoVariants,
            NoVisibLinks,
            VariantsOffset,
            VisibLinksOffset,
                VariantsVisibOffset,
            VisibDefsOffset;

        public PMDHeader()
        {
            // Defaults to the marker value LoadFile accepts, so a new empty instance saves a file
            // that loads back.
            Id = 0x4;
            NoLooks = 0x0;
            NoParts = 0x0;
            NoVariants = 0x0;
            NoVisibDefs = 0x0;
            NoVariantsVisib = 0x0;
            MatBlockSize = 0x0;
            LooksOffset = 0x0;
            VariantsOffset = 0x0;
            VisibLinksOffset = 0x0;
            VisibDefsOffset = 0x0;
        }
    }

    public class PMDLook
    {
        public ulong EncodedName;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Offsets has one entry per path; after load both lists follow the NoMaterials × NoLooks order
    /// of the file.
    /// </summary>
    public class PMDMaterials
    {
        public List<string> MatPaths = [];

        public List<uint> Offsets = [];
    }

    public class PMDVariant
    {
        public ulong EncodedName;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }

    public class PMDVisibilityDefinition
    {
        public ulong EncodedName;
        public string Name;
        public uint Num1;
        public uint Num2;

        public override string ToString()
        {
            return Name;
        }
    }

    public class PMDVisibilityLink
    {
        public uint FromLink;
        public uint ToLink;
    }

    public class PMDVisibilityVariant
    {
        /// <summary>
        /// One uint per visibility definition, in the order of VisibilityDefinitions.
        /// </summary>
        public List<uint> VisibList;
    }

    #endregion STRUCTS
}
