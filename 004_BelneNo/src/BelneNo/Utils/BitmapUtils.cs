using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Net.Cache;

namespace BelneNo.Utils;

public static class BitmapUtils
{
    public static CachedBitmap OpenBitmapNonCached(string path)
    {
        BitmapImage bitmapImageSource = new();
        bitmapImageSource.BeginInit();
        // Bypassing both the request cache and WPF's image cache makes every call reread the file,
        // so edits on disk show up.
        bitmapImageSource.UriCachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
        bitmapImageSource.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
        // OnLoad decodes the whole image during EndInit, so the file is not held open afterwards.
        bitmapImageSource.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImageSource.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
        bitmapImageSource.EndInit();


        // Bytes per row, e.g. 100 px wide at 32 bpp gives 100 * 4 = 400.
        int strideBitmapImageSource = (bitmapImageSource.PixelWidth * bitmapImageSource.Format.BitsPerPixel + 7) / 8;

        // Create data array to hold source pixel data
        byte[] dataBitmapImageSource = new byte[strideBitmapImageSource * bitmapImageSource.PixelHeight];

        // Copy source image pixels to the data array
        bitmapImageSource.CopyPixels(dataBitmapImageSource, strideBitmapImageSource, 0);

        // The pixels are copied into a new bitmap, so the result does not reference the source and
        // is set to 96 DPI.
        return (CachedBitmap)BitmapSource.Create(bitmapImageSource.PixelWidth, bitmapImageSource.PixelHeight, 96, 96,
            bitmapImageSource.Format, bitmapImageSource.Palette, dataBitmapImageSource, strideBitmapImageSource);
    }

    //Puts a rendered image at the center of a fixed > bitmapsource < canvas
    public static BitmapSource PutBitmapOnCanvas(BitmapImage sourceImage, int canvasWidth, int canvasHeight, TransformGroup? transformGroup = null)
    {
        //Render source bitmap onto canvas
        RenderTargetBitmap renderTarget = new(canvasWidth, canvasHeight, 96, 96, PixelFormats.Pbgra32);
        
        // Use existing TransformGroup or create default one
        if (transformGroup == null)
        {
            // The default only centres the image; a group passed in by the caller is used as is,
            // with no centring added.
            transformGroup = new TransformGroup();
            // Integer division, e.g. an 800 canvas and a 300 image give 400 - 150 = 250.
            transformGroup.Children.Add(new TranslateTransform(
                (canvasWidth / 2) - (sourceImage.PixelWidth / 2),
                (canvasHeight / 2) - (sourceImage.PixelHeight / 2)));
        }

        DrawingVisual drawingVisual = new();
        using (DrawingContext drawingContext = drawingVisual.RenderOpen())
        {
            // Apply transformations using the existing TransformGroup
            drawingContext.PushTransform(transformGroup);

            // Draw the source image with the transformations applied
            drawingContext.DrawImage(sourceImage, new Rect(0, 0, sourceImage.PixelWidth, sourceImage.PixelHeight));
        }

        // Anything pushed outside the canvas by the transform is clipped.
        renderTarget.Render(drawingVisual);

        return renderTarget;
    }
}
