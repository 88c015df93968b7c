/*
 * Inverted bool-to-Visibility converter: true collapses the element and false shows it.
 */
using System.Windows;
using System.Windows.Data;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class OBVOLOR_False2VisibilityConverter : OBVOLOR_Bool2VisibilityConverter
    {
        public OBVOLOR_False2VisibilityConverter()
        {
            VisibilityType4True = Visibility.Collapsed;
            VisibilityType4False = Visibility.Visible;
        }
    }
}
