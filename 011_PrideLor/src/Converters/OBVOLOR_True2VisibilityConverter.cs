/*
 * Bool-to-Visibility converter that repeats the base defaults: Visible for true, Collapsed for
 * false.
 */
using System.Windows;
using System.Windows.Data;

namespace PrideLor.Converters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class OBVOLOR_True2VisibilityConverter : OBVOLOR_Bool2VisibilityConverter
    {
        public OBVOLOR_True2VisibilityConverter()
        {
            VisibilityType4True=Visibility.Visible;
            VisibilityType4False=Visibility.Collapsed;
        }
    }
}
