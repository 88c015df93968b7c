/*
 * Declares a model-wide void node update that is driven by a read-only list of Member2DGeometry
 * selections.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="TwoDMemberListNodesUpdater"/>.
    /// </summary>
    public interface ITwoDMemberListNodesUpdater
    {
        /// <summary>
        /// Unlike ITwoDMemberNodesUpdater, which works on one surface with a NamingCounter from the
        /// caller, this takes only the model and the selection.
        /// </summary>
        void UpdateNodes(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection);
    }
}
