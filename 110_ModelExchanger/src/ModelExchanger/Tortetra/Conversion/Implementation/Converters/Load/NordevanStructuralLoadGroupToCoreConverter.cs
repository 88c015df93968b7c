/*
 * Keeps the load kind only for Variable load groups; for any other group type it returns null, so
 * the core model gets no load kind there.
 */
using GarveNor;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public class NordevanStructuralLoadGroupToCoreConverter
    {
        public FlexibleEnum<AnalysisDataModel.Enums.Load> CheckLoad(LoadGroupType loadGroupType, FlexibleEnum<AnalysisDataModel.Enums.Load> loadCore)
        {
            if (loadGroupType != LoadGroupType.Variable)
            {
                return null;
            }

            return loadCore;
        }
    }
}
