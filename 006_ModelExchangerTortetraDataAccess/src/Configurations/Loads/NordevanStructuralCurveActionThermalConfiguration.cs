/*
 * Maps the thermal curve action onto its Nordevan class by fixed ids. The constructor forwards the
 * class id to the common object configuration and lists the curve member, rib and load case types
 * as dependencies. It marks three references, maps the temperature and position values to property
 * ids and gives ParentId an export flag of false.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralCurveActionThermalConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralCurveActionThermal>
    {
        public NordevanStructuralCurveActionThermalConfiguration()
            : base(new Guid("80A77F86-F6A0-11D4-94D7-000000000000"))
        {
            // One dependency type is listed for each of the three reference properties set just
            // below.
            DependsOn(
                typeof(NordevanStructuralCurveMember),
                typeof(NordevanStructuralCurveMemberRib),
                typeof(NordevanStructuralLoadCase));

            Property(instance => instance.Member).SetIsNordevanGeometryReference();
            // MemberRib uses the optional variant, while Member is a required geometry reference
            // and LoadCase a plain reference.
            Property(instance => instance.MemberRib).SetIsNordevanGeometryOptionalReference();
            Property(instance => instance.LoadCase).SetIsNordevanReference();

            Property(instance => instance.Variation).HasNordevanPropertyId(new Guid("49F80185-A4E5-11D4-A43A-000000000000"));
            // Guid parsing ignores case, so despite the 11D4 spelling this id equals the one
            // mapped to Value in the free and beam point action configurations.
            Property(instance => instance.DeltaT).HasNordevanPropertyId(new Guid("49F80183-A4E5-11D4-A43A-000000000000"));
            Property(instance => instance.TempL).HasNordevanPropertyId(new Guid("49F8018B-A4E5-11D4-A43A-000000000000"));
            Property(instance => instance.TempR).HasNordevanPropertyId(new Guid("49F80189-A4E5-11D4-A43A-000000000000"));
            Property(instance => instance.TempT).HasNordevanPropertyId(new Guid("49F8018A-A4E5-11D4-A43A-000000000000"));
            Property(instance => instance.TempB).HasNordevanPropertyId(new Guid("49F8018C-A4E5-11D4-A43A-000000000000"));
            // CoordinateDefinition, Origin and StartPoint share their ids with
            // CoordinateDefinition, Origin and Position in the beam point action configuration.
            Property(instance => instance.CoordinateDefinition).HasNordevanPropertyId(new Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Origin).HasNordevanPropertyId(new Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
            Property(instance => instance.StartPoint).HasNordevanPropertyId(new Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));
            Property(instance => instance.EndPoint).HasNordevanPropertyId(new Guid("F68C16F0-8E6D-11d4-A419-000000000000"));

            // ParentId is the only property in this configuration given an export flag, and it is
            // set to false.
            Property(instance => instance.ParentId).ShouldExportToNordevan(false);
        }
    }
}
