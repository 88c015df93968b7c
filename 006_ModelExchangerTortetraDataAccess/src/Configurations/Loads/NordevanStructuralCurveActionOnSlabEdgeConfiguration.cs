/*
 * Configures the concrete curve action on a slab edge. It passes a fixed class id to the generic
 * slab-edge base, which sets up the dependencies, references and Edge mapping. It then adds a
 * resemblance to the analysis curve action type and maps Direction.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionOnSlabEdgeConfiguration : NordevanStructuralCurveActionOnSlabEdgeConfigurationBase<NordevanStructuralCurveActionOnSlabEdge>
    {
        public NordevanStructuralCurveActionOnSlabEdgeConfiguration()
            : base(new Guid("BC16B3C8-F464-11D4-94D3-000000000000"))
        {
            ResemblesOf(typeof(StructuralCurveActionAbstract<ActionDirection, UnitsNet.ForcePerLength>));

            // Direction uses the same property id as Direction in the generated surface action and
            // beam point action configurations.
            Property(instance => instance.Direction).HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
        }
    }
}
