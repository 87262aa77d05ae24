/*
 * Stand-in for the parts of AForge.NET (AForge.Imaging) the image viewer uses (ucCustomPictureBox.ApplyGaussianSharpen);
 * NuGet does not serve AForge here. Image.FormatImage brings a bitmap to a pixel format the filter works on
 * (24 or 32 bits per pixel); GaussianSharpen sharpens in place: result = 2 * image - gaussian blur of image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
	public static class Image
	{
		public static void FormatImage(ref Bitmap image)
		{
			if (image.PixelFormat != PixelFormat.Format24bppRgb && image.PixelFormat != PixelFormat.Format32bppRgb && image.PixelFormat != PixelFormat.Format32bppArgb)
			{
				Bitmap formatted = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
				using (Graphics graphics = Graphics.FromImage(formatted))
				{
					graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
				}
				image.Dispose();
				image = formatted;
			}
		}
	}
}

namespace AForge.Imaging.Filters
{
	public class GaussianSharpen
	{
		private double[] kernel;

		public GaussianSharpen(double sigma, int size)
		{
			kernel = new double[size];
			double sum = 0;
			for (int i = 0; i < size; i++)
			{
				double x = i - size / 2;
				kernel[i] = Math.Exp(-x * x / (2 * sigma * sigma));
				sum += kernel[i];
			}
			for (int i = 0; i < size; i++)
			{
				kernel[i] /= sum;
			}
		}

		public void ApplyInPlace(Bitmap image)
		{
			int width = image.Width;
			int height = image.Height;
			int pixelSize = Bitmap.GetPixelFormatSize(image.PixelFormat) / 8;
			BitmapData data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, image.PixelFormat);
			int stride = data.Stride;
			byte[] pixels = new byte[stride * height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			// the blur is separable: along the rows into rows, then along the columns
			double[] rows = new double[pixels.Length];
			int half = kernel.Length / 2;
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					for (int c = 0; c < 3; c++)
					{
						double value = 0;
						for (int k = 0; k < kernel.Length; k++)
						{
							int xx = Math.Min(width - 1, Math.Max(0, x + k - half));
							value += kernel[k] * pixels[y * stride + xx * pixelSize + c];
						}
						rows[y * stride + x * pixelSize + c] = value;
					}
				}
			}
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					for (int c = 0; c < 3; c++)
					{
						double blur = 0;
						for (int k = 0; k < kernel.Length; k++)
						{
							int yy = Math.Min(height - 1, Math.Max(0, y + k - half));
							blur += kernel[k] * rows[yy * stride + x * pixelSize + c];
						}
						int index = y * stride + x * pixelSize + c;
						pixels[index] = (byte)Math.Min(255, Math.Max(0, Math.Round(2 * pixels[index] - blur)));
					}
				}
			}
			Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			image.UnlockBits(data);
		}
	}
}
