// Stand-in for the AlphaMobileControls library's AlphaImage (an image with alpha for Windows
// Mobile forms), with only the members Elvotra calls, drawn with System.Drawing. It is not that
// library's implementation.
using System.Drawing;

namespace AlphaMobileControls
{
	public class AlphaImage
	{
		private Image image;

		private AlphaImage(Image image)
		{
			this.image = image;
		}

		public Image Image
		{
			get { return image; }
		}

		// Loads the picture at once, so the file is not held open.
		public static AlphaImage CreateFromFile(string path)
		{
			using (Image onDisk = Image.FromFile(path))
				return new AlphaImage(new Bitmap(onDisk));
		}
	}
}
