/*
 * Maps a cross-section type enum value to one of five bitmap properties for WPF bindings. The
 * images are not loaded here: whoever creates the converter assigns PictRect, PictCirc,
 * PictTShape, PictLShape and PictUnre. Any image left unset is returned as null. Converting back
 * is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using XEP_CheckManager.ResTrans;
using PrideLor.Exceptions;
using XEP_SectionCheckInterfaces.Infrastructure;


namespace XEP_CheckManager.Conventors
{
    [ValueConversion(typeof(XEP_eCrossSectionType), typeof(BitmapImage))]
    public class XEP_CssToPictConventor : IValueConverter
    {
        public BitmapImage PictRect { get; set; }
        public BitmapImage PictCirc { get; set; }
        public BitmapImage PictTShape { get; set; }
        public BitmapImage PictLShape { get; set; }
        public BitmapImage PictUnre { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is an unboxing cast, so the bound value must be an XEP_eCrossSectionType or the
            // cast throws InvalidCastException.
            XEP_eCrossSectionType theValue = (XEP_eCrossSectionType)value;

            // Starting from the unrecognized image means the default branch still returns it after
            // the helper is called.
            BitmapImage result = PictUnre;

            switch (theValue)
            {
                case (XEP_eCrossSectionType.eUnrecognized):
                    result = PictUnre;
                    break;

                case (XEP_eCrossSectionType.eRectangle):
                    result = PictRect;
                    break;

                case (XEP_eCrossSectionType.eTShape):
                    result = PictTShape;
                    break;

                case (XEP_eCrossSectionType.eLShape):
                    result = PictLShape;
                    break;

                case (XEP_eCrossSectionType.eCircle):
                    result = PictCirc;
                    break;

                default:
                    // An enum value with no matching image is reported through the helper, which
                    // is passed true as its condition.
                    XEP_Exceptions.CheckBool<NotImplementedException>(Language.CSS_TO_PIC_CONVERTOR_CONVERT, true);
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            XEP_Exceptions.Throw<NotImplementedException>(ResTrans.Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
