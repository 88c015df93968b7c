/*
 * Declares a Remove that takes an analysis model and a read-only Member2DGeometry list and returns
 * nothing, so its effect shows only in the model.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ObsoleteInternalForcesOn2DEdgeResultsRemover"/>.
    /// </summary>
    public interface IObsoleteInternalForcesOn2DEdgeResultsRemover
    {
        void Remove(AnalysisModel model, IReadOnlyList<Member2DGeometry> geometrySelection);
    }
}
