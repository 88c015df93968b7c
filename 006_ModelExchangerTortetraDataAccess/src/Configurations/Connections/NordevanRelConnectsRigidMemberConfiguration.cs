/*
 * Configures the rigid-member connection for Nordevan, with a type Guid passed to the common base
 * and a dependency list, and maps no member properties.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.Connections
{
    /// <inheritdoc />
    public sealed class NordevanRelConnectsRigidMemberConfiguration : NordevanObjectCommonConfiguration<NordevanRelConnectsRigidMember>
    {
        ///<inheritdoc/>
        public NordevanRelConnectsRigidMemberConfiguration() : base(new System.Guid("C11BF9CE-05F3-4900-9DE9-4603D6275CCE"))
        {
            // Unlike the rigid link, this list starts from the curve edge rather than the curve
            // member and leaves out ribs and point support nodes.
            DependsOn(typeof(NordevanStructuralCurveEdge),
                typeof(NordevanStructuralSurfaceMember),
                typeof(NordevanStructuralSurfaceMemberOpening),
                typeof(NordevanStructuralSurfaceMemberRegion),
                typeof(NordevanStructuralPointConnection),
                typeof(NordevanStructuralPointConnectionAsInternalNode));
        }
    }
}
