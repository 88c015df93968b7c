using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Geometry;

namespace DataModelConversion
{
    /// <summary>
    /// Holds the data converter shared by general cross-section readers.
    /// </summary>
    public class GeneralCrossSectionBase
    {
        protected GeneralCrossSectionDataConverter converter;

        public GeneralCrossSectionBase(GeneralCrossSectionDataConverter converter)
        {
            // A null converter fails at construction.
            this.converter = Guard.IsNotNull(converter, "Converter can not be null");
        }
    }
}
