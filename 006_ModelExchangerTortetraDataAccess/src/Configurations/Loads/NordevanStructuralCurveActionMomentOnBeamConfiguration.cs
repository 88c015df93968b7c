/*
 * Configures a curve moment on a beam. It uses the curve action base bindings under the given
 * class Guid, depends on curve members, and links to the analysis-model moment type with a beam
 * reference. It then adds the referenced member and direction.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionMomentOnBeamConfiguration : NordevanStructuralCurveActionBaseConfiguration<NordevanStructuralCurveActionMomentOnBeam>
    {
        public NordevanStructuralCurveActionMomentOnBeamConfiguration() : base(new Guid("80A77F84-F6A0-11D4-94D7-000000000000"))
        {
            DependsOn(typeof(NordevanStructuralCurveMember));

            ResemblesOf(typeof(StructuralCurveMoment<CurveStructuralReferenceOnBeam>));
            
            // ReferenceMember is flagged as a geometry reference rather than given a property
            // Guid.
            Property(instance => instance.ReferenceMember).SetIsNordevanGeometryReference();
            Property(instance => instance.Direction).HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
        }
    }
}
