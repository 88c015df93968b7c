/*
 * Decides whether a source element's cross-section goes through general cross-section export. It
 * must pass IsGeneralCss, IsUnknownCss or IsPairIvar, and it must not be numerical.
 */
using DraneNia.JalvaVex.Conversion.Contracts;

namespace DataModelConversion
{
    public partial class GeneralCrossSectionReader : GeneralCrossSectionBase
    {
        public GeneralCrossSectionReader(GeneralCrossSectionDataConverter converter) : base(converter)
        {
        }

        unsafe public bool IsCssForGeneralCssExport(IEP_DsElement* pSource)
        {
            // A numerical cross-section is excluded even when one of the first three checks
            // matches.
            return (IsGeneralCss(pSource) || IsUnknownCss(pSource) || IsPairIvar(pSource)) && !IsNumericalCss(pSource);
        }
    }
}
