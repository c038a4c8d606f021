using ModsStudio2Library.Models.Variables;

namespace ModsStudio2Library.Models.ScsMod.Data;

/// <summary>
/// Empty list type for transport companies; it adds no members beyond List of ListItemVariable.
/// </summary>
public class ScsCompanyList : List<ListItemVariable>
{

}
