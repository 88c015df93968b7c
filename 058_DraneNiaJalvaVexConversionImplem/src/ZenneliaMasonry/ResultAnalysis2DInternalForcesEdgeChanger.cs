/*
 * Produces a new 2D internal-force result that is attached to another edge index and index, with
 * its section measured from a given begin node. ChangeEdgeFor first works out the new section and
 * has the injected builder create the result. It then copies the combination key and all eight
 * force and moment magnitudes from the original, so only the edge, index and section differ from
 * the source.
 */
using System;
using ModelExchanger.AnalysisDataModel.Results;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

internal sealed class ResultAnalysis2DInternalForcesEdgeChanger : IResultAnalysis2DInternalForcesEdgeChanger
{
    private readonly IResultBuilder resultBuilder;

    public ResultAnalysis2DInternalForcesEdgeChanger(IResultBuilder resultBuilder)
    {
        this.resultBuilder = resultBuilder;
    }

    public ResultAnalysis2DInternalForces ChangeEdgeFor(ResultAnalysis2DInternalForces original,
                                                        int edgeIndex,
                                                        int index,
                                                        Length sectionOfBeginNode)
    {
        var result = BuildResult(original, edgeIndex, index, sectionOfBeginNode);
        // Copying after Build means these values overwrite whatever the builder set;
        // CombinationKey is already assigned by the builder, so it is written twice with the same
        // value.
        SetProperties(original, result);
        return result;
    }

    private static void SetProperties(ResultAnalysis2DInternalForces original,
                                      ResultAnalysis2DInternalForces newResult)
    {
        newResult.CombinationKey = original.CombinationKey;
        newResult.Mx = original.Mx;
        newResult.My = original.My;
        newResult.Mxy = original.Mxy;
        newResult.Nx = original.Nx;
        newResult.Ny = original.Ny;
        newResult.Nxy = original.Nxy;
        newResult.Vx = original.Vx;
        newResult.Vy = original.Vy;
    }

    private ResultAnalysis2DInternalForces BuildResult(ResultAnalysis2DInternalForces resultForSurfaceEdgeLoad,
                                                       int edgeIndex,
                                                       int index,
                                                       Length sectionOfBeginNode)
    {
        var newSectionValue = CalculateNewSectionValue(resultForSurfaceEdgeLoad, sectionOfBeginNode);
        return resultBuilder.Build(resultForSurfaceEdgeLoad, edgeIndex, index, newSectionValue);
    }

    /// <summary>
    /// The section becomes an absolute distance from the begin node, so the side of the node the
    /// original lies on does not matter. A begin node at 5 m with an original section at 3.5 m
    /// gives 1.5 m, and one at 6.5 m also gives 1.5 m.
    /// </summary>
    private static Length CalculateNewSectionValue(ResultAnalysis2DInternalForces original,
                                                   Length sectionOfBeginNode)
    {
        var value = sectionOfBeginNode - original.Section;
        var absoluteValue = Math.Abs(value.Meters);
        return Length.FromMeters(absoluteValue);
    }
}
