using System.Drawing;
using System.Drawing.Drawing2D;

namespace BraraRio.Resource
{
	/// <summary>
	/// Image helpers shared by the program's forms.
	/// </summary>
	public static class SharedResource
	{
		/// <summary>
		/// A copy of the image drawn at the given size (null for no image).
		/// </summary>
		public static Bitmap ResizeBitmap(Image image, int width, int height)
		{
			if (image == null)
				return null;
			Bitmap result = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(image, 0, 0, width, height);
			}
			return result;
		}
	}
}
