/*
 * Writes a ListItemVariable as a C# object initializer, with its group, text and value as quoted
 * strings.
 */
using System.Text;
using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Converters.Develop;

public class ListItemVariableConverter
{
    public static string ToCSharp(ListItemVariable variable) {
        StringBuilder sb = new();

        sb.AppendLine("new ListItemVariable() {");
        sb.AppendLine($"    Group = \"{variable.Group}\",");
        sb.AppendLine($"    Text = \"{variable.Text}\",");
        sb.AppendLine($"    Value = \"{variable.Value}\",");
        // The trailing comma lets several snippets be joined inside one collection initializer.
        sb.AppendLine("},");
        
        return sb.ToString();
    }
}
