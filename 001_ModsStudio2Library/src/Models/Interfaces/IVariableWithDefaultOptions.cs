namespace ModsStudio2Library.Models.Interfaces;

/// <summary>
/// The default value can be preloaded from the template's defaults.
/// </summary>
internal interface IVariableWithDefaultOptions
{
    bool PreloadDefault { get; set; }
    string[] UseDefaultOptions { get; set; }

    /// <summary>
    /// Loads the default value of a variable by looking for it in the template's UseDefaults property
    /// </summary>
    /// <param name="template">The template containing the UseDefaults property</param>
    void LoadDefaultValue(Template template);
}
