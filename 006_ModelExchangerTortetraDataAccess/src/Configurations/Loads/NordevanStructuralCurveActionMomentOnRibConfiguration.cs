/*
 * Configures a curve moment on a rib with the same primary class Guid as the beam moment
 * configuration. The alternate class Guid, the dependency on rib members and the rib reference
 * type are what set the two apart. The member reference and direction bindings are as for beams.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionMomentOnRibConfiguration : NordevanStructuralCurveActionBaseConfiguration<NordevanStructuralCurveActionMomentOnRib>
    {
        public NordevanStructuralCurveActionMomentOnRibConfiguration() : base(new Guid("80A77F84-F6A0-11D4-94D7-000000000000"))
        {
            // Registered in addition to the primary class Guid shared with the beam version.
            HasAlternateNordevanClassId(new Guid("629094F0-376A-4E86-8BB8-C22EAC97C997"));
            DependsOn(typeof(NordevanStructuralCurveMemberRib));

            ResemblesOf(typeof(StructuralCurveMoment<CurveStructuralReferenceOnRib>));

            Property(instance => instance.ReferenceMember).SetIsNordevanGeometryReference();
            Property(instance => instance.Direction).HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
        }
    }
}
