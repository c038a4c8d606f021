/*
 * Reads and writes a binary model container. A header of counts and section offsets is followed by
 * looks, variants, a material table, part records, variant definition offsets and a raw trailing
 * byte body. Loading checks the first uint, rewinds, then reads every section in file order
 * without seeking to the stored offsets, so it relies on the sections being contiguous and in that
 * order. Saving writes the sections in the same order and records each start position in the
 * header. It then seeks back and writes the header again so the offsets match the new layout. Part
 * and variant definition offsets stay relative to their section start while in memory and are
 * rebased on save.
 */
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Files.ScsMod;

/// <summary>
///     SCS PMC file reader &amp; writer
/// </summary>
public class Pmc
{
    public PMCHeader Header;
    /// <summary>
    /// Every byte after the variant definition table, kept unparsed and written back unchanged.
    /// </summary>
    public List<byte>? DefsBody;
    /// <summary>
    /// Flat table of NoMaterials × NoLooks values in per-look blocks: with 3 materials and 2 looks,
    /// entries 0–2 belong to the first look and entries 3–5 to the second.
    /// </summary>
    public List<uint> Materials;
    public List<PMCPart> Parts;
    public List<PMCLook> Looks;
    public List<PMCVariant> Variants;
    /// <summary>
    /// One entry per variant, each relative to VariantDefsOffset.
    /// </summary>
    public List<uint> VariantDefs;

    /// <summary>
    ///     When creating an empty PMC file, ensure a new library instance variable is created without one of the constructor
    ///     param overloads.
    /// </summary>
    public Pmc()
    {
        Header = new PMCHeader();
        Looks = [];
        Variants = [];
        Materials = [];
        Parts = [];
        VariantDefs = [];
        DefsBody = [];
    }

    public Pmc(BinaryReader br) : this()
    {
        LoadFile(br);
    }

    public Pmc(string path) : this()
    {
        using var br = new BinaryReader(File.Open(path, FileMode.Open));

        LoadFile(br);
    }

    private void LoadFile(BinaryReader br)
    {
        // The magic value is also the header Id, and a mismatch throws before any field is filled.
        if (br.ReadUInt32() != 0x6)
        {
            throw new InvalidOperationException("PMC file magic marker is incorrect!");
        }

        // Rewinds so ReadHeader reads the Id again together with the rest of the header.
        br.BaseStream.Position = 0;

        ReadHeader(br);
        ReadLooks(br);
        ReadVariants(br);
        ReadMaterials(br);
        ReadParts(br);
        ReadVariantDefs(br);
        ReadDefsBody(br);
    }

    #region READ FUNCTIONS

    private void ReadHeader(BinaryReader f)
    {
        Header.Id = f.ReadUInt32();
        Header.NoLooks = f.ReadUInt32();
        Header.NoVariants = f.ReadUInt32();
        Header.NoMaterials = f.ReadUInt32();
        Header.NoParts = f.ReadUInt32();

        Header.LooksOffset = f.ReadUInt32();
        Header.VariantsOffset = f.ReadUInt32();
        Header.MaterialsOffset = f.ReadUInt32();
        Header.PartsOffset = f.ReadUInt32();
        Header.VariantDefsOffset = f.ReadUInt32();
    }

    private void ReadLooks(BinaryReader f)
    {
        for (var i = 0; i < Header.NoLooks; ++i)
        {
            var encodedName = f.ReadUInt64();
            PMCLook look = new()
            {
                EncodedName = encodedName,
                Name = encodedName.DecodeCRC()
            };

            Looks.Add(look);
        }
    }

    private void ReadVariants(BinaryReader f)
    {
        for (var i = 0; i < Header.NoVariants; ++i)
        {
            var encodedName = f.ReadUInt64();
            PMCVariant variant = new()
            {
                EncodedName = encodedName,
                Name = encodedName.DecodeCRC()
            };

            Variants.Add(variant);
        }
    }

    private void ReadMaterials(BinaryReader f)
    {
        Materials = [];
        // The loop count is the product of two header counts, so if either is zero no entries are
        // read.
        for (var i = 0; i < Header.NoMaterials * Header.NoLooks; ++i)
        {
            Materials.Add(f.ReadUInt32());
        }
    }

    private void ReadParts(BinaryReader f)
    {
        for (var i = 0; i < Header.NoParts; ++i)
        {
            PMCPart part = new()
            {
                Edges = f.ReadUInt32(),
                Verts = f.ReadUInt32(),
                VertOffset = f.ReadUInt32() - Header.PartsOffset,
                FaceOffset = f.ReadUInt32() - Header.PartsOffset
            };

            Parts.Add(part);
        }
    }

    private void ReadVariantDefs(BinaryReader f)
    {
        for (var i = 0; i < Header.NoVariants; ++i)
        {
            VariantDefs.Add(f.ReadUInt32() - Header.VariantDefsOffset);
        }
    }

    /// <summary>
    /// Reads one byte at a time until the end of the stream throws EndOfStreamException, which ends
    /// the loop. The body is whatever remains after the header-counted sections.
    /// </summary>
    private void ReadDefsBody(BinaryReader f)
    {
        while (true)
        {
            try
            {
                DefsBody!.Add(f.ReadByte());
            }
            catch (EndOfStreamException)
            {
                break;
            }
        }
    }

    #endregion READ FUNCTIONS

    #region WRITE FUNCTIONS

    /// <summary>
    /// The name is hashed with EncodeCRC, and the first look's material block is duplicated for the
    /// new look. With NoMaterials 3 and 2 looks (6 entries), entries 0–2 are appended, giving 9
    /// entries for 3 looks.
    /// </summary>
    public void AddLook(string Name)
    {
        var encodedName = Name.EncodeCRC();
        PMCLook look = new()
        {
            EncodedName = encodedName,
            Name = Name
        };

        Looks.Add(look);

        Header.NoLooks++;

        // GetRange returns a separate list, so appending to Materials inside the loop does not
        // disturb the enumeration. It throws ArgumentException if Materials holds fewer than
        // NoMaterials entries.
        List<uint> MaterialName = Materials.GetRange(0, (int)Header.NoMaterials);

        foreach (var Material in MaterialName)
        {
            Materials.Add(Material);
        }
    }

    /// <summary>
    /// Ten uints, 40 bytes, in the same order ReadHeader reads them.
    /// </summary>
    private void SaveHeader(BinaryWriter f)
    {
        f.Write(Header.Id);
        f.Write(Header.NoLooks);
        f.Write(Header.NoVariants);
        f.Write(Header.NoMaterials);
        f.Write(Header.NoParts);
        f.Write(Header.LooksOffset);
        f.Write(Header.VariantsOffset);
        f.Write(Header.MaterialsOffset);
        f.Write(Header.PartsOffset);
        f.Write(Header.VariantDefsOffset);
    }

    private void SaveLooks(BinaryWriter f)
    {
        // Each Save method records its section start here, and the header rewrite at the end of
        // SaveFile picks it up.
        Header.LooksOffset = (uint)f.BaseStream.Position;
        foreach (var Look in Looks)
        {
            f.Write(Look.EncodedName);
        }
    }

    private void SaveVariants(BinaryWriter f)
    {
        Header.VariantsOffset = (uint)f.BaseStream.Position;
        foreach (var Variant in Variants)
        {
            f.Write(Variant.EncodedName);
        }
    }

    private void SaveMaterials(BinaryWriter f)
    {
        Header.MaterialsOffset = (uint)f.BaseStream.Position;
        foreach (var Material in Materials)
        {
            f.Write(Material);
        }
    }

    private void SaveParts(BinaryWriter f)
    {
        Header.PartsOffset = (uint)f.BaseStream.Position;
        foreach (var Part in Parts)
        {
            f.Write(Part.Edges);
            f.Write(Part.Verts);
            // Rebased onto the position just recorded, reversing the subtraction done in
            // ReadParts.
            f.Write(Part.VertOffset + Header.PartsOffset);
            f.Write(Part.FaceOffset + Header.PartsOffset);
        }
    }

    private void SaveVariantDefs(BinaryWriter f)
    {
        Header.VariantDefsOffset = (uint)f.BaseStream.Position;
        foreach (var VariantDef in VariantDefs)
        {
            // Same rebasing as for parts, against the new VariantDefsOffset.
            f.Write(VariantDef + Header.VariantDefsOffset);
        }
    }

    private void SaveDefsBody(BinaryWriter f)
    {
        foreach (var Defs in DefsBody!)
        {
            f.Write(Defs);
        }
    }

    /// <summary>
    /// FileMode.Create truncates any existing file. The first header write only reserves 40 bytes,
    /// because the offsets are known only after each section is written.
    /// </summary>
    public void SaveFile(string path)
    {
        using (BinaryWriter f = new(File.Open(path, FileMode.Create)))
        {
            // Counts are written from Header as they stand, so code that changes Looks, Variants,
            // Parts or VariantDefs directly must also update the matching count; only AddLook does
            // this, and only for looks.
            SaveHeader(f);
            SaveLooks(f);
            SaveVariants(f);
            SaveMaterials(f);
            SaveParts(f);
            SaveVariantDefs(f);
            SaveDefsBody(f);

            // Overwrites the reserved 40 bytes with the offsets captured while the sections were
            // written.
            f.BaseStream.Position = 0;
            SaveHeader(f);
        }
    }

    #endregion WRITE FUNCTIONS

    #region STRUCTS

    public class PMCHeader
    {
        public uint Id;
        public uint LooksOffset;
        public uint MaterialsOffset;

        public uint NoLooks;
        public uint NoMaterials;

        public uint NoParts;
        public uint NoVariants;

        public uint PartsOffset;

        public uint VariantDefsOffset;
        public uint VariantsOffset;

        public PMCHeader()
        {
            Id = 0x00;
            NoLooks = 0x00;
            NoVariants = 0x00;
            NoMaterials = 0x00;
            NoParts = 0x00;
            LooksOffset = 0x00;
            VariantsOffset = 0x00;
            MaterialsOffset = 0x00;
            PartsOffset = 0x00;
            VariantDefsOffset = 0x00;
        }
    }

    public class PMCLook
    {
        public ulong EncodedName;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }

    public class PMCVariant
    {
        public ulong EncodedName;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }

    public class PMCPart
    {
        public uint Edges;
        public uint FaceOffset;
        public uint Verts;
        public uint VertOffset;

        public PMCPart()
        {
            Edges = 0x00;
            Verts = 0x00;
            VertOffset = 0x00;
            FaceOffset = 0x00;
        }
    }

    #endregion STRUCTS
}
