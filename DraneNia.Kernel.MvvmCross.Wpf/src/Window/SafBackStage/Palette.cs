/*
 * Write-only static properties. Each assignment sets the same property on Telerik's shared
 * MaterialPalette.Palette, which the controls that use the Material theme read.
 */
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace DraneNia.Kernel.MvvmCross.Wpf.Window.SafBackStage.Palette
{
    /// <summary>
    /// The fonts and colours of a tool's windows, given to the Material theme of the controls.
    /// </summary>
    public static class Palette
    {
        /// <summary>
        /// There are no getters; current values are read from MaterialPalette.Palette.
        /// </summary>
        public static FontFamily FontFamily
        {
            set => MaterialPalette.Palette.FontFamily = value;
        }

        public static double FontSizeS
        {
            set => MaterialPalette.Palette.FontSizeS = value;
        }

        public static double FontSize
        {
            set => MaterialPalette.Palette.FontSize = value;
        }

        public static double FontSizeL
        {
            set => MaterialPalette.Palette.FontSizeL = value;
        }

        /// <summary>
        /// The theme keeps MainColor and PrimaryNormalColor apart, so each one has to be set on its
        /// own.
        /// </summary>
        public static Color MainColor
        {
            set => MaterialPalette.Palette.MainColor = value;
        }

        public static Color PrimaryNormalColor
        {
            set => MaterialPalette.Palette.PrimaryNormalColor = value;
        }
    }
}
