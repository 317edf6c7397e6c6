// Stand-in for Android's bitmaps and EXIF reader: SkiaSharp does the decoding, scaling, rotating
// and JPEG encoding.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public readonly record struct Color(byte R, byte G, byte B, byte A)
    {
        public int ToArgb() => A << 24 | R << 16 | G << 8 | B;
    }

    public class Rect : Java.Lang.Object { }

    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix Value = SKMatrix.Identity;

        public void PostRotate(float degrees) => Value = Value.PostConcat(SKMatrix.CreateRotationDegrees(degrees));
    }

    public class Bitmap : Java.Lang.Object
    {
        SKBitmap pixels;

        internal Bitmap(SKBitmap pixels) { this.pixels = pixels; }

        public enum CompressFormat
        {
            Jpeg
        }

        public int Width => pixels.Width;

        public int Height => pixels.Height;

        // The part of the source that x, y, width and height cut out, drawn through the matrix.
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var bounds = m.Value.MapRect(SKRect.Create(width, height));
            var result = new SKBitmap((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height));
            using (var canvas = new SKCanvas(result))
            {
                canvas.Translate(-bounds.Left, -bounds.Top);
                canvas.Concat(m.Value);
                canvas.DrawBitmap(source.pixels, SKRect.Create(x, y, width, height), SKRect.Create(width, height));
            }
            return new Bitmap(result);
        }

        // As on Android, a scale to the same size hands back the source itself.
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            dstWidth == src.Width && dstHeight == src.Height ? src : new Bitmap(src.pixels.Resize(new SKImageInfo(dstWidth, dstHeight), new SKSamplingOptions(filter ? SKFilterMode.Linear : SKFilterMode.Nearest)));

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) =>
            Task.FromResult(pixels.Encode(stream, SKEncodedImageFormat.Jpeg, quality));

        public void Recycle()
        {
            pixels.Dispose();
            pixels = null;
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }

        public static Task<Bitmap> DecodeStreamAsync(Stream stream) => DecodeStreamAsync(stream, null, null);

        // Decodes at 1/InSampleSize of each side; with InJustDecodeBounds only the size is read.
        public static Task<Bitmap> DecodeStreamAsync(Stream stream, Rect outPadding, Options opts)
        {
            using (var codec = SKCodec.Create(stream))
            {
                var sampleSize = Math.Max(1, opts?.InSampleSize ?? 1);
                var width = codec.Info.Width / sampleSize;
                var height = codec.Info.Height / sampleSize;
                if (opts != null)
                {
                    opts.OutWidth = width;
                    opts.OutHeight = height;
                    if (opts.InJustDecodeBounds) return Task.FromResult<Bitmap>(null);
                }
                var full = SKBitmap.Decode(codec);
                if (sampleSize == 1) return Task.FromResult(new Bitmap(full));
                using (full)
                {
                    return Task.FromResult(new Bitmap(full.Resize(new SKImageInfo(width, height), SKSamplingOptions.Default)));
                }
            }
        }
    }
}

namespace Android.Media
{
    public enum Orientation
    {
        Normal = 1,
        Rotate180 = 3,
        Rotate90 = 6,
        Rotate270 = 8
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly int orientation;

        public ExifInterface(string filename)
        {
            using (var codec = SKCodec.Create(filename))
            {
                orientation = (int)codec.EncodedOrigin;
            }
        }

        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation ? orientation : defaultValue;
    }
}
