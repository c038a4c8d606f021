using ModsStudio2Library.Logic;
using ModsStudio2Library.Models.Interfaces;
using ModsStudio2Library.Utils;
using System.IO;

namespace ModsStudio2Library.Models.Variables;

/// <summary>
/// The path of a file with one of AllowedExtensions. The default comes from the first of
/// UseDefaultOptions in the template folder.
/// </summary>
public class FileSourceVariable : StringVariable, IVariableWithDefaultOptions
{
    public string[] AllowedExtensions { get; set; }

    public bool PreloadDefault { get; set; }

    public string[] UseDefaultOptions { get; set; }

    public override Variable Duplicate() => new FileSourceVariable
    {
        AllowedExtensions = AllowedExtensions,
        ChildVariables = ChildVariables.Duplicate(),
        Description = Description,
        EnabledSource = EnabledSource,
        Group = Group,
        HelpSource = HelpSource,
        IsEnabled = IsEnabled,
        Name = Name,
        PreloadDefault = PreloadDefault,
        QuickHelp = QuickHelp,
        Text = Text,
        UseDefaultOptions = UseDefaultOptions,
        Validators = Validators.Duplicate(),
        Value = Value
    };

    public override object GetMockValue(object parameter) => Value;

    /// <summary>
    /// Only an empty variable that asks for it takes the default, and only when the file exists.
    /// </summary>
    public void LoadDefaultValue(Template template)
    {
        if (!PreloadDefault || !string.IsNullOrWhiteSpace(Value) || !(UseDefaultOptions?.Length > 0))
            return;

        var file = new FileInfo(FileUtils.BasePath + template.TemplateBaseFolder + UseDefaultOptions[0]);
        if (file.Exists)
            Value = file.FullName;
    }
}
