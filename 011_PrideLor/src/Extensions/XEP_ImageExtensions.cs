/*
 * Bridges between System.Drawing images and WPF images. Bitmaps are saved into in-memory streams
 * that a BitmapImage then reads, images can be loaded from PNG resources in an assembly through a
 * pack URI, and text or a metafile can be drawn onto a new bitmap. Each BitmapImage is set up
 * between BeginInit and EndInit, which WPF needs before the new source takes effect.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using PrideLor.Exceptions;

namespace PrideLor.Extensions
{
    public static class XEP_ImageExtensions
    {
        /// <summary>
        /// The stream is rewound to 0 after saving so a reader starts at the image's first byte;
        /// the caller owns the stream and must dispose it.
        /// </summary>
        public static Stream ToStream(this Image image, ImageFormat formaw)
        {
            Stream stream = new MemoryStream();
            image.Save(stream, formaw);
            stream.Position = 0;
            return stream;
        }

        public static Stream ToStream(this Bitmap image, ImageFormat formaw)
        {
            Stream stream = new MemoryStream();
            image.Save(stream, formaw);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The bitmap is one pixel larger than the drawing in each direction, rounded by
        /// Convert.ToInt32: width 10.2 gives 11 pixels, and width 10.5 gives 12 because 11.5 rounds
        /// to even. The metafile is scaled to width by height at the top left, over a background
        /// cleared to color.
        /// </summary>
        public static Bitmap CreateBitmap(double width, double height, Metafile metaFile, Color color)
        {
            //convret to bitmap
            Bitmap bitmap = new Bitmap(System.Convert.ToInt32(width + 1), System.Convert.ToInt32(height + 1));
            using (Graphics Graphic = Graphics.FromImage(bitmap))
            {
                Graphic.Clear(color);
                Graphic.DrawImage(metaFile, 0, 0, (float)width, (float)height);
            }

            return bitmap;
        }

        /// <summary>
        /// The URI points to path/imageName.png inside the resources of assemblyName. A given width
        /// sets DecodePixelWidth, truncated to an int, so the image is decoded at that pixel width.
        /// </summary>
        public static void Create(this BitmapImage myBitmapImage, string imageName, string assemblyName, string path, double? width)
        {
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new System.Uri("pack://application:,,,/" + assemblyName + ";component/" + path + "/" + imageName + ".png");
            if (width != null)
                myBitmapImage.DecodePixelWidth = (int)width.Value;
            myBitmapImage.EndInit();
        }

        /// <summary>
        /// The bitmap is saved in format to a rewound memory stream, which becomes the image
        /// source.
        /// </summary>
        public static void Create(this BitmapImage myBitmapImage, Bitmap myBitMap, ImageFormat format)
        {
            myBitmapImage.BeginInit();
            myBitmapImage.StreamSource = myBitMap.ToStream(format);
            myBitmapImage.EndInit();
        }

        /// <summary>
        /// Height is set only when it is given, so a null imageHeight keeps whatever height the
        /// control already has.
        /// </summary>
        public static void Create(this System.Windows.Controls.Image myImage, BitmapImage myBitmapImage, double imageWidth, double? imageHeight)
        {
            myImage.Width = imageWidth;

            if (imageHeight != null)
                myImage.Height = imageHeight.Value;

            myImage.Source = myBitmapImage;
        }

        public static Image CreateFromText(string text, Font font, Color textColor, Color backColor)
        {
            // A 1x1 bitmap serves only to get a Graphics object for measuring the text. The real
            // bitmap is then made at the measured size, truncated to whole pixels and at least one pixel.
            Image img = new Bitmap(1, 1);
            Graphics drawing = Graphics.FromImage(img);
            SizeF textSize = drawing.MeasureString(text, font);
            img.Dispose();
            drawing.Dispose();
            img = new Bitmap(System.Math.Max(1, (int)textSize.Width), System.Math.Max(1, (int)textSize.Height));
            drawing = Graphics.FromImage(img);
            drawing.Clear(backColor);
            // The brush and graphics are disposed here, but the returned image belongs to the
            // caller.
            Brush textBrush = new SolidBrush(textColor);
            drawing.DrawString(text, font, textBrush, 0, 0);
            drawing.Save();
            textBrush.Dispose();
            drawing.Dispose();
            return img;
        }
    }
}
