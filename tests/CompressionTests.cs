using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Core.Droid.Services;
using SkiaSharp;
using Xunit;

public class CompressionTests
{
    static string Data(string name) => System.IO.Path.Combine(AppContext.BaseDirectory, "data", name);

    [Theory]
    [InlineData(100, 0, 200, 150)]
    [InlineData(0, 75, 200, 150)]
    [InlineData(0, 0, 400, 300)]
    [InlineData(100, 100, 200, 150)]
    public async Task CompressWritesASampledDownJpeg(int width, int height, int expectedWidth, int expectedHeight)
    {
        var path = await new CompressionService().CompressImageAsync(Data("in.jpg"), 50, width, height);

        using var codec = SKCodec.Create(path);
        Assert.Equal(SKEncodedImageFormat.Jpeg, codec.EncodedFormat);
        Assert.Equal(new SKSizeI(expectedWidth, expectedHeight), codec.Info.Size);
    }

    [Fact]
    public async Task CompressTurnsAnImageTaggedOrientation6Upright()
    {
        var path = await new CompressionService().CompressImageAsync(Data("orientation6.jpg"), 90, 10, 0);

        using var image = SKBitmap.Decode(path);
        Assert.Equal(new SKSizeI(15, 20), image.Info.Size);
        // The red block at the top left of the stored image is at the top right when turned upright.
        Assert.True(image.GetPixel(image.Width - 2, 1).Red > 200);
        Assert.True(image.GetPixel(1, 1).Red < 200);
    }

    [Theory]
    [InlineData(CompressionService.PhotoSize.Small, 100, 75)]
    [InlineData(CompressionService.PhotoSize.Medium, 200, 150)]
    [InlineData(CompressionService.PhotoSize.Large, 300, 225)]
    [InlineData(CompressionService.PhotoSize.Full, 400, 300)]
    public async Task ResizeImageScalesByPhotoSize(CompressionService.PhotoSize size, int expectedWidth, int expectedHeight)
    {
        Bitmap original;
        using (var file = File.OpenRead(Data("in.jpg")))
            original = await BitmapFactory.DecodeStreamAsync(file);

        var resized = await CompressionService.ResizeImage(original, size);

        Assert.Equal((expectedWidth, expectedHeight), (resized.Width, resized.Height));
    }
}
