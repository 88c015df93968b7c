/*
 * Sorts an integer combination or design situation id into one of three short labels for WPF
 * bindings: "LC", "ULS" or "SLS". The static NationalCodeId is shared by every instance and
 * selects one of two switch tables. The SIA table applies when it equals
 * NationalCodeConstants.CodeSIA, and the EC table applies for any other Guid. Both tables read the
 * integer constants declared here, and XEP_DesignSituationConverter also uses several of them as
 * case labels. Ids that neither table lists fall through to "ULS". Conversion runs one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Continental converters. Converts value to string. Value is cobminationType.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class XEP_CombiTypeConventor:IValueConverter
    {
        /// <summary>
        /// Invalid value
        /// </summary>
        public const int  c_invalid = -1;

        /// <summary>
        /// Load case
        /// </summary>
        public const string c_loadCase = "LC";
    
        /// <summary>
        /// Ultimate
        /// </summary>
        public const string c_uls = "ULS";

        /// <summary>
        /// Serviceability
        /// </summary>
        public const string c_sls = "SLS";

        /// <summary>
        /// Load case id
        /// </summary>
        public const int c_loadCaseID = -1;

        //DesignSituationType
        public const int c_eEnvelopeUls = (int) XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ENVELOP_ULS;

        public const int c_eLinearUls = (int) XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.LINEAR_ULS;

        public const int c_eTCEcenUlsStrGeoSetB = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.STANDARD_ULS;

        public const int c_eTCEcenUlsAccidentalPsi1 = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ACCIDENTAL_ULS_PSI1;

        public const int c_eTCEcenUlsAccidentalPsi2 = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ACCIDENTAL_ULS_PSI2;

        public const int c_eTCEcenUlsSeismic = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.SEISMIC_ULS;


        /// <summary>
        /// Takes its value from STANDARD_EN_SLS, and the EC switch below groups it with the ULS
        /// ids.
        /// </summary>
        public const int c_eTCEcenUlsStrGeoSetC = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.STANDARD_EN_SLS;


        public const int c_eEnvelopeSls = (int) XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ENVELOP_SLS;
        
        public const int c_eLinearSls = (int) XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.LINEAR_SLS;

        public const int c_eTCEcenSlsCharacteristic = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.CHARACTERISTIC_SLS;

        /// <summary>
        /// This is a literal rather than an enum value, and XEP_DesignSituationConverter uses it as
        /// an EC case label too. C# rejects duplicate case labels, so it must differ from every
        /// other value tested in the same switch, here and there.
        /// </summary>
        public const int c_eTCEcenSlsFrequent = 9;

        public const int c_eTCEcenSlsQuasiPermanent = 10;

        /// <summary>
        /// Shares the value STANDARD_ULS with c_eTCEcenUlsStrGeoSetB, but the two sit in different
        /// switches, so the equal values do not clash.
        /// </summary>
        public const int c_eTCSiaUlsStandard = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.STANDARD_ULS;

        public const int c_eTCSiaUlsAccidental = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ACCIDENTAL_ULS;

        /// <summary>
        /// The same rule applies as for the EC literals: this value is a label in the SIA switch
        /// here and in XEP_DesignSituationConverter, so it must not equal any other label in either
        /// SIA switch.
        /// </summary>
        public const int c_eTCSiaSlsFrequent = 5;

        public const int c_eTCSiaSlsQuasiPermanent = 6;

        public const int c_eTCSiaSlsOccasional = (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.OCCASINAL_SLS;

        /// <summary>
        /// Idntificator used to determine converter mode. Sia mode is if is equal to code SIA.
        /// </summary>
        public static Guid NationalCodeId = NationalCodeConstants.CodeEcNew;
    
        /// <summary>
        /// Convert.
        /// </summary>
        /// <param name="value">Combination type</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture</param>
        /// <returns>String representation of combi type.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs a boxed int, so a null value throws NullReferenceException and a
            // boxed long or other numeric type throws InvalidCastException.
            int idType = (int)value;
            // This is the fallback label, so an id that no case lists is displayed as "ULS" rather
            // than as an invalid marker.
            string tmpType = c_uls;

            // Compares Guid values against a static field, so reassigning NationalCodeId changes
            // the mapping for every instance on its next conversion. Nothing in this class
            // refreshes labels that were already produced.
            if(NationalCodeId == NationalCodeConstants.CodeSIA)
            {
                switch (idType)
                {
                    // c_loadCaseID equals c_invalid (-1), so -1 shows as "LC" in both modes.
                    case c_loadCaseID:
                        tmpType = c_loadCase;
                        break;

                    case c_eEnvelopeUls:
                    case c_eLinearUls:
                    case c_eTCSiaUlsStandard:
                    case c_eTCSiaUlsAccidental:
                        tmpType = c_uls;
                        break;

                    // This group includes the literals 5 and 6, so in SIA mode an id of 5 gives
                    // "SLS".
                    case c_eEnvelopeSls:
                    case c_eLinearSls:
                    case c_eTCSiaSlsFrequent:
                    case c_eTCSiaSlsQuasiPermanent:
                    case c_eTCSiaSlsOccasional:
                        tmpType = c_sls;
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Any other Guid, including the default CodeEcNew, selects the EC table.
                switch (idType)
                {
                    case c_loadCaseID:
                        tmpType = c_loadCase;
                        break;

                    case c_eEnvelopeUls:
                    case c_eLinearUls:
                    case c_eTCEcenUlsStrGeoSetB:
                    case c_eTCEcenUlsAccidentalPsi1:
                    case c_eTCEcenUlsAccidentalPsi2:
                    case c_eTCEcenUlsSeismic:
                    case c_eTCEcenUlsStrGeoSetC:
                        tmpType = c_uls;
                        break;

                    // The literals 9 and 10 sit in this group, so in EC mode an id of 9 gives
                    // "SLS".
                    case c_eEnvelopeSls:
                    case c_eLinearSls:
                    case c_eTCEcenSlsCharacteristic:
                    case c_eTCEcenSlsFrequent:
                    case c_eTCEcenSlsQuasiPermanent:
                        tmpType = c_sls;
                        break;

                    default:
                        break;
                }
            }
            

            // The result is always one of the three constant strings and is never null.
            return tmpType;
        }

        /// <summary>
        /// Convert back. Not implemented.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The trailing return null is reached only if XEP_Exceptions.Throw returns, and it
            // keeps the method compiling.
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
