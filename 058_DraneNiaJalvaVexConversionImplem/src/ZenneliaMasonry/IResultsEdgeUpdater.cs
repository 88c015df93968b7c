/*
 * Declares an internal in-place update of an analysis model. Its inputs are the original edges as
 * curves and the Member2DGeometry of the surface after its update.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Results;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using System.Collections.Generic;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultsEdgeUpdater"/>.
    /// </summary>
    internal interface IResultsEdgeUpdater
    {
        /// <summary>
        /// Compare IResultsForEdgeUpdater, which takes one edge, the same geometry and a result
        /// list, and returns a list instead of changing the model.
        /// </summary>
        void UpdateEdges(AnalysisModel model, IReadOnlyList<Curve<StructuralPointConnection>> originalEdges, Member2DGeometry geometryOfUpdatedSurface);
    }
}
