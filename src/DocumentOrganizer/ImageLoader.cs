using System.Drawing;
using System.IO;

namespace DocumentOrganizer
{
	public static class ImageLoader
	{
		// loads a copy of the picture, so that the file stays free to be saved over; the copy is 32bppArgb,
		// the one format in which libgdiplus still rotates a bitmap in place after it has been drawn
		public static Bitmap LoadBitmap(string filepath)
		{
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filepath)))
			using (Image image = Image.FromStream(stream))
			{
				return new Bitmap(image);
			}
		}
	}
}
