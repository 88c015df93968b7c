/*
 * Updates a model's nodes for the chosen 2D member geometry in two steps. First the member node
 * update runs with the new selection, then the model-wide removal step runs.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class NodesGeometryUpdater : INodesGeometryUpdater
{
    private readonly ITwoDMemberListNodesUpdater twoDMemberNodesUpdater;
    private readonly IUnusedNodesInModelRemover unusedNodesInModelRemover;

    public NodesGeometryUpdater(ITwoDMemberListNodesUpdater twoDMemberNodesUpdater, IUnusedNodesInModelRemover unusedNodesInModelRemover)
    {
        this.twoDMemberNodesUpdater = twoDMemberNodesUpdater;
        this.unusedNodesInModelRemover = unusedNodesInModelRemover;
    }

    public void Update(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection)
    {
        twoDMemberNodesUpdater.UpdateNodes(model, newGeometrySelection);
        // This runs after the member node update, so it works on the model as that update left it.
        unusedNodesInModelRemover.Remove(model);
    }
}
