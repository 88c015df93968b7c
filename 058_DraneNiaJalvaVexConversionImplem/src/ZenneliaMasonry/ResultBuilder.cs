/*
 * Creates a fresh 2D internal-force result for a given edge index, index and section position. The
 * member, load case or combination, and combination key are taken from a template result.
 * Magnitudes are not copied here; the edge changer sets them on the returned object afterwards.
 */
using ModelExchanger.AnalysisDataModel.Results;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class ResultBuilder : IResultBuilder
{
    public ResultAnalysis2DInternalForces Build(ResultAnalysis2DInternalForces resultForSurfaceEdgeLoad,
                                                int edgeIndex,
                                                int index,
                                                Length sectionPosition)
    {
        // A non-null LoadCase selects the load-case constructor. Otherwise the load-combination
        // constructor is used, and it still takes that path when LoadCombination is also null.
        var result = resultForSurfaceEdgeLoad.LoadCase != null ? new ResultAnalysis2DInternalForces(resultForSurfaceEdgeLoad.Member2D,
                                                                                     edgeIndex,
                                                                                     resultForSurfaceEdgeLoad.LoadCase,
                                                                                     index,
                                                                                     sectionPosition) : new ResultAnalysis2DInternalForces(resultForSurfaceEdgeLoad.Member2D,
                                                                                     edgeIndex,
                                                                                     resultForSurfaceEdgeLoad.LoadCombination,
                                                                                     index,
                                                                                     sectionPosition);
        // CombinationKey is not a constructor argument, so it is copied separately.
        result.CombinationKey = resultForSurfaceEdgeLoad.CombinationKey;
        return result;
    }
}
