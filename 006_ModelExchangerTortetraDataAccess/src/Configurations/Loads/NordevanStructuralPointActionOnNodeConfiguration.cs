/*
 * Configures the point action on a node through the point-action base configuration, which
 * receives the type Guid. The constructor declares the load case and five geometry types as
 * dependencies and names the analysis model type the class resembles. It marks StructuralReference
 * as a geometry reference and binds Value, Direction and LoadAngle to Nordevan property Guids.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    ///<inheritdoc/>
    public sealed class NordevanStructuralPointActionOnNodeConfiguration : NordevanStructuralPointActionBaseConfiguration<NordevanStructuralPointActionOnNode>
    {
        /// <inheritdoc />
        public NordevanStructuralPointActionOnNodeConfiguration() : base(new System.Guid("F8371A21-F459-11D4-94D3-000000000000"))
        {
            // This list adds the curve edge, which the point moment on node list does not include.
            DependsOn(typeof(NordevanStructuralLoadCase),
                typeof(NordevanStructuralCurveMember),
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion),
                typeof(NordevanStructuralCurveEdge));

            // ResemblesOf names StructuralPointAction closed over PointStructuralReferenceOnPoint,
            // the same reference type the point moment on node uses.
            ResemblesOf(typeof(StructuralPointAction<PointStructuralReferenceOnPoint>));

            Property(instance => instance.StructuralReference).SetIsNordevanGeometryReference();
            // The Value Guid recurs in each load configuration here that maps a Value or Value1,
            // and the Direction Guid recurs in both point moment configurations.
            Property(instance => instance.Value).HasNordevanPropertyId(new System.Guid("49F80183-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Direction).HasNordevanPropertyId(new System.Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.LoadAngle).HasNordevanPropertyId(new System.Guid("49F8017F-A4E5-11d4-A43A-000000000000"));
        }
    }
}
