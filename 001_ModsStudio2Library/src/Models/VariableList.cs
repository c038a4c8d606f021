using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Models.Variables;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ModsStudio2Library.Models;

/// <summary>
/// The variables of a template. Names may be dotted ("Env.TempModBuildDirectory",
/// "BillboardModel.SkinPath"): each part after the first is looked up in the ChildVariables of
/// the part before it.
/// </summary>
public class VariableList : List<Variable>
{
    private const string c_enviromentGroup = "Env";

    /// <summary>
    /// Innermost "{{...}}" token; "Name", "Name.Child", "Name[2]", "Name-1", "Name:D2".
    /// </summary>
    private static readonly Regex s_token = new(@"\{\{([^{}]*)\}\}");

    private static readonly Regex s_tokenParts = new(@"^(?<name>[^\[\]:+\-]+?)(?:\[(?<index>\d+)\])?(?<offset>[+-]\d+)?(?::(?<format>.+))?$");

    public VariableList()
    {
    }

    public VariableList(IEnumerable<Variable> variables) : base(variables)
    {
    }

    /// <summary>
    /// Puts the environment variables under one "Env" variable, so they read as "Env.Name"; a
    /// second call replaces the first set.
    /// </summary>
    public void AddEnviromentVariables(VariableList enviromentVariables)
    {
        RemoveAll(v => v.Name == c_enviromentGroup);
        Add(new Variable { Name = c_enviromentGroup, Group = "Enviroment", ChildVariables = enviromentVariables });
    }

    /// <summary>
    /// True when both lists hold the same names with the same value texts.
    /// </summary>
    public bool AllValuesEqual(VariableList other) =>
        other != null && other.Count == Count && this.All(v => other.FindVariable(v.Name)?.ToString() == v.ToString());

    /// <summary>
    /// Finds a variable by its name; a dotted name goes through ChildVariables. Null when missing.
    /// </summary>
    public Variable FindVariable(string name)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        var variable = Find(v => v.Name == name);
        if (variable != null)
            return variable;

        var dot = name.IndexOf('.');
        if (dot < 0)
            return null;

        return Find(v => v.Name == name[..dot])?.ChildVariables?.FindVariable(name[(dot + 1)..]);
    }

    /// <summary>
    /// The value text of the variable, or null when it is missing.
    /// </summary>
    public string GetString(string name) => FindVariable(name)?.ToString();

    public object GetValue(string name) => FindVariable(name)?.GetValue();

    /// <summary>
    /// Reads "Variable.Property" by reflection; null when the variable or the property is missing.
    /// </summary>
    public object GetVariableProperty(string path)
    {
        var dot = path?.LastIndexOf('.') ?? -1;
        if (dot < 0)
            return null;

        var variable = FindVariable(path[..dot]);
        return variable?.GetType().GetProperty(path[(dot + 1)..])?.GetValue(variable);
    }

    /// <summary>
    /// Loads the template defaults into the variables that ask for them.
    /// </summary>
    public void PreloadDefaults(Template template) =>
        this.OfType<IVariableWithDefaultOptions>().ToList().ForEach(v => v.LoadDefaultValue(template));

    /// <summary>
    /// Replaces each "{{...}}" token with the value text, innermost first and again for tokens the
    /// values bring in. "{{INDEX:D2}}" formats, "{{INDEX-1}}" adds, "{{A.B[0]}}" takes an array
    /// item. A token whose variable is missing stays as it is.
    /// </summary>
    public string ProcessVariables(string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;

        // A value may hold tokens itself (e.g. "co_billboard_{{INDEX:D2}}"); the bound stops a
        // value that keeps bringing in its own token.
        for (var pass = 0; pass < 32; pass++)
        {
            var result = s_token.Replace(text, m => ResolveToken(m.Groups[1].Value) ?? m.Value);
            if (result == text)
                break;

            text = result;
        }

        return text;
    }

    public void SetValue(string name, object value) => FindVariable(name)?.SetValue(value);

    /// <summary>
    /// Replaces the variable of the same name, or adds it.
    /// </summary>
    public void SetVariable(Variable variable)
    {
        var index = FindIndex(v => v.Name == variable.Name);
        if (index < 0)
            Add(variable);
        else
            this[index] = variable;
    }

    public bool VariableExists(string name) => FindVariable(name) != null;

    private string ResolveToken(string token)
    {
        var parts = s_tokenParts.Match(token.Trim());
        if (!parts.Success)
            return null;

        var variable = FindVariable(parts.Groups["name"].Value);
        if (variable == null)
            return null;

        object value = variable;
        if (parts.Groups["index"].Success)
        {
            if (variable.GetValue() is not IList list)
                return null;

            var index = int.Parse(parts.Groups["index"].Value, CultureInfo.InvariantCulture);
            if (index >= list.Count)
                return null;

            value = list[index];
        }
        else if (parts.Groups["offset"].Success || parts.Groups["format"].Success)
        {
            value = variable.GetValue();
        }

        if (parts.Groups["offset"].Success)
            value = Convert.ToInt64(value, CultureInfo.InvariantCulture) + long.Parse(parts.Groups["offset"].Value, CultureInfo.InvariantCulture);

        if (parts.Groups["format"].Success && value is IFormattable formattable)
            return formattable.ToString(parts.Groups["format"].Value, CultureInfo.InvariantCulture);

        return value?.ToString() ?? string.Empty;
    }
}

/// <summary>
/// Copies of variable lists.
/// </summary>
public static class VariableListExtensions
{
    /// <summary>
    /// Duplicates every variable; a null list stays null.
    /// </summary>
    public static VariableList Duplicate(this VariableList variables) =>
        variables == null ? null : new VariableList(variables.Select(v => v.Duplicate()));
}
