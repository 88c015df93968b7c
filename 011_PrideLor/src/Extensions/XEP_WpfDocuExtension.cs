/*
 * Appends content to a WPF flow-document Paragraph: either a text run or an image wrapped in an
 * InlineUIContainer, since a Paragraph takes only inline elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using PrideLor.Exceptions;

namespace PrideLor.Extensions
{
    public static class XEP_WpfDocuExtension
    {
        public static void Create(this Paragraph paragraph, string text)
        {
            Run newRun = new Run();
            newRun.Text = text;

            paragraph.Inlines.Add(newRun);
        }

        /// <summary>
        /// The image gets its size and source from the Image Create extension, so a null
        /// imageHeight leaves the height unset.
        /// </summary>
        public static void Create(this Paragraph paragraph, BitmapImage myBitmapImage, double imageWidth, double? imageHeight)
        {
            Image img = new Image();
            img.Create(myBitmapImage, imageWidth, imageHeight);

            InlineUIContainer uiContainer = new InlineUIContainer(img);

            paragraph.Inlines.Add(uiContainer);
        }
    }
}
