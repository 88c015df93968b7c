/*
 * Declares a void update over a whole analysis model, given the selected new 2D member geometries
 * and, under each string key, a list of original edge curves.
 */
using Subtypes = ModelExchanger.AnalysisDataModel.Subtypes;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultsUpdater"/>.
    /// </summary>
    public interface IResultsUpdater
    {
        /// <summary>
        /// The dictionary has the same type that ISurfaceEdgesStartPointsQuery.Get returns, so that
        /// query's output can be passed here unchanged.
        /// </summary>
        void Update(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection, IReadOnlyDictionary<string, IReadOnlyList<Subtypes.Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints);
    }
}
