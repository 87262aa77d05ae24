using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DocumentOrganizer
{
	public static class ImageLoader
	{
		// loads a copy of the picture, so that the file stays free to be saved over; the copy has
		// premultiplied alpha, since Mono's libgdiplus does not flip a 32bppArgb bitmap once drawn
		public static Bitmap LoadBitmap(string filepath)
		{
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filepath)))
			using (Image image = Image.FromStream(stream))
			{
				Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppPArgb);
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
				}
				return bitmap;
			}
		}
	}
}
