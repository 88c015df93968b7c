/*
 * Declares one void extraction over an analysis model, driven by a read-only list of
 * Member2DGeometry selections.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ZenneliaMasonryExtractionService"/>.
    /// </summary>
    public interface IZenneliaMasonryExtractionService
    {
        /// <summary>
        /// It takes the same parameters as ITwoDMemberListNodesUpdater.UpdateNodes: the model plus
        /// the new geometry selection.
        /// </summary>
        void Extract(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection);
    }
}
