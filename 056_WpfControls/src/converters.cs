/*
 * Value converters for WPF bindings: a bool becomes Visible or Collapsed, a number becomes short
 * text and back, and a float weight becomes a background brush that fades from white toward red.
 * The bool and brush converters work one way only, and their ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace WpfControls
{
  public class TBoolToVisibility : IValueConverter
  {

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // False gives Collapsed, so the element takes no layout space; a value that is not a bool
      // throws on the cast.
      return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return null;
    }
  }

  public class TDoubleToString : IValueConverter
  {

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Format 0.0## keeps one to three decimals, so 2 gives 2.0 and 1.23456 gives 1.235, with the
      // current culture's separator.
      return System.Convert.ToDouble(value).ToString("0.0##");
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      try
      {
        // Commas become dots before invariant parsing, so 1,5 reads as 1.5; text that still fails
        // yields the boxed int 0.
        return System.Convert.ToDouble(((string)value).Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
      }
      catch
      {
        return 0;
      }
    }
  }

  class ValueToBackgroundConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      byte Phase;
      try
      {
        // Phase is 255 minus 150·√value, so 0 gives white and 1 gives (255,105,105). Values above
        // about 2.9, negative values, or a value that is not a boxed float throw and fall through
        // to the pure red brush.
        Phase = System.Convert.ToByte(255 - System.Convert.ToByte(150.0 * Math.Sqrt((float)value)));
        return new SolidColorBrush(Color.FromArgb(255, 255, Phase, Phase));
      }
      catch
      {
        return new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return null;
    }
  }
}
