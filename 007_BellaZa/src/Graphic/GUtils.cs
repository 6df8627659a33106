using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;

namespace BellaZa.Graphic
{
	using Debug = System.Diagnostics.Debug;

	/// <summary>
	/// All the common definitions used across the application
	/// </summary>
	public class GUtils 
	{
        public static Color SE_RED = Color.FromArgb(231, 19, 23);
        public static Color SE_GREEN = Color.FromArgb(64, 180, 99);


		static readonly Bitmap CALC_IMAGE = new Bitmap(1, 1);
		static Graphics _calcG  = null;
		public static Graphics CALC_G {
			get {
				if (_calcG == null) {
					_calcG = Graphics.FromImage(CALC_IMAGE);
				}
				return _calcG;
			}
		}

		/// <summary>
		/// Returns the color of top left pixel in the bitmap image.
		/// </summary>
		/// <param name="img">Image bitmap</param>
		/// <returns>Color of the top left pixel</returns>
		public static Color GetTransparentColor(Bitmap img)
		{
			return  GetTransparentColor(img, 0, 0);
		}

		/// <summary>
		/// Returns color of the pixel at the passed coordinates inside the bitmap image
		/// </summary>
		/// <param name="img">Image bitmap</param>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y Coordinate</param>
		/// <returns>Pixel's color</returns>
		public static Color GetTransparentColor(Bitmap img, int x, int y)
		{
			if (img == null || x < 0 || x >= img.Width || y < 0 || y >= img.Height)
			{
				return Color.Empty;
			}
			return img.GetPixel(x, y);
		}

		/// <summary>
		/// Returns an imageAttributes object that you can use when drawing on a graphics object
		/// The ImageAttributes has the passed transparentColor set as the transparency color.
		/// </summary>
		/// <param name="transparentColor">Color that has to be made transparent while drawing.</param>
		/// <returns>ImageAttributes object</returns>
		public static ImageAttributes GetTransparentAttributes(Color transparentColor)
		{
			ImageAttributes imgAttribs = new ImageAttributes();
			imgAttribs.SetColorKey(transparentColor, transparentColor);
			return imgAttribs;
		}

		/// <summary>
		/// Returns an imageAttributes object that you can use when drawing on a graphics object
		/// The color of the pixel at the passed coordinates (x and y) in the passed 
		/// bitmap is used as the transparent color for the resulting object
		/// </summary>
		/// <param name="img">Bitmap from which transaprent color is to be obtained</param>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <returns>ImageAttributes object</returns>
		public static ImageAttributes GetTransparentAttributes(Bitmap img, int x, int y)
		{
			Color transperentColor = GetTransparentColor(img, x, y);
			return GetTransparentAttributes(transperentColor);
		}

		/// <summary>
		/// Returns an imageAttributes object that you can use when drawing on a graphics object
		/// The color of the top left pixel of the passed image is used as transparent color
		/// </summary>
		/// <param name="img">Image in which transparent color is to be set</param>
		/// <returns>ImageAttributes object</returns>
		public static ImageAttributes GetTransparentAttributes(Bitmap img)
		{
			return GetTransparentAttributes(img, 0, 0);
		}

		/// <summary>
		/// Returns an ImageFormat object for the passed format name
		/// </summary>
		/// <param name="formatName">name of the format to which to convert (Currently BMP, GIF, JPG, PNG or TIFF)</param>
		/// <returns>ImageFormat object (Returns null, if the name is not one of the above passed types</returns>
		public static ImageFormat GetImageFormat(string formatName)
		{
			ImageFormat format = null;
			try
			{
				if (formatName.Equals("bmp", StringComparison.CurrentCultureIgnoreCase))
					format = ImageFormat.Bmp;
				else if (formatName.Equals("gif", StringComparison.CurrentCultureIgnoreCase))
					format = ImageFormat.Gif;
				else if (formatName.Equals("jpg", StringComparison.CurrentCultureIgnoreCase))
					format = ImageFormat.Jpeg;
				else if (formatName.Equals("png", StringComparison.CurrentCultureIgnoreCase))
					format = ImageFormat.Png;
				else if (formatName.Equals("tiff", StringComparison.CurrentCultureIgnoreCase))
					format = ImageFormat.Tiff;
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Exception : " + ex.ToString());
			}
			return format;
		}

		/// <summary> Get the image format name by the specified image format. </summary>
		/// <param name="imgFormat"> Specified image format.</param>
		/// <returns>name of the format.</returns>
		public static string GetImageFormatName(ImageFormat imgFormat)
		{
			string imgformatString = null;
			if (imgFormat == null)
			{
				return imgformatString;
			}

			if (imgFormat.Equals(ImageFormat.Bmp))
			{
				imgformatString = "bmp";
			}
			else if (imgFormat.Equals(ImageFormat.Gif))
			{
				imgformatString = "gif";
			}
			else if (imgFormat.Equals(ImageFormat.Jpeg))
			{
				imgformatString = "jpg";
			}
			else if (imgFormat.Equals(ImageFormat.Png))
			{
				imgformatString = "png";
			}
			else if (imgFormat.Equals(ImageFormat.Tiff))
			{
				imgformatString = "tiff";
			}
			return imgformatString;
		}

		/// <summary> Get the byte array data of the spcified image. </summary>
		/// <param name="image">The image.</param>
		/// <param name="format">Image  format.</param>
		/// <returns>The byte array data of the spcified image.</returns>
		public static byte[] GetImageData(Image image, ImageFormat format)
		{
			byte[] content = null;
			if (image == null)
			{
				return null;
			}

			MemoryStream ms = null;
			Bitmap bitmap = null;
			try
			{
				using (ms = new MemoryStream())
				{
					(bitmap = new Bitmap(image)).Save(ms, format);
					content = ms.ToArray();
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Exception : " + ex.ToString());
			}
			finally
			{
				if (ms != null)
				{
					try
					{
						ms.Close();
						ms.Dispose();
					}
					catch (Exception ex)
					{
						Debug.WriteLine("Exception : " + ex.ToString());
					}
				}
				ms = null;
				if (bitmap != null)
				{
					try
					{
						bitmap.Dispose();
					}
					catch (Exception ex)
					{
						Debug.WriteLine("Exception : " + ex.ToString());
					}
					bitmap = null;
				}
			}
			return content;
		}

		/// <summary> Get the image of the spcified image data.</summary>
		/// <param name="imageData">The image data.</param>
		/// <returns>The image of the spcified image data.</returns>
		public static Image GetImage(byte[] imageData)
		{
			Image image = null;
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream(imageData);
				image = Image.FromStream(ms);
			}
			catch (Exception ex)
			{
				Debug.WriteLine("Exception : " + ex.ToString());
			}
			finally
			{
				if (ms != null && image == null)
				{
					try
					{
						ms.Close();
						ms.Dispose();
					}
					catch (Exception ex)
					{
						Debug.WriteLine("Exception : " + ex.ToString());
					}
				}
				ms = null;
			}
			return image;
		}

		/// <summary> Return true if the specified images are equal; otherwise retrun false. </summary>
		/// <param name="img1"> The specified first image.</param>
		/// <param name="img2"> The specified second image.</param>
		/// <returns> true if the specified images are equal; otherwise retrun false. </returns>
		public static bool ImageEquals(Image img1, Image img2)
		{
			if (object.ReferenceEquals(img1, img2))
			{
				return true;
			}

			if ((img1 == null && img2 != null) || (img1 != null && img2 == null))
			{
				return false;
			}
			Bitmap bitmap1 = new Bitmap(img1);
			Bitmap bitmap2 = new Bitmap(img2);

			string color1 = null, color2 = null;
			bool isEquals = true;
			int width = img1.Width;
			int height = img1.Height;
			if (width == img2.Width && height == img2.Height)
			{
				for (int x = 0; x < width; x++)
				{
					for (int y = 0; y < height; y++)
					{
						Color pixelColor = bitmap1.GetPixel(x, y);
						color1 = pixelColor.ToString();
						color2 = bitmap2.GetPixel(x, y).ToString();
						if (color1 != color2)
						{
							isEquals = false;
							break;
						}
					}// end of inner for
				}// end of for
			}
			else
			{
				isEquals = false;
			}
			bitmap1.Dispose();
			bitmap2.Dispose();
			return isEquals;
		}

		/// <summary> Get the SizeF object which describes the scale factor from 96 dpi resolution. </summary>
		/// <returns> SizeF which specifies the scale factor.</returns> 
		public static SizeF GetScalingFactor()
		{
			Graphics gCalc = GUtils.CALC_G;
			return (new SizeF(gCalc.DpiX / 96F, gCalc.DpiY / 96F));
		}
	}
}
