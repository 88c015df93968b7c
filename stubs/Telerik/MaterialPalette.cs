// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.MaterialPalette): the fonts and colours of the
// Material theme, which every themed control reads.
using System.Windows.Media;

namespace Telerik.Windows.Controls.MaterialPalette
{
    public static class Palette
    {
        public static FontFamily FontFamily { get; set; }

        public static double FontSizeS { get; set; }

        public static double FontSize { get; set; }

        public static double FontSizeL { get; set; }

        public static Color MainColor { get; set; }

        public static Color AlternativeColor { get; set; }

        public static Color PrimaryNormalColor { get; set; }
    }
}
