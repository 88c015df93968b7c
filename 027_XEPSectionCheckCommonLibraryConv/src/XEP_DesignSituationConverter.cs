/*
 * Turns an integer design situation id into a display label for WPF bindings. Most labels join a
 * localized prefix from this library's Language resources with "ULS" or "SLS", while some EC cases
 * return fixed text. Like XEP_CombiTypeConventor, it picks a SIA or EC table from a static
 * NationalCodeId, but this field is separate, so both must be set to keep the two converters in
 * the same mode. The frequent and quasi-permanent cases reuse that class's literal constants, so
 * changing them there changes both converters. An id of -1 and any unlisted id show "-".
 */
using System;
using System.Windows.Data;
using PrideLor.Exceptions;
using XEP_SectionCheckCommonLibrary.ResTrans;

namespace XEP_SectionCheckCommonLibrary.Conventors
{
    /// <summary>
    /// Countinental convert. on prevadi cislo na odpovidajici text
    /// Used to convert int to string.
    /// </summary>
    [ValueConversion(typeof(System.Int32), typeof(System.String))]
    public class XEP_DesignSituationConverter : IValueConverter
    {
        /// <summary>
        /// Invalid value
        /// </summary>
        public const string c_invalidStr = "-";

        /// <summary>
        /// Ultimate limit state
        /// </summary>
        public const string c_uls = "ULS";

        /// <summary>
        /// Serviceability limit state
        /// </summary>
        public const string c_sls = "SLS";

        /// <summary>
        /// Idntificator used to determine converter mode. Sia mode is if is equal to code SIA.
        /// </summary>
        public static Guid NationalCodeId = NationalCodeConstants.CodeEcNew;
        /// <summary>
        /// Convert
        /// </summary>
        /// <returns></returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throws when value is null or not a boxed int, as in XEP_CombiTypeConventor.
            int tmpInt = (int)value;
            // The default "-" covers -1 and every id not listed in the active table.
            string tmpStr = c_invalidStr;
            // The SIA table applies only when this class's own NationalCodeId equals CodeSIA, and
            // setting XEP_CombiTypeConventor.NationalCodeId does not affect it.
            if (NationalCodeId == NationalCodeConstants.CodeSIA)
            {
                switch (tmpInt)
                {
                    case -1:
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ENVELOP_ULS:
                        // Prefix and suffix are joined with no separator, so any space must come
                        // from the resource text. A resource that the lookup does not find yields
                        // null, which concatenation treats as empty, leaving just "ULS".
                        tmpStr = Language.ENVELOPE + c_uls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.LINEAR_ULS:
                        tmpStr = Language.LINEAR + c_uls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ENVELOP_SLS:
                        tmpStr = Language.ENVELOPE + c_sls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.LINEAR_SLS:
                        tmpStr = Language.LINEAR + c_sls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.STANDARD_ULS:
                        tmpStr = Language.STANDARD + c_uls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ACCIDENTAL_ULS:
                        tmpStr = Language.ACCIDENTAL + c_uls;
                        break;
                    // Constant fields from XEP_CombiTypeConventor are valid case labels. Their
                    // literal values must stay distinct from every enum value in this switch, or
                    // the switch stops compiling.
                    case XEP_CombiTypeConventor.c_eTCSiaSlsFrequent:
                        tmpStr = Language.FREQUENT + c_sls;
                        break;
                    case XEP_CombiTypeConventor.c_eTCSiaSlsQuasiPermanent:
                        tmpStr = Language.QUASI_PERMANET + c_sls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.OCCASINAL_SLS:
                        tmpStr = Language.OCCASIONAL + c_sls;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // In the EC table, OCCASINAL_SLS and ACCIDENTAL_ULS have no case; they are listed
                // only in the SIA table.
                switch (tmpInt)
                {
                    case -1:
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ENVELOP_ULS:
                        tmpStr = Language.ENVELOPE + c_uls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.LINEAR_ULS:
                        tmpStr = Language.LINEAR + c_uls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.STANDARD_ULS:
                        // This is fixed English text, not read from resources, so it does not
                        // follow the UI culture.
                        tmpStr = "EN-ULS (STR/GEO) Set B";
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ACCIDENTAL_ULS_PSI1:
                        // Here the "ULS" suffix with Ψ1 is part of the literal instead of c_uls.
                        tmpStr = Language.ACCIDENTAL + "ULSΨ1";
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ACCIDENTAL_ULS_PSI2:
                        tmpStr = Language.ACCIDENTAL + "ULSΨ2";
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.SEISMIC_ULS:
                        tmpStr = Language.SEISMIC + c_uls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.STANDARD_EN_SLS:
                        // Returns fixed ULS Set C text for STANDARD_EN_SLS, matching
                        // XEP_CombiTypeConventor, which also classes this id as ULS.
                        tmpStr = "EN-ULS (STR/GEO) Set C";
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.ENVELOP_SLS:
                        tmpStr = Language.ENVELOPE + c_sls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.LINEAR_SLS:
                        tmpStr = Language.LINEAR + c_sls;
                        break;
                    case (int)XEP_SectionCheckInterfaces.Calculating.XEP_DesignSituationType.CHARACTERISTIC_SLS:
                        tmpStr = Language.CHARACTERISTIC + c_sls;
                        break;
                    case XEP_CombiTypeConventor.c_eTCEcenSlsFrequent:
                        tmpStr = Language.FREQUENT + c_sls;
                        break;
                    case XEP_CombiTypeConventor.c_eTCEcenSlsQuasiPermanent:
                        tmpStr = Language.QUASI_PERMANET + c_sls;
                        break;
                    default:
                        break;
                }
            }
            // The result is never null, because each path yields "-", a literal or a
            // concatenation.
            return tmpStr;
        }
        /// <summary>
        /// Convert back
        /// </summary>
        /// <returns></returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The trailing return null is reached only if XEP_Exceptions.Throw returns.
            XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
            return null;
        }
    }
}
