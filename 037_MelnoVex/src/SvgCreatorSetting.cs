/*
 * Holds one SVG picture's path, picture type and settable width and height.
 */
using System.IO;

namespace MelnoVex
{
    public class SvgCreatorSetting
	{
		private SvgCreatorSetting() { }
		public SvgCreatorSetting(string path, double width, double height, Document.EPictureTypes pictureType)
		{
			Path = path;
            Width = width;
            Height = height;
            PictureType = pictureType;
        }
		/// <summary>
		/// Width and height start at 0.0 here, for callers to set later.
		/// </summary>
		public SvgCreatorSetting(string path, Document.EPictureTypes pictureType): this(path, 0.0, 0.0, pictureType) { }


		public string Path { get; private set; }

		public double Width { get; set; }

		public double Height { get; set; }

		public Document.EPictureTypes PictureType { get; private set; }

		/// <summary>
		/// Example: "img/logo.svg" yields "logo".
		/// </summary>
		public string KeyName => System.IO.Path.GetFileNameWithoutExtension(this.Path);
	}
}
