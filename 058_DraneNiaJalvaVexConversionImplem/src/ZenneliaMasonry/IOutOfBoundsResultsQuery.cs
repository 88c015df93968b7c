/*
 * Declares reading a read-only list of OutOfBoundsResultsResponse items from an analysis model.
 * The input dictionary maps strings to read-only curve lists, the same type the
 * interpolation-parameters builder takes.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="OutOfBoundsResultsQuery"/>.
    /// </summary>
    public interface IOutOfBoundsResultsQuery
    {
        IReadOnlyList<OutOfBoundsResultsResponse> Get(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints);
    }
}
