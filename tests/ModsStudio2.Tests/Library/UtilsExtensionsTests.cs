/*
 * Checks the helpers the file formats depend on. These are the name-token codec in both
 * directions, CityHash64 against fixed values, struct writing and reading on streams, and XML
 * serialization with derived types. Each check is a direct call with known input, with no files
 * involved.
 */
using System.Runtime.InteropServices;
using ModsStudio2Library.Files.ScsMod;
using ModsStudio2Library.Utils.CityHash;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2.Tests.Library;

/// <summary>
/// The SCS token codec, CityHash64 v1.0.3 and the struct and XML helpers the file formats rest on.
/// </summary>
public class UtilsExtensionsTests
{
    /// <summary>
    /// The cases run from the empty name (token 0) to a twelve-character name, and each must encode
    /// to the token and decode back to the same text.
    /// </summary>
    [Theory]
    [InlineData("", 0UL)]
    [InlineData("a", 0xBUL)]
    [InlineData("body", 0x1DA0C2UL)]
    [InlineData("default", 0x1573C3E700UL)]
    [InlineData("head_lights", 0x0298BAE832B5F6F8UL)]
    [InlineData("____________", 0x7DCFF8986EA30FFFUL)]
    public void Token_EncodesAndDecodes(string name, ulong token)
    {
        Assert.Equal(token, name.EncodeCRC());
        Assert.Equal(name, token.DecodeCRC());
    }

    [Fact]
    public void Token_EdgeCases()
    {
        // Upper-case input encodes like lower-case, so the round trip comes back in lower case.
        Assert.Equal("body", "BODY".EncodeCRC().DecodeCRC());
        // 418 = 0 + 11·38: a 0 digit ends the name, so nothing is left.
        Assert.Equal("", 418UL.DecodeCRC());
        // Thirteen characters is one more than a token holds, and '-' is not an allowed character.
        // Both throw instead of being cut or skipped.
        Assert.Throws<ArgumentException>(() => "thirteen_char".EncodeCRC());
        Assert.Throws<ArgumentException>(() => "a-b".EncodeCRC());
    }

    /// <summary>
    /// The inputs have lengths 0, 1, 4, 8, 11, 20, 40, 70 and 130, which covers CityHash64's
    /// branches for up to 16, 17 to 32, 33 to 64 and more than 64 bytes. The 130-byte input spans
    /// several 64-byte chunks.
    /// </summary>
    [Theory]
    [InlineData("", 0x9AE16A3B2F90404FUL)]
    [InlineData("a", 0x2420662CD003ACFAUL)]
    [InlineData("test", 0xF5B107BB17B4A9B2UL)]
    [InlineData("abcdefgh", 0x4382A8D0FE8EDB17UL)]
    [InlineData("hello world", 0xABE4036B6BB6A0A5UL)]
    [InlineData("def/world/prefab.sii", 0x89673E3CA7416E05UL)]
    [InlineData("0123456789012345678901234567890123456789", 0x7EF362F8FDE4701AUL)]
    [InlineData("0123456789012345678901234567890123456789012345678901234567890123456789", 0xE81AB32ABD5D8138UL)]
    [InlineData("0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789", 0x46D90470455B2A0CUL)]
    public void CityHash64_MatchesKnownValues(string text, ulong hash)
    {
        Assert.Equal(hash, CityHash.CityHash64(text));
    }

    [Fact]
    public void ReadStruct_ReadsWhatWriteStructWrote()
    {
        var header = new TOBJHeader { Version = 0x70B10A01, Bias = 2, WrapModeU = TOBJWrapMode.ClampToEdge, PathLen = 5 };
        using var stream = new MemoryStream();
        stream.WriteStruct(header);
        // WriteStruct writes exactly the marshalled size, and Version appears first with its
        // lowest byte first.
        Assert.Equal(Marshal.SizeOf<TOBJHeader>(), (int)stream.Length);
        Assert.Equal([0x01, 0x0A, 0xB1, 0x70], stream.ToArray()[..4]);

        stream.Position = 0;
        Assert.Equal(header, stream.ReadStruct<TOBJHeader>());
        // Ten bytes are fewer than the struct needs, so reading throws instead of returning a
        // partly filled header.
        Assert.Throws<EndOfStreamException>(() => new MemoryStream(new byte[10]).ReadStruct<TOBJHeader>());
    }

    /// <summary>
    /// XmlInclude lets the serializer for Base write and read Circle, so the derived type survives
    /// the round trip.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(Circle))]
    public class Base { public int Id { get; set; } }
    public class Circle : Base { public double Radius { get; set; } }

    [Fact]
    public void Xml_RoundTripKeepsDerivedTypeAndBadXmlGivesNull()
    {
        Base circle = new Circle { Id = 3, Radius = 1.5 };
        var back = circle.XmlSerialize().XmlDeserialize<Base>();

        var read = Assert.IsType<Circle>(back);
        Assert.Equal(3, read.Id);
        Assert.Equal(1.5, read.Radius);
        // Malformed input yields null rather than an exception.
        Assert.Null("not xml".XmlDeserialize<Base>());
    }
}
