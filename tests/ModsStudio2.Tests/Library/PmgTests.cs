/*
 * Builds a small PMG file byte by byte in either of two layouts, then checks what the Pmg reader
 * returns for header counts, parts, locators, pieces, vertices and triangles. It also checks that
 * the reader refuses a file with a bad version or signature byte. WritePmg lays out fixed-size
 * sections one after another: bones, parts, locators, piece records, a string block, vertex data
 * and triangle data. It stores each section's offset in the header, so the reader must follow
 * those offsets. The refusal test reuses WritePmg and changes a single byte.
 */
using ModsStudio2Library.Files.ScsMod;

namespace ModsStudio2.Tests.Library;

public class PmgTests
{
    /// <summary>
    /// Builds a PMG (layout from formats/pmg.md) with two parts, three pieces with two UV layers and two
    /// locators. Piece i has 3 + i vertices of 40 bytes (position, normal, 2 UVs) and 1 + i triangles.
    /// </summary>
    internal static String WritePmg(Byte version)
    {
        Boolean v13 = version == 0x13;
        // Version 0x13 has a header and piece record 4 bytes longer than 0x15 (116 and 104 against
        // 112 and 100), and it moves several header and piece fields, as the version checks below
        // show.
        Int32 header = v13 ? 116 : 112, pieceSize = v13 ? 104 : 100;
        // The sections are two 200-byte bones, two 24-byte parts, two 44-byte locators and three
        // piece records. For 0x15 this gives bones 112, parts 512, locators 560, pieces 648 and
        // strings 948.
        Int32 bones = header, parts = bones + 400, locators = parts + 48, pieces = locators + 88, strings = pieces + 3 * pieceSize;
        // The pieces have 3+4+5 = 12 vertices of 40 bytes and 1+2+3 = 6 triangles of three 16-bit
        // indices (6 bytes each), which fixes the buffer length: 1472 bytes for 0x15.
        Int32 vertices = strings + 8, triangles = vertices + 12 * 40;
        var b = new Byte[triangles + 6 * 6];
        void I(Int32 pos, params Int32[] values) { foreach (var v in values) { BitConverter.TryWriteBytes(b.AsSpan(pos), v); pos += 4; } }
        void L(Int32 pos, UInt64 token) => BitConverter.TryWriteBytes(b.AsSpan(pos), token);
        void F(Int32 pos, params Single[] values) { foreach (var v in values) { BitConverter.TryWriteBytes(b.AsSpan(pos), v); pos += 4; } }

        // The version byte comes first, followed by the three signature bytes that the refusal
        // test alters at position 3.
        b[0] = version; b[1] = 0x67; b[2] = 0x6D; b[3] = 0x50;
        I(4, 3, 2, 2);                                   // pieces, parts, bones
        I(v13 ? 16 : 20, 2);                             // locators
        // These are the offsets of the bones, parts, locators, pieces and strings sections, then
        // the string block's length of 8. Their position in the header differs by version.
        I(v13 ? 60 : 72, bones, parts, locators, pieces, strings, 8);
        L(bones, 0x19AF26); L(bones + 200, 0x2DB7807);   // bones "root", "arm_l"
        L(parts, 0x1DA0C2); I(parts + 8, 2, 0, 1, 0);    // "body": pieces 0..1, locator 0
        // After each part's token come the piece count, first piece, locator count and first
        // locator. The reader's Last indices are first plus count, so "cab" gives pieces 2 and 3
        // and locators 1 and 2, as asserted.
        L(parts + 24, 0x455F); I(parts + 32, 1, 2, 1, 1); // "cab": piece 2, locator 1
        L(locators, 0x882FD3C); F(locators + 20, 1, 1); I(locators + 40, 0);       // "light0", string "door"
        // The last integer of a locator is an offset into the string block: 0 points at "door",
        // and -1 is read back as a null NameData.
        L(locators + 44, 0x122604); F(locators + 64, 1, 1); I(locators + 84, -1);  // "hook", no string
        "door"u8.CopyTo(b.AsSpan(strings));
        // v and t are declared with the loop, so each piece's vertices and triangles follow the
        // previous piece's in one shared block.
        for (Int32 i = 0, v = vertices, t = triangles; i < 3; i++)
        {
            Int32 p = pieces + i * pieceSize;
            // The first field is the index count, three per triangle, so 3, 6 and 9 read back as
            // 1, 2 and 3 faces. Next comes the vertex count, and the last value, 2, is what the
            // reader reports as TexCoordWidth.
            I(p, 3 * (i + 1), 3 + i, 0, 2);
            // Materials 5, 4 and 3 run opposite to the piece index, so the assertion also catches
            // pieces read in the wrong order.
            I(p + (v13 ? 20 : 16), 5 - i);               // material
            // Three offsets 12 bytes apart point at the position, normal and UV data of the
            // piece's first vertex, all packed in one 40-byte vertex.
            I(p + 64, v, v + 12, v + 24, -1, -1, -1, -1, -1, -1);
            I(p + (v13 ? 88 : 96), t);
            for (Int32 j = 0; j < 3 + i; j++, v += 40)
            {
                // Each vertex holds a position (10i+j, -j, 0.5), a normal (0, 1, 0) and two UVs
                // (j/4, i/4) and (1-j/4, 1). For piece 2, vertex 3 this gives (23, -3, 0.5),
                // (0.75, 0.5) and (0.25, 1).
                F(v, 10 * i + j, -j, 0.5f, 0, 1, 0, j / 4f, i / 4f, 1 - j / 4f, 1);
            }

            // Triangle f of a piece uses vertices f, f+1 and f+2, so face 2 of piece 2 is (2, 3,
            // 4).
            for (Int32 f = 0; f <= i; f++, t += 6)
            {
                BitConverter.TryWriteBytes(b.AsSpan(t), (UInt16)f);
                BitConverter.TryWriteBytes(b.AsSpan(t + 2), (UInt16)(f + 1));
                BitConverter.TryWriteBytes(b.AsSpan(t + 4), (UInt16)(f + 2));
            }
        }

        var path = Path.GetTempFileName();
        File.WriteAllBytes(path, b);
        return path;
    }

    [Theory]
    [InlineData(0x13, PMGVersion.V1_4)]
    [InlineData(0x15, PMGVersion.V1_5)]
    public void ReadsPartsPiecesAndLocators(Int32 version, PMGVersion expected)
    {
        var pmg = new Pmg(WritePmg((Byte)version));

        Assert.Equal(expected, pmg.PmgHeader.PMGVersion);
        Assert.Equal((3u, 2u, 2u, 2u), (pmg.PmgHeader.NoModels, pmg.PmgHeader.NoParts, pmg.PmgHeader.NoDummies, pmg.PmgHeader.NoBones));
        Assert.Equal(["body", "cab"], pmg.Parts.Select(p => p.Name));
        Assert.Equal((2u, 1u), (pmg.Parts[1].FirstModelIndex, pmg.Parts[1].LastModelIndex - pmg.Parts[1].FirstModelIndex));
        Assert.Equal((1u, 2u), (pmg.Parts[1].FirstDummyIndex, pmg.Parts[1].LastDummyIndex));
        Assert.Equal(["light0", "hook"], pmg.Dummies.Select(d => d.Name));
        Assert.Equal(["door", null], pmg.Dummies.Select(d => d.NameData));
        Assert.Equal([3, 4, 5], pmg.Models.Select(m => m.NoVertices));
        Assert.Equal([1, 2, 3], pmg.Models.Select(m => m.NoFaces));
        Assert.Equal([5, 4, 3], pmg.Models.Select(m => m.MatIdx));

        var model = pmg.Models[2];
        Assert.Equal(2, model.TexCoordWidth);
        var vertex = model.Vertices[3];
        Assert.Equal((23f, -3f, 0.5f), (vertex.Coord.X, vertex.Coord.Y, vertex.Coord.Z));
        Assert.Equal((0f, 1f, 0f), (vertex.Direct.X, vertex.Direct.Y, vertex.Direct.Z));
        Assert.Equal([(0.75f, 0.5f), (0.25f, 1f)], vertex.UV.Select(uv => (uv.X, uv.Y)));
        Assert.Equal((2, 3, 4), (model.Faces[2].X, model.Faces[2].Y, model.Faces[2].Z));
    }

    /// <summary>
    /// Position 0 is the version byte and position 3 the last signature byte.
    /// </summary>
    [Theory]
    [InlineData(0, 0x12)]   // V1_3: named, but its layout is not known
    [InlineData(0, 0x14)]   // not a PMGVersion
    [InlineData(3, 0x44)]   // "gmD" instead of "gmP"
    public void WrongSignatureIsRefused(Int32 position, Int32 value)
    {
        var path = WritePmg(0x15);
        var bytes = File.ReadAllBytes(path);
        bytes[position] = (Byte)value;
        File.WriteAllBytes(path, bytes);

        Assert.Throws<InvalidOperationException>(() => new Pmg(path));
    }
}
