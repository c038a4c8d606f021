/*
 * Wraps one image file as a movable, scalable, rotatable layer of a Canvas, shown in 3D through an
 * ImageBrush on a DiffuseMaterial. Offset is kept as a fraction of the canvas size and rotation in
 * degrees. UpdateTransform turns them into a brush transform in those fractional units, while
 * ExportToRenderTarget repeats the same translate, scale and rotate in pixels to draw onto a
 * bitmap. A FileSystemWatcher reloads the image when the file changes on disk, and ExportToFile
 * writes the transformed result back over that file.
 */
using BelneNo.Utils;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace BelneNo.Drawing;

public class CanvasLayer
{
    public delegate void CanvasImageChangedHandler(CanvasLayer source);

    public readonly string ImagePath;
    public readonly DiffuseMaterial Material;

    private readonly Canvas parent;
    private ImageBrush imageBrush;
    public CachedBitmap Image;

    /// <summary>
    /// Fraction of the canvas size, not pixels; PixelOffset multiplies it out.
    /// </summary>
    private Vector offset;
    private double rotation;
    private Vector scale;

    private FileSystemWatcher watcher;

    public CanvasLayer(Canvas parent, string imagePath)
    {
        this.parent = parent;
        this.ImagePath = imagePath;
        this.Material = new DiffuseMaterial();
        this.UpdateImageFromFile();
        this.CreateWatcher(imagePath);
        this.ResetTransform();
    }
    public string ImageName => Path.GetFileNameWithoutExtension(ImagePath);
    public Vector Offset
    {
        get => offset;
        set
        {
            // Equal values return early, so no transform rebuild or TransformChanged event
            // follows.
            if (value == offset)
                return;
            offset = value;
            this.UpdateTransform();
        }
    }
    public Vector OriginalPixelSize => new Vector(Image.PixelWidth, Image.PixelHeight);
    public Vector PixelOffset => new Vector(this.parent.Size.X * offset.X, this.parent.Size.Y * offset.Y);
    public Vector PixelScale => new Vector(this.OriginalPixelSize.X * this.scale.X, OriginalPixelSize.Y * scale.Y);
    public double Rotation
    {
        get => rotation;
        set
        {
            if (Math.Abs(value - rotation) < 0.0) return;
            rotation = value;
            this.UpdateTransform();
        }
    }
    public Vector Scale
    {
        get => scale;
        set
        {
            if (value == scale)
                return;
            scale = value;
            this.UpdateTransform();
        }
    }
    public event CanvasImageChangedHandler ImageChanged = (e) => { return; };
    public event CanvasImageChangedHandler TransformChanged = (e) => { return; };
    public Transform Transform
    {
        get => this.imageBrush.Transform;
        private set
        {
            // Replacing the brush transform is what raises TransformChanged.
            this.imageBrush.Transform = value;
            this.TransformChanged(this);
        }
    }

    private void CreateWatcher(string path)
    {
        var parentPath = Path.GetDirectoryName(path);
        var filename = Path.GetFileName(path);
        if (parentPath != null)
            this.watcher = new FileSystemWatcher(parentPath, filename) { NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Attributes };

        this.watcher.Changed += this.OnImageFileChanged;
        this.watcher.EnableRaisingEvents = true;
    }

    private void OnImageFileChanged(object sender, FileSystemEventArgs e)
    {
        // Watcher events arrive on a worker thread, so the reload is queued on the UI dispatcher.
        // UpdateTransform follows because the reload creates a new brush without the old
        // transform.
        Application.Current.Dispatcher.InvokeAsync(() =>
        {
            this.UpdateImageFromFile();
            this.UpdateTransform();
            this.ImageChanged(this);
        });
    }

    private void ResetTransform()
    {
        this.offset = new Vector(0.0, 0.0);
        this.scale = new Vector(1.0, 1.0);
        this.rotation = 0.0;
        this.UpdateTransform();
    }

    public void ExportToFile()
    {
        // Watching is paused so this layer's own write does not trigger a reload.
        this.watcher.EnableRaisingEvents = false;

        var encoder = new PngBitmapEncoder();
        encoder.Interlace = PngInterlaceOption.Off;
        encoder.Frames.Add(BitmapFrame.Create(this.ExportToRenderTarget()));
        using (var fs = File.Open(this.ImagePath, FileMode.Create))
            encoder.Save(fs);

        this.watcher.EnableRaisingEvents = true;
        // The transform is now baked into the saved pixels, so the image is reloaded and the
        // transform reset to identity so it is not applied twice.
        this.UpdateImageFromFile();
        this.ResetTransform();
    }

    public RenderTargetBitmap ExportToRenderTarget(RenderTargetBitmap bmp = null)
    {
        // Without a target, a canvas-sized bitmap is created; Canvas.ExportPaintjob passes one
        // shared bitmap so every layer lands on it.
        if (bmp == null) bmp = new RenderTargetBitmap((int)this.parent.Size.X, (int)this.parent.Size.Y, 96d, 96d, PixelFormats.Pbgra32);

        var transform = new TransformGroup();
        // Pivot at the centre of the unscaled image in pixels: a 512-pixel-wide image at offset 0
        // pivots at X 256.
        Vector offset = new Vector(PixelOffset.X + OriginalPixelSize.X / 2.0, PixelOffset.Y + OriginalPixelSize.Y / 2.0);
        transform.Children.Add(new TranslateTransform(PixelOffset.X, PixelOffset.Y));
        transform.Children.Add(new ScaleTransform(this.scale.X, this.scale.Y, offset.X, offset.Y));
        transform.Children.Add(new RotateTransform(this.rotation, offset.X, offset.Y));

        var dv = new DrawingVisual();
        using (var dc = dv.RenderOpen())
        {
            dc.PushTransform(transform);
            dc.DrawImage(this.Image, new Rect(0, 0, OriginalPixelSize.X, OriginalPixelSize.Y));
        }

        bmp.Render(dv);
        return bmp;
    }

    public override string ToString()
    {
        if (this.ImagePath == null) return "<ERROR>";
        // Names over 10 characters are cut to their first 10 plus an ellipsis.
        if (ImageName.Length > 10) return ImageName[..10] + "...";
        return ImageName;
    }

    public void UpdateImageFromFile()
    {
        this.Image = BitmapUtils.OpenBitmapNonCached(this.ImagePath);
        // The Viewbox covers a canvas-sized region of the image, anchored top-left. Stretch is
        // Fill only when both dimensions are powers of two: a 1000-pixel width gives log2 ≈ 9.97,
        // rounded up to 10, and 2^10 = 1024 ≠ 1000, so Uniform is used; 512 × 512 gives Fill.
        this.imageBrush = new ImageBrush(this.Image)
        {
            AlignmentX = AlignmentX.Left,
            AlignmentY = AlignmentY.Top,
            TileMode = TileMode.None,
            ViewboxUnits = BrushMappingMode.Absolute,
            Viewbox = new Rect(0.0, 0.0, this.parent.Size.X, this.parent.Size.Y),
            ViewportUnits = BrushMappingMode.Absolute,
            Viewport = new Rect(0, 0, 1, 1),

            Stretch = Math.Pow(2, Math.Ceiling(Math.Log(this.OriginalPixelSize.X, 2.0))) != this.OriginalPixelSize.X || Math.Pow(2, Math.Ceiling(Math.Log(this.OriginalPixelSize.Y, 2.0))) != this.OriginalPixelSize.Y
                ? Stretch.Uniform
                : Stretch.Fill
        };
        // The material now points at the new brush, so any transform set on the old one is gone
        // until UpdateTransform runs.
        this.Material.Brush = this.imageBrush;
    }

    public void UpdateTransform()
    {
        TransformGroup matrix = new TransformGroup();
        // Same pivot as ExportToRenderTarget but in canvas fractions: a 512-pixel image on a
        // 1024-pixel canvas at offset 0 pivots at 0.25.
        Vector offset = new Vector(this.offset.X + this.OriginalPixelSize.X / 2.0 / this.parent.Size.X, this.offset.Y + this.OriginalPixelSize.Y / 2.0 / this.parent.Size.Y);
        matrix.Children.Add(new TranslateTransform(this.offset.X, this.offset.Y));
        matrix.Children.Add(new ScaleTransform(this.scale.X, this.scale.Y, offset.X, offset.Y));
        matrix.Children.Add(new RotateTransform(this.rotation, offset.X, offset.Y));
        this.Transform = matrix;
    }
}
