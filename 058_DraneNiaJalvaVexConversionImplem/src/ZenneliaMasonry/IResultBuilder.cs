/*
 * Declares building a ResultAnalysis2DInternalForces from a source result, an edge index, an index
 * and a section position given as a UnitsNet Length.
 */
using ModelExchanger.AnalysisDataModel.Results;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultBuilder"/>.
    /// </summary>
    public interface IResultBuilder
    {
        ResultAnalysis2DInternalForces Build(ResultAnalysis2DInternalForces resultForSurfaceEdgeLoad, int edgeIndex, int index, Length sectionPosition);
    }
}
