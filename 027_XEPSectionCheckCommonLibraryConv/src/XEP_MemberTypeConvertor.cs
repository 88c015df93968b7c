/*
 * Converts between XEP_eMemberType and localized names in both directions. Convert maps eBeam,
 * eColumn and eBeamAsSlab to the BEAM, COLUMN and BEAMASSLAB resource strings. ConvertBack
 * compares an incoming string with those same strings, so a round trip only matches while the UI
 * culture that produced the text is unchanged.
 */
using System;
using System.Windows.Data;
using PrideLor.Exceptions;
using XEP_SectionCheckCommonLibrary.ResTrans;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    ///  Convert member type to string.
    /// </summary>
    [ValueConversion(typeof(XEP_eMemberType), typeof(string))]
    public class XEP_MemberTypeConvertor : IValueConverter
    {
        #region Public methods

        /// <summary>
        /// Conver tvalue to string.
        /// </summary>
        /// <returns>Typestring</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var memberType = (XEP_eMemberType)value;
            // Returned unchanged if the check in the default branch returns, which gives an empty
            // label for an unlisted member type.
            string typeStr = string.Empty;
            switch (memberType)
            {
                case XEP_eMemberType.eBeam:
                    typeStr = Language.BEAM;
                    break;
                case XEP_eMemberType.eColumn:
                    typeStr = Language.COLUMN;
                    break;
                case XEP_eMemberType.eBeamAsSlab:
                    typeStr = Language.BEAMASSLAB;
                    break;
                default:
                    XEP_Exceptions.CheckBool<NotImplementedException>(Language.MEMBER_TYPE_CONVERTOR_CONVERT, true);
                    break;
            }

            return typeStr;
        }

        /// <summary>
        /// COnvert back from string to <see cref="XEP_eMemberType"/>
        /// </summary>
        /// <param name="value">String value</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value throws NullReferenceException here.
            var strType = value.ToString();
            // == is an ordinal, case-sensitive comparison, so text that differs in case or has
            // extra spaces does not match.
            if (Language.BEAM == strType)
            {
                return XEP_eMemberType.eBeam;
            }
            if(Language.COLUMN == strType)
            {
                return XEP_eMemberType.eColumn;
            }
            if(Language.BEAMASSLAB == strType)
            {
                return XEP_eMemberType.eBeamAsSlab;
            }

            // Handles text that matches no name, and if this call returns, eBeam is the fallback.
            XEP_Exceptions.CheckBool<ArgumentException>(Language.MEMBER_TYPE_CONVERTOR_CONVERT, true);
            return XEP_eMemberType.eBeam;
        }
        #endregion
    }
}
