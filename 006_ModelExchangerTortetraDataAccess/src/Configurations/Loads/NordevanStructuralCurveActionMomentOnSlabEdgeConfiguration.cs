/*
 * Configures a curve moment on a slab edge, built on the slab-edge curve action base under its own
 * class Guid. It links to the abstract curve action typed by moment direction and torque per
 * length, and binds Direction with the Guid the other action configurations use.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionMomentOnSlabEdgeConfiguration : NordevanStructuralCurveActionOnSlabEdgeConfigurationBase<NordevanStructuralCurveActionMomentOnSlabEdge>
    {
        public NordevanStructuralCurveActionMomentOnSlabEdgeConfiguration() : base(new Guid("C8390D34-1C9A-4190-8EEC-1A1BC146D5DA"))
        {
            ResemblesOf(typeof(StructuralCurveActionAbstract<MomentDirection, UnitsNet.TorquePerLength>));

            Property(instance => instance.Direction).HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
        }
    }
}
