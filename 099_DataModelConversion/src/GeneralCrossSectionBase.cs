/*
 * Base class for cross-section readers, holding one converter that the constructor requires to be
 * non-null through a guard.
 */
using GarveNor.CodeContracts;

namespace DataModelConversion
{
    public class GeneralCrossSectionBase
    {
        protected GeneralCrossSectionDataConverter converter;

        public GeneralCrossSectionBase(GeneralCrossSectionDataConverter converter)
        {
            this.converter = GarveNor.CodeContracts.Guard.IsNotNull(converter, "Converter can not be null");
        }
    }
}
