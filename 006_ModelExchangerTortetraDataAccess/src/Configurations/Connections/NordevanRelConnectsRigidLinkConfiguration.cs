/*
 * Configures the rigid-link connection for Nordevan. The base receives the type Guid and the
 * constructor only declares dependencies, mapping no member properties.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
    /// <inheritdoc />
    public sealed class NordevanRelConnectsRigidLinkConfiguration : NordevanObjectCommonConfiguration<NordevanRelConnectsRigidLink>
    {
        ///<inheritdoc/>
        public NordevanRelConnectsRigidLinkConfiguration() : base(new System.Guid("5A3B44E9-D820-4539-B52E-A2230C78495B"))
        {
            // Eight types are listed, spanning curve members and ribs, surface members with
            // openings and regions, point connections, point support nodes and internal-node point
            // connections.
            DependsOn(typeof(NordevanStructuralCurveMember),
                typeof(NordevanStructuralCurveMemberRib),
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion),
                typeof(NordevanStructuralPointConnection),
                typeof(NordevanStructuralPointSupportNode),
                typeof(NordevanStructuralPointConnectionAsInternalNode));
        }
    }
}
