/*
 * Holds what is read for one cross-section: whether it goes to the general cross-section export,
 * plus an optional composite profile definition and optional cross-sectional properties. The flag
 * starts false and the other two are null until set.
 */
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Export;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;



namespace DataModelConversion.ConversionUtils.Conversion
{
    public class CrossSectionReadingData
    {
        public bool IsCssForGeneralCssExport
        {
            get;
            set;
        } = false;

        public NordevanCompositeProfileDefinition? Definition { get; set; } = null;

        public NordevanCrossSectionalProperties? CrossSectionalProperties { get; set; } = null;
    }
}
