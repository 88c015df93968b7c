/*
 * Pairs an archive entry name with its bitmap from GetPictures.
 */
using System.Windows.Media.Imaging;

namespace XEP_ESAArchiveReader
{
    public class NordevanImage
    {
        public string Name { get; set; }
        public BitmapImage Image { get; set;}
    }
}
