/*
 * Shrinks an image file to a JPEG on disk. CompressImageAsync reads the file twice: first it
 * decodes only the image bounds, then a subsampled bitmap sized from the target computed by
 * calculateAspectRatio and CalculateInSampleSize. It then applies the EXIF rotation, compresses at
 * the given quality and writes the bytes to the path FileHelper gives for temp.jpeg. The resize
 * and rotate helpers recycle a source bitmap once a new one has been created.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Core.Services;

namespace Core.Droid.Services
{
	public class CompressionService : ICompressionService
	{
		#region ICompressionService implementation

		public CompressionService()
		{
		}

		/// <summary>
		/// Selects ResizeImage's scale: Small is 0.25, Medium 0.5 and Large 0.75, while Full keeps
		/// the default factor of 1.
		/// </summary>
		public enum PhotoSize
		{
			Small, Medium, Large, Full
		}

		public async Task<string> CompressImageAsync(string filePath, int quality, int desiredWidth, int desiredHeight)
		{
			Bitmap scaledImage;
			var matrix = new Matrix();
			BitmapFactory.Options options;

			// The bounds pass gets its own stream, and the full decode opens a fresh one.
			using (var stream = File.OpenRead(filePath))
			{
				options = await GetBitmapOptionsOfImageAsync(stream);
			}

			// Example: a 4000x3000 photo with a 1000x1000 target has sourceRatio 1.33 > 1.0, so
			// the width is kept and the height becomes 1000*3000/4000 = 750.
			var aspectRatio = calculateAspectRatio(options.OutWidth, options.OutHeight, desiredWidth, desiredHeight);

			using (var stream = File.OpenRead(filePath))
			{
				// The decode only subsamples by a power of two, so the bitmap can stay larger than
				// the computed size.
				scaledImage = await LoadScaledDownBitmapForDisplayAsync(stream, options, aspectRatio[0], aspectRatio[1]);
			}

			using (var ms = new MemoryStream())
			{
				// EXIF orientation is read from the original file, because a decoded bitmap
				// carries no orientation.
				var rotation = GetRotation(filePath);
				if (rotation != null)
				{
					matrix.PostRotate(rotation.Value);
					// The rotated copy replaces scaledImage, so the unrotated bitmap is recycled
					// to free its pixels.
					var rotatedImage = Bitmap.CreateBitmap(scaledImage, 0, 0, scaledImage.Width, scaledImage.Height, matrix, true);
					scaledImage.Recycle();
					scaledImage = rotatedImage;
				}

				// ConfigureAwait(false) lets the remaining steps continue off the calling thread.
				await scaledImage.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, ms).ConfigureAwait(false);
				var compressedBytes = ms.ToArray();
				scaledImage.Recycle();
				scaledImage.Dispose();

				var compressedPath = FileHelper.GetLocalFilePath("temp.jpeg");
				using (FileStream fs = File.Create(compressedPath))
				{
					fs.Write(compressedBytes, 0, compressedBytes.Length);
				}
				return compressedPath;
			}
		}

		public static async Task<Bitmap> ResizeImage(Bitmap originalImage, PhotoSize photoSize)
		{
			float reductionFactor = 1;
			switch (photoSize)
			{
				case PhotoSize.Small:
					reductionFactor = 0.25f;
					break;
				case PhotoSize.Medium:
					reductionFactor = 0.5f;
					break;
				case PhotoSize.Large:
					reductionFactor = 0.75f;
					break;
			}

			var result = Bitmap.CreateScaledBitmap(originalImage, (int)(originalImage.Width * reductionFactor), (int)(originalImage.Height * reductionFactor), false);
			// CreateScaledBitmap can return the same instance when the size is unchanged. The
			// source is recycled only when a new bitmap came back, so the returned bitmap is never
			// recycled.
			if (result != originalImage)
			{
				originalImage.Recycle();
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Returns {width, height} that keep the source aspect ratio, where a non-positive target
		/// dimension means unconstrained. Integer division truncates: width 1000 for a 3000x4000
		/// source gives height 1333.
		/// </summary>
		int[] calculateAspectRatio(int origWidth, int origHeight, int targetWidth, int targetHeight)
		{
			var newWidth = targetWidth;
			var newHeight = targetHeight;

			// If no new width or height were specified return the original bitmap
			if (newWidth <= 0 && newHeight <= 0)
			{
				newWidth = origWidth;
				newHeight = origHeight;
			}
			else if (newWidth > 0 && newHeight <= 0) // Only the width was specified
			{
				newHeight = (newWidth * origHeight) / origWidth;
			}
			else if (newWidth <= 0 && newHeight > 0) // only the height was specified
			{
				newWidth = (newHeight * origWidth) / origHeight;
			}
			else // If the user specified both a positive width and height, we have to figure out which dimension to respect
			{
				// When the two ratios are equal, neither branch runs and both target dimensions
				// are kept.
				double targetRatio = (double)newWidth / (double)newHeight;
				double sourceRatio = (double)origWidth / (double)origHeight;

				if (sourceRatio > targetRatio) // Image is too tall so we will constrain by width
				{
					newHeight = (newWidth * origHeight) / origWidth;
				}
				else if (sourceRatio < targetRatio) // Image is too wide so we will constrain by height
				{
					newWidth = (newHeight * origWidth) / origHeight;
				}
			}

			return new int[] { newWidth, newHeight };
		}

		static int? GetRotation(string filePath)
		{
			try
			{
				// A missing tag defaults to Normal, which maps to null like every unhandled value,
				// and any read failure also yields null.
				var orientation = new Android.Media.ExifInterface(filePath).GetAttributeInt(Android.Media.ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);
				switch ((Android.Media.Orientation)orientation)
				{
					case Android.Media.Orientation.Rotate90:
						return 90;
					case Android.Media.Orientation.Rotate180:
						return 180;
					case Android.Media.Orientation.Rotate270:
						return 270;
					default:
						return null;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a rotated copy and recycles the source, so the caller must not use originalImage
		/// afterwards.
		/// </summary>
		Bitmap RotateImage(Bitmap originalImage, int rotation)
		{
			var matrix = new Matrix();
			matrix.PostRotate(rotation);
			var rotatedImg = Bitmap.CreateBitmap(originalImage, 0, 0, originalImage.Width, originalImage.Height, matrix, true);
			originalImage.Recycle();

			return rotatedImg;
		}

		async Task<Bitmap> LoadScaledDownBitmapForDisplayAsync(Stream stream, BitmapFactory.Options options, int reqWidth, int reqHeight)
		{
			// Rewinds the stream. Options still holds OutWidth and OutHeight from the bounds pass
			// and is reused with its flags changed.
			stream.Position = 0;
			// set options.InJustDecodeBounds to false now
			// and decode the bitmap with inSampleSize set
			options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
			options.InJustDecodeBounds = false;
			return await BitmapFactory.DecodeStreamAsync(stream, null, options);
		}

		async Task<BitmapFactory.Options> GetBitmapOptionsOfImageAsync(Stream stream)
		{
			// The result will be null because InJustDecodeBounds == true.
			BitmapFactory.Options options = new BitmapFactory.Options
			{
				InJustDecodeBounds = true
			}; 
			await BitmapFactory.DecodeStreamAsync(stream, null, options);

			return options;
		}

		/// <summary>
		/// Example: a 4000x3000 image with a 1000x750 request has halves of 2000x1500. Since 2000
		/// &gt; 1000 and 1500 &gt; 750, the size becomes 2. Then 750 &gt; 750 fails, so the result
		/// is 2 and decoding gives 2000x1500, never smaller than the request.
		/// </summary>
		int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
		{
			// Raw height and width of image
			var height = (float)options.OutHeight;
			var width = (float)options.OutWidth;
			double inSampleSize = 1D;

			// An image that already fits keeps a sample size of 1 and is decoded at full size.
			if (height > reqHeight || width > reqWidth)
			{
				var halfHeight = (int)(height / 2);
				var halfWidth = (int)(width / 2);

				// Calculate the largest inSampleSize value that is a power of 2 and keeps both
				// height and width larger than the requested height and width.
				while ((halfHeight / inSampleSize) > reqHeight && (halfWidth / inSampleSize) > reqWidth)
				{
					inSampleSize *= 2;
				}
			}

			return (int)inSampleSize;
		}

		static async Task<Bitmap> RotateImageAsync(Stream stream, int rotation)
		{
			// Decodes the whole stream at full size before rotating, then recycles that decoded
			// original.
			var originalImage = await BitmapFactory.DecodeStreamAsync(stream);
			var matrix = new Matrix();
			matrix.PostRotate(rotation);
			var rotatedImg = Bitmap.CreateBitmap(originalImage, 0, 0, originalImage.Width, originalImage.Height, matrix, true);
			originalImage.Recycle();

			return rotatedImg;
		}
	}
}
