/*
 * Presents PMD, PMC and PMG model files as one bindable tree, and lets the caller edit looks and
 * variants in the loaded PMD and PMC. Each Load method parses a file into its field. RebuildTree
 * then discards and recreates every node from the current file objects, and RaiseLoadedChanged
 * refreshes the computed HasXxxLoaded flags, which have no setters of their own. Edits change the
 * parsed objects in place, keep the header counters and the per-look material blocks in step, set
 * HasUnsavedChanges and rebuild the tree. Only the PMD and PMC are ever written back; the PMG is
 * display only.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;

using ModsStudio2Library.Files.ScsMod;

namespace ModsStudio2ModelExplorer.ViewModels;

public class MainViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Parsed files; null means that kind is not loaded, and every tree builder and edit method
    /// checks these before use.
    /// </summary>
    private Pmd? _pmdFile;
    private Pmc? _pmcFile;
    private Pmg? _pmgFile;

    /// <summary>
    /// Paths the files were read from or last saved to; SaveAll writes a file only when both it and
    /// its path are set.
    /// </summary>
    private string? _pmdFilePath;
    private string? _pmcFilePath;
    private string? _pmgFilePath;

    private TreeNodeViewModel? _selectedNode;
    private string _statusText = "Ready";
    /// <summary>
    /// Set by edits, cleared by PMD/PMC loads, saves and close.
    /// </summary>
    private bool _hasUnsavedChanges;

    public ObservableCollection<TreeNodeViewModel> TreeNodes { get; } = new();

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// The setter also announces SelectedNodeDetails, because that text is computed from the
    /// selection and raises no event of its own.
    /// </summary>
    public TreeNodeViewModel? SelectedNode
    {
        get => _selectedNode;
        set
        {
            _selectedNode = value;
            RaisePropertyChanged(nameof(SelectedNode));
            RaisePropertyChanged(nameof(SelectedNodeDetails));
        }
    }

    public string StatusText
    {
        get => _statusText;
        set
        {
            _statusText = value;
            RaisePropertyChanged(nameof(StatusText));
        }
    }

    public bool HasUnsavedChanges
    {
        get => _hasUnsavedChanges;
        set
        {
            _hasUnsavedChanges = value;
            RaisePropertyChanged(nameof(HasUnsavedChanges));
        }
    }

    /// <summary>
    /// Derived from the file fields, so they never raise change events themselves; any code that
    /// assigns a file field must call RaiseLoadedChanged.
    /// </summary>
    public bool HasPmdLoaded => _pmdFile != null;
    public bool HasPmcLoaded => _pmcFile != null;
    public bool HasPmgLoaded => _pmgFile != null;
    public bool HasAnyFileLoaded => HasPmdLoaded || HasPmcLoaded || HasPmgLoaded;

    public Pmd? PmdFile => _pmdFile;
    public Pmc? PmcFile => _pmcFile;
    public Pmg? PmgFile => _pmgFile;

    public string? PmdFilePath => _pmdFilePath;
    public string? PmcFilePath => _pmcFilePath;

    /// <summary>
    /// Builds multi-line text by matching the selected node's runtime type; category and plain
    /// header rows fall to the last arm and show only their Name. Encoded names print as 16
    /// zero-padded hex digits, e.g. 255 becomes 0x00000000000000FF. The root arms read counts from
    /// the loaded file rather than the node, so a count prints empty when that file field is null.
    /// </summary>
    public string SelectedNodeDetails
    {
        get
        {
            if (_selectedNode == null) return string.Empty;

            return _selectedNode switch
            {
                LookNode ln => $"Look: {ln.Name}\nEncoded: 0x{ln.EncodedName:X16}\nIndex: {ln.LookIndex}",
                VariantNode vn => $"Variant: {vn.Name}\nEncoded: 0x{vn.EncodedName:X16}\nIndex: {vn.VariantIndex}",
                MaterialNode mn => $"Material: {mn.MatPath}\nIndex: {mn.MaterialIndex}",
                VisibilityDefinitionNode vd => $"Visibility Definition: {vd.Name}\nEncoded: 0x{vd.EncodedName:X16}\nNum1: {vd.Num1}\nNum2: {vd.Num2}",
                VisibilityLinkNode vl => $"Visibility Link\nFrom: {vl.FromLink}\nTo: {vl.ToLink}",
                PartNode pn => $"Part: {pn.Name}\nIndex: {pn.PartIndex}",
                ModelPieceNode mp => $"Model/Piece: {mp.Name}\nIndex: {mp.ModelIndex}",
                DummyNode dn => $"Dummy: {dn.Name}\nIndex: {dn.DummyIndex}",
                PmcPartNode pcp => $"Collision Part: {pcp.Name}\nEdges: {pcp.Edges}\nVerts: {pcp.Verts}\nIndex: {pcp.PartIndex}",
                PmdRootNode pdr => $"PMD File: {pdr.FilePath}\nLooks: {_pmdFile?.Header.NoLooks}\nVariants: {_pmdFile?.Header.NoVariants}\nMaterials: {_pmdFile?.Header.NoMaterials}\nParts: {_pmdFile?.Header.NoParts}",
                PmcRootNode pcr => $"PMC File: {pcr.FilePath}\nLooks: {_pmcFile?.Header.NoLooks}\nVariants: {_pmcFile?.Header.NoVariants}\nMaterials: {_pmcFile?.Header.NoMaterials}\nParts: {_pmcFile?.Header.NoParts}",
                PmgRootNode pgr => $"PMG File: {pgr.FilePath}\nModels: {_pmgFile?.Models.Count}\nParts: {_pmgFile?.Parts.Count}\nDummies: {_pmgFile?.Dummies.Count}\nBones: {_pmgFile?.Bones.Count}",
                _ => _selectedNode.Name
            };
        }
    }

    /// <summary>
    /// Loads a PMD and, when a file with the same name but a .pmc extension sits beside it, that
    /// PMC too; e.g. a.pmd pulls in a.pmc from the same folder.
    /// </summary>
    public void LoadPmd(string filePath)
    {
        // The field is assigned only after the constructor returns, so if parsing throws, the
        // previously loaded PMD stays in place.
        _pmdFile = new Pmd(filePath);
        _pmdFilePath = filePath;

        var pmcPath = Path.ChangeExtension(filePath, ".pmc");
        if (File.Exists(pmcPath))
        {
            _pmcFile = new Pmc(pmcPath);
            _pmcFilePath = pmcPath;
        }

        // Reset before the rebuild because freshly loaded data matches what is on disk.
        HasUnsavedChanges = false;
        RebuildTree();
        RaiseLoadedChanged();
        StatusText = $"Loaded: {Path.GetFileName(filePath)}{(_pmcFile != null ? " + " + Path.GetFileName(pmcPath) : "")}";
    }

    /// <summary>
    /// Replaces only the PMC; any loaded PMD and PMG stay and appear beside it in the rebuilt tree.
    /// </summary>
    public void LoadPmc(string filePath)
    {
        _pmcFile = new Pmc(filePath);
        _pmcFilePath = filePath;

        HasUnsavedChanges = false;
        RebuildTree();
        RaiseLoadedChanged();
        StatusText = $"Loaded PMC: {Path.GetFileName(filePath)}";
    }

    /// <summary>
    /// Unlike the other loads, this leaves HasUnsavedChanges as it was; no method in this class
    /// saves a PMG.
    /// </summary>
    public void LoadPmg(string filePath)
    {
        _pmgFile = new Pmg(filePath);
        _pmgFilePath = filePath;

        RebuildTree();
        RaiseLoadedChanged();
        StatusText = $"Loaded PMG: {Path.GetFileName(filePath)}";
    }

    /// <summary>
    /// Writes each loaded PMD and PMC back to its remembered path; a file without a path is
    /// skipped, and the flag is cleared either way.
    /// </summary>
    public void SaveAll()
    {
        if (_pmdFile != null && _pmdFilePath != null)
            _pmdFile.SaveFile(_pmdFilePath);

        if (_pmcFile != null && _pmcFilePath != null)
            _pmcFile.SaveFile(_pmcFilePath);

        HasUnsavedChanges = false;
        StatusText = "Files saved.";
    }

    /// <summary>
    /// Writes to new paths and adopts them for later SaveAll calls; a null pmcPath leaves the PMC
    /// unwritten and keeping its old path.
    /// </summary>
    public void SaveAs(string pmdPath, string? pmcPath)
    {
        if (_pmdFile != null)
        {
            _pmdFile.SaveFile(pmdPath);
            _pmdFilePath = pmdPath;
        }

        if (_pmcFile != null && pmcPath != null)
        {
            _pmcFile.SaveFile(pmcPath);
            _pmcFilePath = pmcPath;
        }

        HasUnsavedChanges = false;
        StatusText = $"Saved as: {Path.GetFileName(pmdPath)}";
    }

    /// <summary>
    /// Drops every file and path; SelectedNode is set to null after the tree is cleared, so the
    /// details text becomes empty.
    /// </summary>
    public void CloseAll()
    {
        _pmdFile = null;
        _pmcFile = null;
        _pmgFile = null;
        _pmdFilePath = null;
        _pmcFilePath = null;
        _pmgFilePath = null;
        TreeNodes.Clear();
        HasUnsavedChanges = false;
        SelectedNode = null;
        RaiseLoadedChanged();
        StatusText = "Ready";
    }

    public void AddLook(string lookName)
    {
        if (_pmdFile == null) return;

        _pmdFile.AddLook(lookName);

        // Materials are stored look after look, NoMaterials per look, and the first block is
        // appended as the new look's materials. With NoMaterials 3 and paths a b c d e f for two
        // looks, a b c are appended, making nine. GetRange copies the block first, so adding while
        // looping works; enumerating MatPaths itself would throw on the first Add.
        int noMats = (int)_pmdFile.Header.NoMaterials;
        if (noMats > 0 && _pmdFile.Materials.MatPaths.Count >= noMats)
        {
            foreach (var matPath in _pmdFile.Materials.MatPaths.GetRange(0, noMats))
                _pmdFile.Materials.MatPaths.Add(matPath);
        }

        // The PMC receives only the look; its material list is not extended here.
        if (_pmcFile != null)
            _pmcFile.AddLook(lookName);

        HasUnsavedChanges = true;
        RebuildTree();
        StatusText = $"Added look: {lookName}";
    }

    /// <summary>
    /// Removes a look and its material block from the PMD and, if the PMC has that index, from the
    /// PMC too. Out-of-range indexes return without a status message, and at least one look must
    /// remain.
    /// </summary>
    public void RemoveLook(int lookIndex)
    {
        if (_pmdFile == null) return;
        if (lookIndex < 0 || lookIndex >= _pmdFile.Looks.Count) return;

        if (_pmdFile.Looks.Count <= 1)
        {
            StatusText = "Cannot remove the last look.";
            return;
        }

        _pmdFile.Looks.RemoveAt(lookIndex);
        _pmdFile.Header.NoLooks--;

        // Look i owns paths i*NoMaterials through i*NoMaterials+NoMaterials-1; with NoMaterials 4,
        // removing look 2 drops paths 8 to 11. The bounds check skips removal when the list is
        // shorter than that block.
        int noMats = (int)_pmdFile.Header.NoMaterials;
        if (noMats > 0)
        {
            int startMat = lookIndex * noMats;
            if (startMat + noMats <= _pmdFile.Materials.MatPaths.Count)
                _pmdFile.Materials.MatPaths.RemoveRange(startMat, noMats);
        }

        // The PMC is trimmed only when it has a look at that index; its block size comes from its
        // own header, and its materials sit directly in a list.
        if (_pmcFile != null && lookIndex < _pmcFile.Looks.Count)
        {
            int pmcNoMats = (int)_pmcFile.Header.NoMaterials;
            _pmcFile.Looks.RemoveAt(lookIndex);
            _pmcFile.Header.NoLooks--;

            if (pmcNoMats > 0)
            {
                int startMat = lookIndex * pmcNoMats;
                if (startMat + pmcNoMats <= _pmcFile.Materials.Count)
                    _pmcFile.Materials.RemoveRange(startMat, pmcNoMats);
            }
        }

        HasUnsavedChanges = true;
        RebuildTree();
        StatusText = $"Removed look at index {lookIndex}.";
    }

    /// <summary>
    /// Removes a variant from the PMD, its matching visibility entry if present, and the same index
    /// in the PMC along with its definition entry.
    /// </summary>
    public void RemoveVariant(int variantIndex)
    {
        if (_pmdFile == null) return;
        if (variantIndex < 0 || variantIndex >= _pmdFile.Variants.Count) return;

        _pmdFile.Variants.RemoveAt(variantIndex);
        _pmdFile.Header.NoVariants--;

        if (variantIndex < _pmdFile.VisibilityVariants.Count)
            _pmdFile.VisibilityVariants.RemoveAt(variantIndex);
        // The visibility count is recalculated from the list rather than decremented, so it stays
        // equal to the list length even when no entry existed at that index.
        _pmdFile.Header.NoVariantsVisib = (uint)_pmdFile.VisibilityVariants.Count;

        if (_pmcFile != null && variantIndex < _pmcFile.Variants.Count)
        {
            _pmcFile.Variants.RemoveAt(variantIndex);
            _pmcFile.Header.NoVariants--;
            if (variantIndex < _pmcFile.VariantDefs.Count)
                _pmcFile.VariantDefs.RemoveAt(variantIndex);
        }

        HasUnsavedChanges = true;
        RebuildTree();
        StatusText = $"Removed variant at index {variantIndex}.";
    }

    /// <summary>
    /// Recreates the whole tree, with roots in the order PMD, PMC, PMG. SelectedNode is not
    /// touched, so it keeps referring to a node from the previous tree until the view selects
    /// again.
    /// </summary>
    private void RebuildTree()
    {
        TreeNodes.Clear();

        if (_pmdFile != null)
            TreeNodes.Add(BuildPmdTree());

        if (_pmcFile != null)
            TreeNodes.Add(BuildPmcTree());

        if (_pmgFile != null)
            TreeNodes.Add(BuildPmgTree());
    }

    /// <summary>
    /// Called only when _pmdFile is set, which the ! relies on. Header rows show the stored
    /// counters, while category titles use actual list lengths, so any mismatch between them is
    /// visible.
    /// </summary>
    private PmdRootNode BuildPmdTree()
    {
        var root = new PmdRootNode
        {
            Name = Path.GetFileName(_pmdFilePath ?? "PMD"),
            FilePath = _pmdFilePath ?? string.Empty,
            IsExpanded = true
        };

        var headerCategory = new CategoryNode { Name = "Header" };
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"ID: {_pmdFile!.Header.Id}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Materials: {_pmdFile.Header.NoMaterials}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Looks: {_pmdFile.Header.NoLooks}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Parts: {_pmdFile.Header.NoParts}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Variants: {_pmdFile.Header.NoVariants}" });
        root.Children.Add(headerCategory);

        var looksCategory = new CategoryNode { Name = $"Looks ({_pmdFile.Looks.Count})", IsExpanded = true };
        for (int i = 0; i < _pmdFile.Looks.Count; i++)
        {
            var look = _pmdFile.Looks[i];
            // A blank look name falls back to the encoded value in hex.
            var lookNode = new LookNode
            {
                Name = string.IsNullOrWhiteSpace(look.Name) ? $"0x{look.EncodedName:X16}" : look.Name,
                EncodedName = look.EncodedName,
                LookIndex = i
            };

            // The loop stops at NoMaterials or at the end of the path list, so a short list gives
            // fewer children instead of an index error; MaterialIndex keeps the absolute position.
            int noMats = (int)_pmdFile.Header.NoMaterials;
            int startMat = i * noMats;
            for (int m = 0; m < noMats && startMat + m < _pmdFile.Materials.MatPaths.Count; m++)
            {
                lookNode.Children.Add(new MaterialNode
                {
                    Name = _pmdFile.Materials.MatPaths[startMat + m],
                    MatPath = _pmdFile.Materials.MatPaths[startMat + m],
                    MaterialIndex = startMat + m
                });
            }

            looksCategory.Children.Add(lookNode);
        }
        root.Children.Add(looksCategory);

        var variantsCategory = new CategoryNode { Name = $"Variants ({_pmdFile.Variants.Count})", IsExpanded = true };
        for (int i = 0; i < _pmdFile.Variants.Count; i++)
        {
            var variant = _pmdFile.Variants[i];
            variantsCategory.Children.Add(new VariantNode
            {
                Name = string.IsNullOrWhiteSpace(variant.Name) ? $"0x{variant.EncodedName:X16}" : variant.Name,
                EncodedName = variant.EncodedName,
                VariantIndex = i
            });
        }
        root.Children.Add(variantsCategory);

        // Visibility categories are added only when they have entries.
        if (_pmdFile.VisibilityDefinitions.Count > 0)
        {
            var visDefCategory = new CategoryNode { Name = $"Visibility Definitions ({_pmdFile.VisibilityDefinitions.Count})" };
            foreach (var visDef in _pmdFile.VisibilityDefinitions)
            {
                visDefCategory.Children.Add(new VisibilityDefinitionNode
                {
                    Name = string.IsNullOrWhiteSpace(visDef.Name) ? $"0x{visDef.EncodedName:X16}" : visDef.Name,
                    EncodedName = visDef.EncodedName,
                    Num1 = visDef.Num1,
                    Num2 = visDef.Num2
                });
            }
            root.Children.Add(visDefCategory);
        }

        if (_pmdFile.VisibilityLinks.Count > 0)
        {
            var visLinkCategory = new CategoryNode { Name = $"Visibility Links ({_pmdFile.VisibilityLinks.Count})" };
            foreach (var visLink in _pmdFile.VisibilityLinks)
            {
                visLinkCategory.Children.Add(new VisibilityLinkNode
                {
                    Name = $"{visLink.FromLink} -> {visLink.ToLink}",
                    FromLink = visLink.FromLink,
                    ToLink = visLink.ToLink
                });
            }
            root.Children.Add(visLinkCategory);
        }

        return root;
    }

    /// <summary>
    /// Mirrors the PMD tree for the PMC but lists no materials under looks; collision parts have no
    /// name and are labelled by position.
    /// </summary>
    private PmcRootNode BuildPmcTree()
    {
        var root = new PmcRootNode
        {
            Name = Path.GetFileName(_pmcFilePath ?? "PMC"),
            FilePath = _pmcFilePath ?? string.Empty,
            IsExpanded = true
        };

        var headerCategory = new CategoryNode { Name = "Header" };
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"ID: {_pmcFile!.Header.Id}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Looks: {_pmcFile.Header.NoLooks}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Variants: {_pmcFile.Header.NoVariants}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Materials: {_pmcFile.Header.NoMaterials}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Parts: {_pmcFile.Header.NoParts}" });
        root.Children.Add(headerCategory);

        var looksCategory = new CategoryNode { Name = $"Looks ({_pmcFile.Looks.Count})", IsExpanded = true };
        for (int i = 0; i < _pmcFile.Looks.Count; i++)
        {
            var look = _pmcFile.Looks[i];
            looksCategory.Children.Add(new LookNode
            {
                Name = string.IsNullOrWhiteSpace(look.Name) ? $"0x{look.EncodedName:X16}" : look.Name,
                EncodedName = look.EncodedName,
                LookIndex = i
            });
        }
        root.Children.Add(looksCategory);

        var variantsCategory = new CategoryNode { Name = $"Variants ({_pmcFile.Variants.Count})", IsExpanded = true };
        for (int i = 0; i < _pmcFile.Variants.Count; i++)
        {
            var variant = _pmcFile.Variants[i];
            variantsCategory.Children.Add(new VariantNode
            {
                Name = string.IsNullOrWhiteSpace(variant.Name) ? $"0x{variant.EncodedName:X16}" : variant.Name,
                EncodedName = variant.EncodedName,
                VariantIndex = i
            });
        }
        root.Children.Add(variantsCategory);

        if (_pmcFile.Parts.Count > 0)
        {
            var partsCategory = new CategoryNode { Name = $"Collision Parts ({_pmcFile.Parts.Count})" };
            for (int i = 0; i < _pmcFile.Parts.Count; i++)
            {
                var part = _pmcFile.Parts[i];
                partsCategory.Children.Add(new PmcPartNode
                {
                    Name = $"Part {i}",
                    Edges = part.Edges,
                    Verts = part.Verts,
                    PartIndex = i
                });
            }
            root.Children.Add(partsCategory);
        }

        return root;
    }

    private PmgRootNode BuildPmgTree()
    {
        var root = new PmgRootNode
        {
            Name = Path.GetFileName(_pmgFilePath ?? "PMG"),
            FilePath = _pmgFilePath ?? string.Empty,
            IsExpanded = true
        };

        var headerCategory = new CategoryNode { Name = "Header" };
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Version: {_pmgFile!.PmgHeader.PMGVersion}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Models: {_pmgFile.PmgHeader.NoModels}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Parts: {_pmgFile.PmgHeader.NoParts}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Dummies: {_pmgFile.PmgHeader.NoDummies}" });
        headerCategory.Children.Add(new TreeNodeViewModel { Name = $"Bones: {_pmgFile.PmgHeader.NoBones}" });
        root.Children.Add(headerCategory);

        var partsCategory = new CategoryNode { Name = $"Parts ({_pmgFile.Parts.Count})", IsExpanded = true };
        for (int i = 0; i < _pmgFile.Parts.Count; i++)
        {
            var part = _pmgFile.Parts[i];
            var partNode = new PartNode { Name = part.Name ?? $"Part {i}", PartIndex = i };

            // A part's pieces run from FirstModelIndex up to, but not including, LastModelIndex,
            // clamped to the model count: First 2 and Last 5 give pieces 2, 3 and 4. Dummies use
            // the same half-open range below.
            for (int m = (int)part.FirstModelIndex; m < (int)part.LastModelIndex && m < _pmgFile.Models.Count; m++)
            {
                partNode.Children.Add(new ModelPieceNode
                {
                    Name = $"Piece {m} (Verts: {_pmgFile.Models[m].NoVertices}, Faces: {_pmgFile.Models[m].NoFaces})",
                    ModelIndex = m
                });
            }

            for (int d = (int)part.FirstDummyIndex; d < (int)part.LastDummyIndex && d < _pmgFile.Dummies.Count; d++)
            {
                partNode.Children.Add(new DummyNode
                {
                    Name = _pmgFile.Dummies[d].NameData ?? $"Dummy {d}",
                    DummyIndex = d
                });
            }

            partsCategory.Children.Add(partNode);
        }
        root.Children.Add(partsCategory);

        // Every piece is also listed flat here as a separate node object, so one piece can appear
        // twice in the tree.
        var modelsCategory = new CategoryNode { Name = $"Models/Pieces ({_pmgFile.Models.Count})" };
        for (int i = 0; i < _pmgFile.Models.Count; i++)
        {
            modelsCategory.Children.Add(new ModelPieceNode
            {
                Name = $"Piece {i} (Verts: {_pmgFile.Models[i].NoVertices}, Faces: {_pmgFile.Models[i].NoFaces})",
                ModelIndex = i
            });
        }
        root.Children.Add(modelsCategory);

        if (_pmgFile.Dummies.Count > 0)
        {
            var dummiesCategory = new CategoryNode { Name = $"Dummies ({_pmgFile.Dummies.Count})" };
            for (int i = 0; i < _pmgFile.Dummies.Count; i++)
            {
                dummiesCategory.Children.Add(new DummyNode
                {
                    Name = _pmgFile.Dummies[i].NameData ?? $"Dummy {i}",
                    DummyIndex = i
                });
            }
            root.Children.Add(dummiesCategory);
        }

        if (_pmgFile.Bones.Count > 0)
        {
            var bonesCategory = new CategoryNode { Name = $"Bones ({_pmgFile.Bones.Count})" };
            for (int i = 0; i < _pmgFile.Bones.Count; i++)
            {
                // Bones are shown by position only.
                bonesCategory.Children.Add(new TreeNodeViewModel { Name = $"Bone {i}" });
            }
            root.Children.Add(bonesCategory);
        }

        return root;
    }

    /// <summary>
    /// Must follow every change to the file fields, since the four flags are computed and cannot
    /// announce themselves.
    /// </summary>
    private void RaiseLoadedChanged()
    {
        RaisePropertyChanged(nameof(HasPmdLoaded));
        RaisePropertyChanged(nameof(HasPmcLoaded));
        RaisePropertyChanged(nameof(HasPmgLoaded));
        RaisePropertyChanged(nameof(HasAnyFileLoaded));
    }

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
