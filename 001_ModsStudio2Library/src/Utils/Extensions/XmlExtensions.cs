using System.Xml.Serialization;

namespace ModsStudio2Library.Utils.Extensions;

public static class XmlExtensions
{
    /// <summary>
    /// Writes the object as XML through an XmlSerializer of the static type T, so a derived object
    /// passed as its base type carries an xsi:type attribute.
    /// </summary>
    public static string XmlSerialize<T>(this T value)
    {
        var serializer = new XmlSerializer(typeof(T));
        using var writer = new StringWriter();
        serializer.Serialize(writer, value);
        return writer.ToString();
    }

    /// <summary>
    /// Reads an object of type T from XML; text that is not such XML gives default (null).
    /// </summary>
    public static T XmlDeserialize<T>(this string xml)
    {
        try
        {
            var serializer = new XmlSerializer(typeof(T));
            using var reader = new StringReader(xml);
            return (T)serializer.Deserialize(reader);
        }
        catch (InvalidOperationException)
        {
            return default;
        }
    }
}
