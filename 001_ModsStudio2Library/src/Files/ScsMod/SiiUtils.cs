using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ModsStudio2Library.Files.ScsMod
{
    /// <summary>
    /// Utility class for manipulating and parsing SCS Sii files.
    /// </summary>
    public class SiiUtils
    {
        /// <summary>
        /// Merges two def paths, using the data path to replace the path of the original path
        /// after the 'def' directory.
        /// </summary>
        /// <param name="originalPath">The original path to merge with.</param>
        /// <param name="dataPath">The data path to use for the merge.</param>
        /// <returns>The merged path.</returns>
        public static string MergeDefPaths(string originalPath, string dataPath)
        {
            // Quotes are stripped and the leading slash removed so Path.Combine treats dataPath as
            // relative and does not discard the base.
            dataPath = dataPath.Trim('"');
            dataPath = dataPath.TrimStart('/');
            // The match uses only the platform separator; an originalPath written with the other
            // separator is not found and throws.
            var index = originalPath.IndexOf("def" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);

            if (index >= 0)
            {
                // The result keeps originalPath up to the first def folder, then appends dataPath.
                // For C:\mod\def\x.sii and "/def/a/b.sii" it gives C:\mod\def\a\b.sii.
                return Path.Combine(originalPath.Substring(0, index), dataPath).Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            }
            else
            {
                throw new Exception($"Could not merge def paths: {Environment.NewLine}{originalPath}{Environment.NewLine}{dataPath}");
            }
        }

        /// <summary>
        /// Reads an SCS string array from a file
        /// </summary>
        /// <param name="content">The file contents as a string</param>
        /// <param name="variableName">The name of the array variable to read</param>
        /// <returns>An array of all values inside the array</returns>
        public static List<string> ReadScsStringArray(string content, string variableName)
        {
            // Matches both name[]: and name[3]: forms, with quoted or bare values. Quotes are
            // dropped and the values keep file order; a quoted value that is empty is not matched.
            return Regex.Matches(content, variableName + @"(?:\[\d*\])?\s*:\s*(?:""(?<val>[^""]+)""|(?<val>\S+))", RegexOptions.Multiline).Select(m => m.Groups["val"].Value).ToList();
        }

        /// <summary>
        /// Reads the internal name of a unit from a file
        /// </summary>
        /// <param name="content">The file contents as a string</param>
        /// <param name="unitName">The name of the unit to read</param>
        /// <returns>The quoted name that precedes the unit's data block</returns>
        public static string ReadUnitInternalName(string content, string unitName)
        {
            // The value is greedy up to the last quote before "{", so a line with more than one
            // quoted string gives a wider capture. Returns empty when there is no match.
            return Regex.Match(content, unitName + @"\s?:\s?""(?<val>.+)""\s?\{", RegexOptions.Multiline).Groups["val"].Value;
        }

        /// <summary>
        /// Extracts SCS data blocks from a steam of text
        /// </summary>
        /// <param name="content">String containing data blocks</param>
        /// <returns>Tuple containing each data block and its data</returns>
        public static IEnumerable<(string dataType, string accName, string data)> ExtractAllDataBlocks(string content)
        {
            // The data group is lazy and stops at the first "}", so nested braces cut a block
            // short. Singleline lets a block span lines.
            return Regex.Matches(content, @"(?<type>\S+)\s*:\s*(?<acc>\S+)\s*\{(?<data>.*?)\}", RegexOptions.Singleline).Select(m => ((string dataType, string accName, string data)) (m.Groups["type"].Value, m.Groups["acc"].Value, m.Groups["data"].Value));
        }

        /// <summary>
        /// Gets the value of a named property.
        /// </summary>
        /// <param name="inputData">Data section that contains the property.</param>
        /// <param name="dataName">The name of the property.</param>
        public static string GetNamedValue(string inputData, string dataName)
        {
            // The name is not anchored or escaped, so "model" also matches inside "detail_model";
            // the first match in the text is used.
            var pattern = dataName + @":(\s+)?(?<value>.+)";
            var collection = Regex.Matches(inputData, pattern, RegexOptions.Multiline);

            // A missing property returns an empty string, never null.
            if (collection.Count == 0)
            {
                return string.Empty;
            }

            var match = collection.FirstOrDefault();

            if (match == null || !match.Groups["value"].Success)
            {
                return string.Empty;
            }

            return match.Groups["value"].Value.Trim();
        }
    }
}
