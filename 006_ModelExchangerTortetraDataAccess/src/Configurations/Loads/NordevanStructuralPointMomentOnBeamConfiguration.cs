/*
 * Maps the point moment on a beam to Nordevan. It derives from the common object configuration
 * rather than the point-action base, so it marks LoadCase as a Nordevan reference itself and
 * ReferenceMember as a geometry reference. Beyond value and direction, it binds coordinate system,
 * origin, coordinate definition, position, repeat and DeltaX to Nordevan property Guids.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    /// <inheritdoc />
    public sealed class NordevanStructuralPointMomentOnBeamConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralPointMomentOnBeam>
    {
        /// <inheritdoc />
        public NordevanStructuralPointMomentOnBeamConfiguration() : base(new System.Guid("6A363EA4-0BD3-42C0-973A-8C48B14C9FB9"))
        {
            // Only the load case and curve member are dependencies, one for each of the two
            // reference members marked below.
            DependsOn(typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralCurveMember));

            // The resembled type closes StructuralPointMoment over PointStructuralReferenceOnBeam,
            // whereas the node variant uses PointStructuralReferenceOnPoint.
            ResemblesOf(typeof(StructuralPointMoment<PointStructuralReferenceOnBeam>));

            Property(instance => instance.LoadCase).SetIsNordevanReference();
            Property(instance => instance.ReferenceMember).SetIsNordevanGeometryReference();

            // Value and Direction reuse the same Guids as the node-based point load
            // configurations.
            Property(instance => instance.Value).HasNordevanPropertyId(new System.Guid("49F80183-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Direction).HasNordevanPropertyId(new System.Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.CoordinateSystem).HasNordevanPropertyId(new System.Guid("ACC6FEC0-B7FC-11d4-ADD9-000000000000"));
            Property(instance => instance.Origin).HasNordevanPropertyId(new System.Guid("EDA4B5AA-8A80-11d4-A414-000000000000"));
            Property(instance => instance.CoordinateDefinition).HasNordevanPropertyId(new System.Guid("EDA4B5AB-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Position).HasNordevanPropertyId(new System.Guid("EDA4B5AE-8A80-11d4-A414-000000000000"));
            Property(instance => instance.Repeat).HasNordevanPropertyId(new System.Guid("EDA4B5AF-8A80-11d4-A414-000000000000"));
            Property(instance => instance.DeltaX).HasNordevanPropertyId(new System.Guid("EDA4B5B0-8A80-11d4-A414-000000000000"));
        }
    }
}
