/*
 * Declares one calculation that turns an OutOfBoundsResultsInterpolationParameters object into an
 * OutOfBoundsResultsStripSections value, with no other inputs.
 */
using System;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="StripPointsToSectionsCalculator"/>.
    /// </summary>
    public interface IStripPointsToSectionsCalculator
    {
        OutOfBoundsResultsStripSections Calculate(OutOfBoundsResultsInterpolationParameters parameters);
    }
}
