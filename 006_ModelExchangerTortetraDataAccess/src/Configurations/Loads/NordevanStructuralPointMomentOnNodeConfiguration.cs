/*
 * Configures the point moment on a node through the point-action base, which receives the type
 * Guid. The constructor lists its dependencies and names the analysis type it resembles. It then
 * marks StructuralReference as a geometry reference and binds Direction and Value to Nordevan
 * property Guids.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Loads
{
    ///<inheritdoc/>
    public sealed class NordevanStructuralPointMomentOnNodeConfiguration : NordevanStructuralPointActionBaseConfiguration<NordevanStructuralPointMomentOnNode>
    {
        /// <inheritdoc />
        public NordevanStructuralPointMomentOnNodeConfiguration() : base(new System.Guid("80A77F82-F6A0-11D4-94D7-000000000000"))
        {
            // These are the same dependencies as the point action on node, except that the curve
            // edge is absent.
            DependsOn(typeof(NordevanStructuralLoadCase),
                typeof(NordevanStructuralCurveMember),
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion));

            ResemblesOf(typeof(StructuralPointMoment<PointStructuralReferenceOnPoint>));

            Property(instance => instance.StructuralReference).SetIsNordevanGeometryReference();

            // Unlike the point action on node, no LoadAngle is mapped. Direction and Value use the
            // shared Guids, listed here in reverse order.
            Property(instance => instance.Direction).HasNordevanPropertyId(new System.Guid("49F8017D-A4E5-11d4-A43A-000000000000"));
            Property(instance => instance.Value).HasNordevanPropertyId(new System.Guid("49F80183-A4E5-11d4-A43A-000000000000"));
        }
    }
}
