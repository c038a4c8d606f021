/*
 * Defines the node type the tree view binds to, plus the subclasses MainViewModel builds, each
 * carrying the data its details text reads. Name, IsExpanded and IsSelected raise PropertyChanged
 * on every assignment, even when the value is unchanged. Description, Icon and Children are plain
 * properties, so replacing them notifies nothing, though the Children collection reports its own
 * adds and removes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ModsStudio2ModelExplorer.ViewModels;

public class TreeNodeViewModel : INotifyPropertyChanged
{
    private string _name = string.Empty;
    private bool _isExpanded;
    private bool _isSelected;

    public event PropertyChangedEventHandler? PropertyChanged;

    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            RaisePropertyChanged(nameof(Name));
        }
    }

    public string? Description { get; set; }

    public string? Icon { get; set; }

    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            _isExpanded = value;
            RaisePropertyChanged(nameof(IsExpanded));
        }
    }

    public bool IsSelected
    {
        get => _isSelected;
        set
        {
            _isSelected = value;
            RaisePropertyChanged(nameof(IsSelected));
        }
    }

    public ObservableCollection<TreeNodeViewModel> Children { get; set; } = new();

    protected void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

/// <summary>
/// Root nodes keep the full path for the details text, while their Name holds only the file name.
/// </summary>
public class PmdRootNode : TreeNodeViewModel
{
    public string FilePath { get; set; } = string.Empty;
}

public class PmcRootNode : TreeNodeViewModel
{
    public string FilePath { get; set; } = string.Empty;
}

public class PmgRootNode : TreeNodeViewModel
{
    public string FilePath { get; set; } = string.Empty;
}

public class CategoryNode : TreeNodeViewModel { }

/// <summary>
/// Index fields record the item's position in its source list when the tree was built; edits
/// rebuild the tree instead of updating them in place.
/// </summary>
public class LookNode : TreeNodeViewModel
{
    /// <summary>
    /// Raw 64-bit encoded name, shown as 16 hex digits when the plain name is blank.
    /// </summary>
    public ulong EncodedName { get; set; }
    public int LookIndex { get; set; }
}

public class VariantNode : TreeNodeViewModel
{
    public ulong EncodedName { get; set; }
    public int VariantIndex { get; set; }
}

public class MaterialNode : TreeNodeViewModel
{
    public int MaterialIndex { get; set; }
    public string MatPath { get; set; } = string.Empty;
}

public class VisibilityDefinitionNode : TreeNodeViewModel
{
    public ulong EncodedName { get; set; }
    public uint Num1 { get; set; }
    public uint Num2 { get; set; }
}

public class VisibilityLinkNode : TreeNodeViewModel
{
    public uint FromLink { get; set; }
    public uint ToLink { get; set; }
}

public class PartNode : TreeNodeViewModel
{
    public int PartIndex { get; set; }
}

public class ModelPieceNode : TreeNodeViewModel
{
    public int ModelIndex { get; set; }
}

public class DummyNode : TreeNodeViewModel
{
    public int DummyIndex { get; set; }
}

public class PmcPartNode : TreeNodeViewModel
{
    public uint Edges { get; set; }
    public uint Verts { get; set; }
    public int PartIndex { get; set; }
}
