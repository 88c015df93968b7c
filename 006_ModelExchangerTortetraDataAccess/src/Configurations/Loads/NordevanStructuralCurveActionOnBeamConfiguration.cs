/*
 * Configures a curve action on a beam. After the curve action base bindings, it depends on curve
 * members and links to the analysis-model action with a beam reference. It then flags the
 * referenced member as geometry and binds Direction and LoadAngle.
 */
using System;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionOnBeamConfiguration: NordevanStructuralCurveActionBaseConfiguration<NordevanStructuralCurveActionOnBeam>
    {
        public NordevanStructuralCurveActionOnBeamConfiguration() : base(new Guid("BC16B3C6-F464-11D4-94D3-000000000000"))
        {
            DependsOn(typeof(NordevanStructuralCurveMember));

            ResemblesOf(typeof(StructuralCurveAction<CurveStructuralReferenceOnBeam>));
            
            Property(instance => instance.ReferenceMember).SetIsNordevanGeometryReference();
            Property(instance => instance.Direction)
                .HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            // LoadAngle is bound here and in the rib configuration; the moment configurations do
            // not bind it.
            Property(instance => instance.LoadAngle).HasNordevanPropertyId(new Guid("49F8017F-A4E5-11d4-A43A-000000000000"));
        }
    }
}
