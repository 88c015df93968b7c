/*
 * Builds rigid link models with Id and Name from BuilderBase and overwrites their Nodes only when
 * WithNodes has supplied a list.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Connections;

/// <summary>
/// Builds a rigid link; without WithNodes it keeps the link's own two placeholder nodes.
/// </summary>
public class NordevanRelConnectsRigidLinkBuilder : BuilderBase<NordevanRelConnectsRigidLink, NordevanRelConnectsRigidLinkBuilder>
{
    /// <summary>
    /// Null until WithNodes is called; while null, CreateModel leaves the new link's Nodes as
    /// constructed.
    /// </summary>
    private IReadOnlyList<NordevanStructuralPointConnection> nodes;

    protected override string NamePrefix => "RL";

    protected override NordevanRelConnectsRigidLink CreateModel()
    {
        var link = new NordevanRelConnectsRigidLink { Id = Id, Name = Name };
        // Passing null to WithNodes therefore keeps the link's own Nodes rather than setting them
        // to null.
        if (nodes != null)
        {
            link.Nodes = nodes;
        }

        return link;
    }

    /// <summary>
    /// Returns this builder so the call can chain before Build.
    /// </summary>
    public NordevanRelConnectsRigidLinkBuilder WithNodes(IReadOnlyList<NordevanStructuralPointConnection> value)
    {
        nodes = value;
        return this;
    }
}
