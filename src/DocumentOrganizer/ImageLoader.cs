using System.Drawing;
using System.IO;

namespace DocumentOrganizer
{
	public static class ImageLoader
	{
		// loads a copy of the picture, so that the file stays free to be saved over; the copy is
		// cloned once more, since Mono's libgdiplus does not flip a bitmap that has been drawn on
		public static Bitmap LoadBitmap(string filepath)
		{
			using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(filepath)))
			using (Image image = Image.FromStream(stream))
			using (Bitmap copy = new Bitmap(image))
			{
				return (Bitmap)copy.Clone();
			}
		}
	}
}
