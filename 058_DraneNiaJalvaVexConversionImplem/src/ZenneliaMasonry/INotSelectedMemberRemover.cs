/*
 * Declares a Remove with the same signature as INonSelectedMembersRemover: an analysis model plus
 * a Member2DGeometry selection, returning nothing. The two contracts cannot be told apart by their
 * calls alone.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="NotSelectedMemberRemover"/>.
    /// </summary>
    public interface INotSelectedMemberRemover
    {
        void Remove(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection);
    }
}
