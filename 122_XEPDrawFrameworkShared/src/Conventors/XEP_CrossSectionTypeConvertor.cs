/*
 * WPF value converter that maps each XEP_eCrossSectionType member to its localized LanguageShared
 * text and back. Both directions read the same resource strings, so a text from Convert converts
 * back to its member as long as LanguageShared.Culture does not change in between. The culture
 * argument is ignored. Resources follow LanguageShared.Culture, or the current UI culture when
 * that is null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using PrideLor.Exceptions;
using XEP_DrawFramework.Shared.ResTrans;

using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_DrawFramework.Shared.Conventors
{
  /// <summary>
  /// Übersetzung von (XEP)(_e)CrossSectionType. (Für die ComboBox in der UI)
  /// </summary>
  [ValueConversion(sourceType: typeof(XEP_eCrossSectionType), targetType: typeof(String))]
  public class XEP_CrossSectionTypeConvertor : IValueConverter
  {
    public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      // An unboxing cast: a null value, or a boxed value of another type, throws here before the
      // switch is reached.
      XEP_eCrossSectionType type = (XEP_eCrossSectionType)value;
      String result = string.Empty;
      switch (type)
      {
        case XEP_eCrossSectionType.eUnrecognized:
          result = ResTrans.LanguageShared.UNRECOGNIZED;
          break;

        case XEP_eCrossSectionType.eRectangle:
          result = ResTrans.LanguageShared.RECTANGLE;
          break;

        case XEP_eCrossSectionType.eCircle:
          result = ResTrans.LanguageShared.CIRCLE;
          break;

        case XEP_eCrossSectionType.eLShape:
          result = ResTrans.LanguageShared.LSHAPE;
          break;

        case XEP_eCrossSectionType.eTShape:
          result = ResTrans.LanguageShared.TSHAPE;
          break;

        // An enum value outside the listed members goes to CheckBool with the message; if that
        // call returns, the empty result is returned.
        default:
          XEP_Exceptions.CheckBool<NotImplementedException>(LanguageShared.CROSSSECTION_TYPE_CONVERTOR_CONVERT);
          break;
      }
      return result;
    }

    public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
    {
      // The text must match a current resource string exactly, including case; a null value throws
      // at ToString.
      String type = value.ToString();
      if (LanguageShared.UNRECOGNIZED == type)
      {
        return XEP_eCrossSectionType.eUnrecognized;
      }
      else if (LanguageShared.RECTANGLE == type)
      {
        return XEP_eCrossSectionType.eRectangle;
      }
      else if (LanguageShared.CIRCLE == type)
      {
        return XEP_eCrossSectionType.eCircle;
      }
      else if (LanguageShared.LSHAPE == type)
      {
        return XEP_eCrossSectionType.eLShape;
      }
      else if (LanguageShared.TSHAPE == type)
      {
        return XEP_eCrossSectionType.eTShape;
      }
      else
      {
        // Unmatched text raises an error; eUnrecognized is the result if execution continues.
        XEP_Exceptions.CheckBool<ArgumentException>(LanguageShared.CROSSSECTION_TYPE_CONVERTOR_CONVERTBACK);
        return XEP_eCrossSectionType.eUnrecognized;
      }
    }
  }
}
