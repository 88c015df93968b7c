/*
 * Configures a curve action on a rib. It shares its primary class Guid with the beam action
 * configuration and adds an alternate class Guid of its own. The rib member dependency and the rib
 * reference type set it apart, while the member, direction and load angle bindings match the beam
 * version.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionOnRibConfiguration : NordevanStructuralCurveActionBaseConfiguration<NordevanStructuralCurveActionOnRib>
    {
        public NordevanStructuralCurveActionOnRibConfiguration() : base(new Guid("BC16B3C6-F464-11D4-94D3-000000000000"))
        {
            DependsOn(typeof(NordevanStructuralCurveMemberRib));
            // This alternate Guid differs from the one the rib moment configuration registers.
            HasAlternateNordevanClassId(new Guid("D86CABB0-34EB-499F-9CED-54DDEB0354B2"));

            ResemblesOf(typeof(StructuralCurveAction<CurveStructuralReferenceOnRib>));
            
            Property(instance => instance.ReferenceMember).SetIsNordevanGeometryReference();
            Property(instance => instance.Direction)
                .HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.LoadAngle).HasNordevanPropertyId(new Guid("49F8017F-A4E5-11d4-A43A-000000000000"));
        }
    }
}
