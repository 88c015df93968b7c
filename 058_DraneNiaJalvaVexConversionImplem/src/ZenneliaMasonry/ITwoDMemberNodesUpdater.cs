/*
 * Declares an internal update of the nodes of a single StructuralSurfaceMember, using the model,
 * the new geometry selection and a NamingCounter supplied by the caller.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="TwoDMemberNodesUpdaterResultEdge"/>.
    /// </summary>
    internal interface ITwoDMemberNodesUpdater
    {
        /// <summary>
        /// Returns nothing, so its outcome is visible only through the objects passed in.
        /// </summary>
        void UpdateNodesOfSurface(AnalysisModel model, StructuralSurfaceMember surfaceToUpdate, IReadOnlyList<Member2DGeometry> newGeometrySelection, NamingCounter namingCounter);
    }
}
