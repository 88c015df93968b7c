// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.MaterialPalette): the fonts and colours of the
// Material theme, which every themed control reads.
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class MaterialPalette
    {
        public static MaterialPalette Palette { get; } = new MaterialPalette();

        public FontFamily FontFamily { get; set; }

        public double FontSizeS { get; set; }

        public double FontSize { get; set; }

        public double FontSizeL { get; set; }

        public Color MainColor { get; set; }

        public Color AlternativeColor { get; set; }

        public Color PrimaryNormalColor { get; set; }
    }
}
