/*
 * Models a TOBJ texture descriptor as a binary header struct followed by an ASCII texture path.
 * TobjFile reads and writes that layout, and CTobjTemplate builds headers for a fixed set of
 * texture kinds. FromTemplate prefers a template file on disk named after the TOBJType and falls
 * back to the hardcoded header; in both cases it then replaces the texture path. On save, the
 * header's PathLen is rewritten from the current path, so the length field matches the bytes
 * written after it.
 */
using System;
using System.IO;
using System.Text;
using ModsStudio2Library.Utils.Extensions;

namespace ModsStudio2Library.Files.ScsMod
{
    public class Tobj
    {
        public TOBJHeader Header { get; set; }
        public string TexturePath { get; set; }

        /// <summary>
        /// Creates a new instance of a TOBJ file.
        /// </summary>
        /// <param name="header">The header of the TOBJ file.</param>
        /// <param name="texturePath">The path of the texture file.</param>
        public Tobj(TOBJHeader header, string texturePath)
        {
            Header = header;
            TexturePath = texturePath;
        }

        /// <summary>
        /// Creates a TOBJ from a template file in the given directory, or from a hardcoded template if no such file exists.
        /// </summary>
        /// <param name="templateDirectoryPath">The directory containing the template files.</param>
        /// <param name="type">The type of template to use.</param>
        /// <param name="texturePath">The path of the texture file.</param>
        public static Tobj FromTemplate(string templateDirectoryPath, TOBJType type, string texturePath = "")
        {
            // The directory is concatenated without a separator, so it must end with one:
            // "templates/" with TruckSkin gives "templates/TruckSkin.tobj", while "templates"
            // gives "templatesTruckSkin.tobj".
            var templatePath = templateDirectoryPath + type.ToString() + ".tobj";

            // A loaded template keeps its own header, but the texture path read from the file is
            // overwritten on the next line.
            var tobj = File.Exists(templatePath) ? TobjFile.Load(templatePath) : CTobjTemplate.Create(type);

            tobj.TexturePath = texturePath;

            return tobj;
        }

        /// <summary>
        /// With an empty directory the lookup becomes, for example, "TruckSkin.tobj" relative to
        /// the current working directory, so a file there still overrides the hardcoded header.
        /// </summary>
        public static Tobj FromTemplate(TOBJType type, string texturePath = "")
        {
            return FromTemplate("", type, texturePath);
        }

        /// <summary>
        /// Saves the TOBJ file.
        /// </summary>
        /// <param name="tobjPath">The path to save the TOBJ file.</param>
        public void Save(string tobjPath)
        {
            TobjFile.Save(tobjPath, this);
        }

        /// <summary>
        /// Saves the TOBJ file with an optional texture path.
        /// </summary>
        /// <param name="tobjPath">The path to save the TOBJ file.</param>
        /// <param name="texturePath">The path of the texture file.</param>
        public void Save(string tobjPath, string texturePath)
        {
            // This changes TexturePath on the instance itself, so later saves through Save(string)
            // keep the new path.
            TexturePath = texturePath;
            Save(tobjPath);
        }
    }

    public static class TobjFile
    {
        public static Tobj Load(string tobjPath)
        {
            TOBJHeader header;
            string texturePath = "";

            using (BinaryReader r = new BinaryReader(File.Open(tobjPath, FileMode.Open)))
            {
                header = r.BaseStream.ReadStruct<TOBJHeader>();

                // The texture path is stored right after the header, and its byte count comes from
                // PathLen; a PathLen of zero leaves the path empty.
                if (header.PathLen > 0)
                {
                    texturePath = Encoding.ASCII.GetString(r.ReadBytes((int)header.PathLen));
                }
            }

            return new Tobj(header, texturePath);
        }

        public static void Save(string tobjPath, Tobj tobjData)
        {
            Save(tobjPath, tobjData.Header, tobjData.TexturePath);
        }

        public static void Save(string tobjPath, TOBJHeader header, string texturePath)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Open(tobjPath, FileMode.Create)))
            {
                // The string length equals the byte count written below, because ASCII encoding
                // emits exactly one byte per character and replaces non-ASCII characters with '?'.
                header.PathLen = (uint)texturePath.Length;

                writer.BaseStream.WriteStruct(header);

                writer.Write(Encoding.ASCII.GetBytes(texturePath));
            }
        }
    }

    public static class CTobjTemplate
    {
        public static Tobj Create(TOBJType type, string texturePath = "")
        {
            // Header fields not set here or in the switch below keep their default value.
            var hardCodedTobjData = new TOBJHeader
            {
                Version = 0x70B10A01, // every tobj file has the same version
                UnInt5 = 0x00000001, // in every tobj file this value is 1
                UnByte7 = 0x01, // in every tobj file this value is 1
            };

            switch (type)
            {
                // Truck skins use a bias of 2 and repeat wrapping on all three axes.
                case TOBJType.TruckSkin:
                    {
                        hardCodedTobjData.Bias = 2;
                        hardCodedTobjData.Mapping = TOBJTextureTypes.TwoDimensional;
                        hardCodedTobjData.MagFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MinFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MipFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.WrapModeU = TOBJWrapMode.Repeat;
                        hardCodedTobjData.WrapModeV = TOBJWrapMode.Repeat;
                        hardCodedTobjData.WrapModeW = TOBJWrapMode.Repeat;
                        hardCodedTobjData.IsUI = 0x00;
                        hardCodedTobjData.IsNormal = 0x00;

                        break;
                    }
                // Trailer skins clamp U and V to the edge and repeat only on W.
                case TOBJType.TrailerSkin:
                    {
                        hardCodedTobjData.Bias = 0;
                        hardCodedTobjData.Mapping = TOBJTextureTypes.TwoDimensional;
                        hardCodedTobjData.MagFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MinFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MipFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.WrapModeU = TOBJWrapMode.ClampToEdge;
                        hardCodedTobjData.WrapModeV = TOBJWrapMode.ClampToEdge;
                        hardCodedTobjData.WrapModeW = TOBJWrapMode.Repeat;
                        hardCodedTobjData.IsUI = 0x00;
                        hardCodedTobjData.IsNormal = 0x00;

                        break;
                    }
                // Mudflap skins match truck skins except that Bias is 0.
                case TOBJType.MudflapSkin:
                    {
                        hardCodedTobjData.Bias = 0;
                        hardCodedTobjData.Mapping = TOBJTextureTypes.TwoDimensional;
                        hardCodedTobjData.MagFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MinFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MipFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.WrapModeU = TOBJWrapMode.Repeat;
                        hardCodedTobjData.WrapModeV = TOBJWrapMode.Repeat;
                        hardCodedTobjData.WrapModeW = TOBJWrapMode.Repeat;
                        hardCodedTobjData.IsUI = 0x00;
                        hardCodedTobjData.IsNormal = 0x00;

                        break;
                    }
                // UI icons are the only case that sets IsUI to 1 and uses the Unknown mip filter;
                // U and V are clamped to the edge.
                case TOBJType.UIIcon:
                    {
                        hardCodedTobjData.Bias = 0;
                        hardCodedTobjData.Mapping = TOBJTextureTypes.TwoDimensional;
                        hardCodedTobjData.MagFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MinFilter = TOBJFilterTypes.Default;
                        hardCodedTobjData.MipFilter = TOBJFilterTypes.Unknown;
                        hardCodedTobjData.WrapModeU = TOBJWrapMode.ClampToEdge;
                        hardCodedTobjData.WrapModeV = TOBJWrapMode.ClampToEdge;
                        hardCodedTobjData.WrapModeW = TOBJWrapMode.Repeat;
                        hardCodedTobjData.IsUI = 0x01;
                        hardCodedTobjData.IsNormal = 0x00;

                        break;
                    }

                // Any other TOBJType throws, so FromTemplate only works for such a type when a
                // template file exists on disk.
                default:
                    {
                        throw new ArgumentException("Invalid type specified for hardcoded template.");
                    }
            }

            // The texturePath argument defaults to empty; FromTemplate replaces it with its own
            // value in any case.
            return new Tobj(hardCodedTobjData, texturePath);
        }
    }
}
