/*
 * Maps the point action on a beam to its Nordevan class. It builds on the point action base, which
 * already maps LoadCase, Type and CoordinateSystem. On top of that it adds the curve member
 * dependency and a resemblance to the analysis point action on a beam reference. It also sets the
 * ReferenceMember geometry reference and the value, direction, position, repetition and angle ids.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    public sealed class NordevanStructuralPointActionOnBeamConfiguration : NordevanStructuralPointActionBaseConfiguration<NordevanStructuralPointActionOnBeam>
    {
        public NordevanStructuralPointActionOnBeamConfiguration()
            : base(new Guid("BC16B3C2-F464-11D4-94D3-000000000000"))
        {
            // The load case is listed here as well as in the base constructor, together with the
            // curve member type.
            DependsOn(
                typeof(NordevanStructuralLoadCase),
                typeof(NordevanStructuralCurveMember));

            // The resembled type is the analysis point action made generic over
            // PointStructuralReferenceOnBeam, the beam-side reference that matches this action.
            ResemblesOf(typeof(StructuralPointAction<PointStructuralReferenceOnBeam>));
            Property(instance => instance.ReferenceMember).SetIsNordevanGeometryReference();
            Property(instance => instance.Value).HasNordevanPropertyId(new Guid("49F80183-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Direction).HasNordevanPropertyId(new Guid("49F8017D-A4E5-11d4-A43A-000000000000"));

            // Origin, CoordinateDefinition and Position reuse the ids mapped to Origin,
            // CoordinateDefinition and StartPoint in the thermal curve action configuration.
            Property(instance => instance.Origin).HasNordevanPropertyId(new Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
            Property(instance => instance.CoordinateDefinition).HasNordevanPropertyId(new Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Position).HasNordevanPropertyId(new Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Repeat).HasNordevanPropertyId(new Guid("EDA4B5AF-8A80-11d4-A414-000000000000"));
            Property(instance => instance.DeltaX).HasNordevanPropertyId(new Guid("EDA4B5B0-8A80-11d4-A414-000000000000"));
            Property(instance => instance.LoadAngle).HasNordevanPropertyId(new Guid("49F8017F-A4E5-11d4-A43A-000000000000"));
        }
    }
}
