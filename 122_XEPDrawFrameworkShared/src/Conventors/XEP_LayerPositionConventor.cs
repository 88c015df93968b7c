/*
 * Maps each XEP_eLayerPosition member to a localized LanguageShared text for display, and back
 * again. Both directions read the same resources, so round trips hold while LanguageShared.Culture
 * stays the same. The targetType, parameter and culture arguments are not used.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using PrideLor.Exceptions;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_DrawFramework.Shared.ResTrans;

namespace XEP_DrawFramework.Shared.Conventors
{
  /// <summary>
  /// Übersetzung von XEP_eLayerPosition (Für die Ansicht)
  /// </summary>
  [ValueConversion(sourceType: typeof(XEP_eLayerPosition), targetType: typeof(String))]
  public class XEP_LayerPositionConventor : IValueConverter
  {
    public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      // An unboxing cast: null, or a value of another type, throws before any case is tried.
      XEP_eLayerPosition type = (XEP_eLayerPosition)value;
      String result = "";
      switch (type)
      {
        case XEP_eLayerPosition.eTop:
          result = ResTrans.LanguageShared.TOP;
          break;

        case XEP_eLayerPosition.eBottom:
          result = ResTrans.LanguageShared.BOTTOM;
          break;

        case XEP_eLayerPosition.eRight:
          result = ResTrans.LanguageShared.RIGHT;
          break;

        case XEP_eLayerPosition.eLeft:
          result = ResTrans.LanguageShared.LEFT;
          break;

        case XEP_eLayerPosition.eSide:
          result = ResTrans.LanguageShared.SIDE;
          break;

        case XEP_eLayerPosition.eNone:
          result = ResTrans.LanguageShared.NONE;
          break;
        // A value outside the six members goes to CheckBool; if that call returns, the empty
        // string is the result.
        default:
          XEP_Exceptions.CheckBool<NotImplementedException>(LanguageShared.LAYER_POSITION_CONVERTOR_CONVERT);
          break;
      }
      return result;
    }

    public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      // Texts are compared exactly, including case. Left is checked before right, but the order
      // only matters if two resources share one text.
      String type = value.ToString();
      if (LanguageShared.TOP == type)
      {
        return XEP_eLayerPosition.eTop;
      }
      else if (LanguageShared.BOTTOM == type)
      {
        return XEP_eLayerPosition.eBottom;
      }
      else if (LanguageShared.LEFT == type)
      {
        return XEP_eLayerPosition.eLeft;
      }
      else if (LanguageShared.RIGHT == type)
      {
        return XEP_eLayerPosition.eRight;
      }
      else if (LanguageShared.SIDE == type)
      {
        return XEP_eLayerPosition.eSide;
      }
      else if (LanguageShared.NONE == type)
      {
        return XEP_eLayerPosition.eNone;
      }
      else
      {
        // Text that matches no resource goes to CheckBool; eNone is returned if execution
        // continues.
        XEP_Exceptions.CheckBool<ArgumentException>(LanguageShared.LAYER_POSITION_CONVERTOR_CONVERTBACK);
        return XEP_eLayerPosition.eNone;
      }
    }
  }
}
