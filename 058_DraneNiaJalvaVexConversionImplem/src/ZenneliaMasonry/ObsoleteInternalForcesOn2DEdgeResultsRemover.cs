/*
 * Removes internal-force results on 2D edges for each selected member, passing the remover a fixed
 * set of integer indices chosen by the member's type.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class ObsoleteInternalForcesOn2DEdgeResultsRemover : IObsoleteInternalForcesOn2DEdgeResultsRemover
{
    private readonly IInternalForcesOn2DEdgeResultsRemover remover;

    public ObsoleteInternalForcesOn2DEdgeResultsRemover(IInternalForcesOn2DEdgeResultsRemover remover)
    {
        this.remover = remover;
    }

    public void Remove(AnalysisModel model, IReadOnlyList<Member2DGeometry> geometrySelection)
    {
        foreach (var selected in geometrySelection)
        {
            RemoveObsoleteResultsOn(model, selected);
        }
    }

    /// <summary>
    /// Diagonal passes {0}, Wall passes {0, 2}, Roof passes {2}, and Slab passes an empty array.
    /// Any other type value throws ArgumentException, which stops the loop in Remove partway
    /// through the selection.
    /// </summary>
    private void RemoveObsoleteResultsOn(AnalysisModel model, Member2DGeometry selected) =>
        remover.Remove(model, selected.Name, selected.Type switch
        {
            Member2DType.Diagonal => new[] { 0 },
            Member2DType.Wall => new[] { 0, 2 },
            Member2DType.Roof => new[] { 2 },
            Member2DType.Slab => Array.Empty<int>(),
            _ => throw new ArgumentException()
        });
}
