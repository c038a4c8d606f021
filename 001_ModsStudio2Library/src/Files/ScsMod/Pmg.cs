/*
 * Reads an SCS PMG model file into lists of bones, parts, locators (Dummies) and pieces (Models),
 * with each piece's vertices and triangles. The constructor opens the file and passes the reader
 * to LoadFile. LoadFile checks the leading version word, reads the header, and then reads each
 * section by seeking to the offsets and counts the header gives. Two layouts are read: ReadHeader
 * and ReadModels switch field positions and record sizes on the version. Vertex attributes are
 * fetched by seeking to each attribute's offset plus a per-vertex stride built from which
 * attributes are present.
 */
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Files.ScsMod;

/// <summary>
///     SCS PMG file reader
/// </summary>
public class Pmg
{
    public PMGHeader PmgHeader;
    public List<Bone> Bones;
    public List<Dummy> Dummies;
    public List<Model> Models;
    public List<Part> Parts;

    /// <summary>
    /// The reader and its stream are disposed when the constructor ends, including when LoadFile
    /// throws, so a failed read leaves no open handle and yields no Pmg.
    /// </summary>
    public Pmg(string path)
    {
        PmgHeader = new PMGHeader();
        Bones = [];
        Dummies = [];
        Models = [];
        Parts = [];

        using var br = new BinaryReader(File.OpenRead(path));

        LoadFile(br);
    }

    private void LoadFile(BinaryReader br)
    {
        // The first uint holds the version byte followed by "gmP". Only the versions whose layout is
        // known are read: 0x13 (V1_4) and 0x15 (V1_5).
        var version = br.ReadUInt32();
        // A word that is not one of the PMGVersion values fails here, before any other byte is
        // read.
        if (!Enum.IsDefined(typeof(PMGVersion), (int)version))
        {
            throw new InvalidOperationException("PMG file magic marker is incorrect!");
        }

        PmgHeader.PMGVersion = (PMGVersion)version;
        // V1_3 passes the defined-value check above but its layout is not read, so it is rejected
        // separately.
        if (PmgHeader.PMGVersion == PMGVersion.V1_3)
        {
            throw new InvalidOperationException("PMG version " + PmgHeader.PMGVersion + " is not supported!");
        }

        // Unlike PMD, every section is read at the absolute offset stored in the header.
        ReadHeader(br);
        // ReadHeader must run first because every later read takes its counts and offsets from
        // PmgHeader; the four section reads each seek on their own, so their order among
        // themselves does not change the result.
        ReadBones(br);
        ReadParts(br);
        ReadDummies(br);
        ReadModels(br);
    }

    #region READ FUNCTIONS

    private void ReadHeader(BinaryReader f)
    {
        // isV13 is true for V1_4, the 0x13 layout; every other accepted version takes the 0x15
        // positions.
        var isV13 = PmgHeader.PMGVersion == PMGVersion.V1_4;

        // Skips the version word; the piece, part and bone counts follow at bytes 4, 8 and 12.
        f.BaseStream.Position = 4;
        PmgHeader.NoModels = f.ReadUInt32();
        PmgHeader.NoParts = f.ReadUInt32();
        PmgHeader.NoBones = f.ReadUInt32();

        // 0x15 stores the bone influences per vertex before the locator count.
        f.BaseStream.Position = isV13 ? 16 : 20;
        PmgHeader.NoDummies = f.ReadUInt32();

        // The five section offsets and the string block size are six consecutive ints, occupying
        // bytes 60 to 83 for 0x13 and 72 to 95 for 0x15.
        f.BaseStream.Position = isV13 ? 60 : 72;
        PmgHeader.BonesOffset = f.ReadInt32();
        PmgHeader.PartsOffset = f.ReadInt32();
        PmgHeader.DummiesOffset = f.ReadInt32();
        PmgHeader.ModelsOffset = f.ReadInt32();
        PmgHeader.StringsOffset = f.ReadInt32();
        PmgHeader.StringsSize = f.ReadInt32();
    }

    private void ReadBones(BinaryReader f)
    {
        // Bone records are 200 bytes; only the name token at their start is read.
        for (var i = 0; i < PmgHeader.NoBones; ++i)
        {
            // Bone i starts at BonesOffset + i * 200, so the third bone (i = 2) starts 400 bytes
            // in; its 8-byte name token is turned into a string by DecodeCRC.
            f.BaseStream.Position = PmgHeader.BonesOffset + i * 200;
            Bones.Add(new Bone { Name = f.ReadUInt64().DecodeCRC() });
        }
    }

    private void ReadParts(BinaryReader f)
    {
        // Part records follow one another from here with no seeking: an 8-byte name token and four
        // uints, 24 bytes each.
        f.BaseStream.Position = PmgHeader.PartsOffset;
        for (var i = 0; i < PmgHeader.NoParts; ++i)
        {
            Part part = new()
            {
                Name = f.ReadUInt64().DecodeCRC(),
                NoModels = f.ReadUInt32(),
                FirstModelIndex = f.ReadUInt32(),
                NoDummies = f.ReadUInt32(),
                FirstDummyIndex = f.ReadUInt32()
            };

            // Each count comes before its first index; the last indices are exclusive.
            part.LastModelIndex = part.FirstModelIndex + part.NoModels;
            // Example: FirstDummyIndex 2 with NoDummies 3 gives LastDummyIndex 5, so the part
            // covers dummies 2, 3 and 4.
            part.LastDummyIndex = part.FirstDummyIndex + part.NoDummies;

            Parts.Add(part);
        }
    }

    private void ReadDummies(BinaryReader f)
    {
        for (var i = 0; i < PmgHeader.NoDummies; ++i)
        {
            // Locator records are 44 bytes: name, position, scale, rotation, string offset.
            f.BaseStream.Position = PmgHeader.DummiesOffset + i * 44;
            Dummy dummy = new()
            {
                Name = f.ReadUInt64().DecodeCRC()
            };

            // Skips the 32 bytes between the name token and the string offset, so 8 + 32 + 4 make
            // up the 44-byte record.
            f.BaseStream.Position += 32;
            var stringOffset = f.ReadInt32();

            // The string offset is relative to the string block; -1 means the locator has none.
            if (stringOffset != -1)
            {
                f.BaseStream.Position = PmgHeader.StringsOffset + stringOffset;
                var nameData = "";
                // The counter starts at stringOffset and stops at StringsSize, so a name that has
                // no zero byte ends at the end of the string block.
                for (var o = stringOffset; o < PmgHeader.StringsSize; ++o)
                {
                    var currChar = f.ReadByte();
                    if (currChar == 0)
                    {
                        break;
                    }

                    // Each byte becomes the char with the same code, one character per byte.
                    nameData += (char)currChar;
                }

                dummy.NameData = nameData;
            }

            // A locator whose offset is -1 keeps NameData null.
            Dummies.Add(dummy);
        }
    }

    private void ReadModels(BinaryReader f)
    {
        var isV13 = PmgHeader.PMGVersion == PMGVersion.V1_4;

        for (var i = 0; i < PmgHeader.NoModels; ++i)
        {
            // Piece records are 104 bytes in 0x13 and 100 bytes in 0x15.
            long recordOffset = PmgHeader.ModelsOffset + i * (isV13 ? 104 : 100);
            f.BaseStream.Position = recordOffset;

            // Each face takes three indices, so for example 36 indices give 12 faces.
            var indexCount = f.ReadInt32();
            if (indexCount % 3 != 0)
            {
                throw new InvalidDataException("PMG piece " + i + " index count is not a multiple of 3!");
            }

            Model model = new()
            {
                NoFaces = indexCount / 3,
                NoVertices = f.ReadInt32()
            };

            f.ReadUInt32(); // UV mask
            model.TexCoordWidth = f.ReadInt32();
            // Only the 0x13 record has the influences field; 0x15 uses 0, so the split-stream
            // branch below never applies to it.
            var influences = isV13 ? f.ReadInt32() : 0;
            model.MatIdx = f.ReadInt32();

            // Attribute offsets: position, normal, UV, colour, second colour, tangent, then
            // 0x13: triangles; 0x15: bone indices, bone weights, triangles.
            f.BaseStream.Position = recordOffset + 64;
            var coordOffset = f.ReadInt32();
            var directOffset = f.ReadInt32();
            var uvOffset = f.ReadInt32();
            var colorOffset = f.ReadInt32();
            var color2Offset = f.ReadInt32();
            var tangentOffset = f.ReadInt32();
            // 0x13 has no bone index field and marks it absent with -1, which keeps its 8 bytes
            // out of the stride.
            var boneIndexOffset = isV13 ? -1 : f.ReadInt32();
            if (!isV13)
            {
                f.ReadInt32(); // bone weights
            }

            var facesOffset = f.ReadInt32();

            // The stride is the packed size of the attributes present. A skinned 0x13 piece keeps
            // position/normal/tangent and UV/colours in two separate streams.
            var geometryStride = (coordOffset != -1 ? 12 : 0) + (directOffset != -1 ? 12 : 0) + (tangentOffset != -1 ? 16 : 0);
            var textureStride = (uvOffset != -1 ? 8 * model.TexCoordWidth : 0) + (colorOffset != -1 ? 4 : 0) + (color2Offset != -1 ? 4 : 0);
            // Example: position, normal, tangent, one UV pair and one colour give 40 + 12 = 52
            // bytes, and a bone index offset raises the stride to 60.
            var stride = geometryStride + textureStride + (boneIndexOffset != -1 ? 8 : 0);
            var uvStride = stride;
            // With influences, each stream has its own stride: in the example above, 40 for
            // position, normal and tangent, and 12 for UV and colours.
            if (influences > 0)
            {
                stride = geometryStride;
                uvStride = textureStride;
            }

            for (var j = 0; j < model.NoVertices; ++j)
            {
                Vertex vertex = new()
                {
                    Coord = ReadFloatVector(f, coordOffset, stride, j),
                    Direct = ReadFloatVector(f, directOffset, stride, j)
                };

                if (uvOffset != -1)
                {
                    // A vertex's TexCoordWidth UV pairs are consecutive, 8 bytes each.
                    f.BaseStream.Position = uvOffset + (long)uvStride * j;
                    for (var k = 0; k < model.TexCoordWidth; ++k)
                    {
                        vertex.UV.Add(new FloatVector2 { X = f.ReadSingle(), Y = f.ReadSingle() });
                    }
                }

                model.Vertices.Add(vertex);
            }

            // Faces are three ushort indices, 6 bytes each, so 12 faces take 72 bytes from
            // facesOffset.
            f.BaseStream.Position = facesOffset;
            for (var j = 0; j < model.NoFaces; ++j)
            {
                model.Faces.Add(new UInt16Vector { X = f.ReadUInt16(), Y = f.ReadUInt16(), Z = f.ReadUInt16() });
            }

            Models.Add(model);
        }
    }

    /// <summary>
    /// Seeks to offset + stride * index and reads three floats; the long cast keeps the product
    /// from overflowing int.
    /// </summary>
    private static FloatVector ReadFloatVector(BinaryReader f, int offset, int stride, int index)
    {
        // An absent attribute (offset -1) reads as the zero vector.
        if (offset == -1)
        {
            return new FloatVector();
        }

        f.BaseStream.Position = offset + (long)stride * index;
        return new FloatVector { X = f.ReadSingle(), Y = f.ReadSingle(), Z = f.ReadSingle() };
    }

    #endregion READ FUNCTIONS

    #region STRUCTS

    /// <summary>
    /// Holds the counts and absolute file offsets read by ReadHeader; StringsOffset and StringsSize
    /// bound the locator names read by ReadDummies.
    /// </summary>
    public class PMGHeader
    {
        public PMGVersion PMGVersion;

        public uint NoBones,
            NoDummies,
            NoModels,
            NoParts;

        public int BonesOffset,
            DummiesOffset,
            ModelsOffset,
            PartsOffset,
            StringsOffset,
            StringsSize;
    }

    public class Bone
    {
        public string Name;
    }

    public class Dummy
    {
        public string Name;
        public string NameData;

        public override string ToString()
        {
            return Name;
        }
    }

    public class FloatVector
    {
        public float X, Y, Z;
    }

    public class FloatVector2
    {
        public float X, Y;
    }

    public class Model
    {
        public List<UInt16Vector> Faces = [];
        public int MatIdx;
        public int NoFaces;
        public int NoVertices;
        public int TexCoordWidth;
        public List<Vertex> Vertices = [];
    }

    public class Part
    {
        public uint FirstDummyIndex,
            FirstModelIndex,
            LastDummyIndex,
            LastModelIndex,
            NoDummies,
            NoModels;

        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }

    public class UInt16Vector
    {
        public ushort X, Y, Z;
    }

    /// <summary>
    /// Coord and Direct are zero vectors rather than null when their offset is -1, and UV stays
    /// empty when the piece has no UV offset.
    /// </summary>
    public class Vertex
    {
        public FloatVector Coord;
        public FloatVector Direct;
        public List<FloatVector2> UV = [];
    }

    #endregion STRUCTS
}
