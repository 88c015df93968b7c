/*
 * Builds rigid member models with Id and Name from BuilderBase; the node, first surface and first
 * edge stay null until AsConnectionBetweenNodeSurface sets all three at once.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Connections;

/// <summary>
/// Builds a rigid member that joins a node to an edge of a surface.
/// </summary>
public class NordevanRelConnectsRigidMemberBuilder : BuilderBase<NordevanRelConnectsRigidMember, NordevanRelConnectsRigidMemberBuilder>
{
    private NordevanStructuralPointConnection node;
    private NordevanStructuralSurfaceMember surface;
    /// <summary>
    /// Nullable, so an unconfigured builder yields EdgeFirst null rather than edge 0.
    /// </summary>
    private int? edge;

    protected override string NamePrefix => "RM";

    protected override NordevanRelConnectsRigidMember CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Node = node,
        Member2DFirst = surface,
        EdgeFirst = edge
    };

    /// <summary>
    /// Sets node, surface and edge together, e.g. edgeIndex 2 becomes EdgeFirst 2, and returns this
    /// builder for chaining; the index is not checked against the surface's edges.
    /// </summary>
    public NordevanRelConnectsRigidMemberBuilder AsConnectionBetweenNodeSurface(NordevanStructuralPointConnection value, NordevanStructuralSurfaceMember member2D, int edgeIndex)
    {
        node = value;
        surface = member2D;
        edge = edgeIndex;
        return this;
    }
}
