/*
 * Lists the annex codes available to document checks: a standard entry, one entry per named code,
 * and NONE, numbered 0 to 13 in declaration order.
 */
namespace MelnoVex.Document.Checks
{
    public enum EAnnexCode
    {
        E_ANNEX_CODE_VALUE_STANDARD,
        E_ANNEX_CODE_VALUE_DIN,
        E_ANNEX_CODE_VALUE_NF,
        E_ANNEX_CODE_VALUE_UNE,
        E_ANNEX_CODE_VALUE_BS,
        E_ANNEX_CODE_VALUE_NEN,
        E_ANNEX_CODE_VALUE_NS,
        E_ANNEX_CODE_VALUE_ONORM,
        E_ANNEX_CODE_VALUE_PN,
        E_ANNEX_CODE_VALUE_SFS,
        E_ANNEX_CODE_VALUE_UNI,
        E_ANNEX_CODE_VALUE_SIST,
        E_ANNEX_CODE_VALUE_NBN,
        /// <summary>
        /// NONE is declared last, so its value of 13 changes if codes are added above it.
        /// </summary>
        E_ANNEX_CODE_VALUE_NONE
    }
}
