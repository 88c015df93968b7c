/*
 * Declares one void method that takes a result to update, two other 2D internal-force results and
 * a position along them.
 */
using ModelExchanger.AnalysisDataModel.Results;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.Interpolation;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="ResultsMagnitudesInterpolator"/>.
    /// </summary>
    public interface IResultsMagnitudesInterpolator
    {
        /// <summary>
        /// The position is a UnitsNet Length, so it carries its own unit rather than a bare number.
        /// </summary>
        void InterpolateBeTweenResults(ResultAnalysis2DInternalForces resultToUpdate, ResultAnalysis2DInternalForces firstResult, ResultAnalysis2DInternalForces secondResult, Length inBetweenPosition);
    }
}
