/*
 * Declares changing an analysis model in place from a read-only Member2DGeometry list. It returns
 * nothing, so its effect shows only in the model.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="NodesGeometryUpdater"/>.
    /// </summary>
    public interface INodesGeometryUpdater
    {
        void Update(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection);
    }
}
