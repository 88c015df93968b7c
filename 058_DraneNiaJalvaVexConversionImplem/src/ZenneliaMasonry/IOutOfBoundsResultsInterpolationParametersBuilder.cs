/*
 * Declares building a read-only list of OutOfBoundsResultsInterpolationParameters from an analysis
 * model and a dictionary that maps strings to read-only lists of curves.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="OutOfBoundsResultsInterpolationParametersBuilder"/>.
    /// </summary>
    public interface IOutOfBoundsResultsInterpolationParametersBuilder
    {
        /// <summary>
        /// IOutOfBoundsResultsQuery and IOutOfBoundsResultsRemover take the same dictionary type,
        /// so one dictionary can be passed to all three contracts.
        /// </summary>
        IReadOnlyList<OutOfBoundsResultsInterpolationParameters> BuildInterpolationParameters(AnalysisModel model, IReadOnlyDictionary<string, IReadOnlyList<Curve<StructuralPointConnection>>> originalSurfaceEdgeStartPoints);
    }
}
