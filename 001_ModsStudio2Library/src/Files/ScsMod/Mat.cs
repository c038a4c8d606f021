/*
 * Loads a text material or effect definition into an internal name and two texture lists. The key
 * names it reads depend on which unit the content opens with. It also hashes strings into filename
 * form.
 */
using ModsStudio2Library.Utils.CityHash;

namespace ModsStudio2Library.Files.ScsMod;

public class Mat
{
    public string InternalName;
    public List<string> TextureNames;
    public List<string> Textures;

    /// <summary>
    /// Gives the 64-bit CityHash as 16 lowercase hex digits, zero-padded, so a hash of 0xAB becomes
    /// "00000000000000ab".
    /// </summary>
    public static string CalculateFilenameHash(string content)
    {
        return CityHash.CityHash64(content)
            .ToString("x16");
    }

    public Mat()
    {
    }

    public Mat(string filePath)
    {
        Read(filePath);
    }

    public void Read(string filePath)
    {
        string content = File.ReadAllText(filePath);

        // Content starting with neither prefix leaves all three fields unchanged, which is null on
        // a new instance.
        if (content.StartsWith("material"))
        {
            InternalName = SiiUtils.ReadUnitInternalName(content, "material");
            Textures = SiiUtils.ReadScsStringArray(content, "texture");
            TextureNames = SiiUtils.ReadScsStringArray(content, "texture_name");
        }
        else if (content.StartsWith("effect"))
        {
            InternalName = SiiUtils.ReadUnitInternalName(content, "effect");
            // Here "source" fills Textures and "texture" fills TextureNames.
            Textures = SiiUtils.ReadScsStringArray(content, "source");
            TextureNames = SiiUtils.ReadScsStringArray(content, "texture");
        }
    }
}
