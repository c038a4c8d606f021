/*
 * Keeps an ordered stack of image layers for painting a texture. Each layer's material sits at the
 * same index in MaterialGroup as the layer does in Layers, and every add, move and remove edits
 * both lists together so the indices stay paired. SelectedLayerIndex is -1 when nothing is
 * selected and is the only target of move and remove. Index 0 is the bottom and is drawn first
 * when ExportPaintjob flattens all layers into a canvas-sized PNG. Events pass the affected index
 * to listeners after each change.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace BelneNo.Drawing;

public class Canvas
{
    private readonly List<CanvasLayer> layers = new List<CanvasLayer>();
    public List<CanvasLayer> Layers => this.layers;
    public MaterialGroup MaterialGroup { get; private set; }

    private Color backColor;
    public int SelectedLayerIndex = -1;

    private int width;
    private int height;
    public event OnColorsChangedHandler ColorsChanged = (e, t) => { return; };

    public Canvas(int width, int height)
    {
        // Scaled channels of 1 make the default back colour opaque white.
        this.backColor = new Color()
        {
            ScR = 1f,
            ScG = 1f,
            ScB = 1f,
            ScA = 1f
        };
        this.MaterialGroup = new MaterialGroup();
        this.Size = new Vector(width, height);
    }

    public Canvas(Vector canvasSize) : this((int)canvasSize.X, (int)canvasSize.Y) { }

    public event OnLayersChangedHandler LayerAdded = (e, t) => { return; };
    public event OnLayersChangedHandler LayerOrderChanged = (e, t) => { return; };
    public event OnLayersChangedHandler LayerRemoved = (e, t) => { return; };

    public Color BackColor
    {
        get => this.backColor;
        set
        {
            this.backColor = value;
            this.ColorsChanged(this, new Color[] { this.backColor });
        }
    }
    public CanvasLayer SelectedLayer
    {
        get => this.SelectedLayerIndex < 0 ? null : this.Layers[this.SelectedLayerIndex];
        // A layer not in the list gives IndexOf -1, which clears the selection.
        set { this.SelectedLayerIndex = this.Layers.IndexOf(value); }
    }
    public Vector Size
    {
        get => new Vector(width, height);
        set
        {
            this.width = (int)value.X; this.height = (int)value.Y;
            // Each layer rebuilds its brush, whose Viewbox is taken from the new canvas size.
            foreach (CanvasLayer layer in this.Layers)
                layer.UpdateImageFromFile();
        }
    }

    private void OnCanvasLayerImageChanged(CanvasLayer source) { return; }

    public void AddLayer(string imagePath)
    {
        var layer = new CanvasLayer(this, imagePath);
        MaterialGroup.Children.Add(layer.Material);
        layer.ImageChanged += OnCanvasLayerImageChanged;
        layer.TransformChanged += OnCanvasLayerImageChanged;
        this.Layers.Add(layer);
        // The new layer is appended on top and becomes the selection; its transform is applied
        // only after its events are hooked.
        this.SelectedLayerIndex = this.Layers.Count - 1;
        this.LayerAdded(this, this.SelectedLayerIndex);
        layer.UpdateTransform();
    }

    public void ExportPaintjob()
    {
        double dpi = 96;

        // At 96 DPI one device-independent unit equals one pixel, so the bitmap is exactly Size in
        // pixels.
        RenderTargetBitmap rtb = new RenderTargetBitmap((int)this.Size.X, (int)this.Size.Y, dpi, dpi, PixelFormats.Pbgra32);
        foreach (CanvasLayer layer in Layers)
            layer.ExportToRenderTarget(rtb);

        var encoder = new PngBitmapEncoder();
        encoder.Interlace = PngInterlaceOption.Off;
        encoder.Frames.Add(BitmapFrame.Create(rtb));
        // The sortable timestamp has its colons replaced by dots because Windows file names cannot
        // contain colons.
        using (var fs = File.Open($"{Filesystem.SkinPreviewExports}Skin Export ({DateTime.Now.ToString("s").Replace(":", ".")}).png", FileMode.OpenOrCreate))
            encoder.Save(fs);
    }

    public void MoveSelectedLayer(int direction) { this.MoveSelectedLayerTo(this.SelectedLayerIndex + direction); }
    public void MoveSelectedLayerToBottom() { this.MoveSelectedLayerTo(0); }
    public void MoveSelectedLayerToTop() { this.MoveSelectedLayerTo(Layers.Count - 1); }
    public void MoveSelectedLayerTo(int targetIndex)
    {
        int index = this.SelectedLayerIndex;
        // Out-of-range moves are ignored: with three layers and the top one selected,
        // MoveSelectedLayer(1) targets 3 and nothing happens.
        if (index < 0 || targetIndex == index || targetIndex < 0 || targetIndex >= this.Layers.Count)
            return;

        var layer = this.Layers[index];
        var material = this.MaterialGroup.Children[index];
        this.Layers.RemoveAt(index);
        this.Layers.Insert(targetIndex, layer);
        this.MaterialGroup.Children.RemoveAt(index);
        this.MaterialGroup.Children.Insert(targetIndex, material);
        this.SelectedLayerIndex = targetIndex;
        this.LayerOrderChanged(this, targetIndex);
    }

    public void RemoveSelectedLayer()
    {
        int removedIndex = this.SelectedLayerIndex;
        if (removedIndex < 0)
            return;
        this.MaterialGroup.Children.RemoveAt(removedIndex);
        this.Layers.RemoveAt(removedIndex);
        // The selection drops to the layer below; removing index 0 leaves nothing selected.
        this.SelectedLayerIndex = removedIndex - 1;
        this.LayerRemoved(this, removedIndex);
    }

    public delegate void OnColorsChangedHandler(Canvas source, Color[] colors);
    public delegate void OnLayersChangedHandler(Canvas source, int targetIndex);
}
