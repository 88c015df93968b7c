/*
 * Sets the eight force and moment magnitudes of a result by linear interpolation between two other
 * results, using their section positions as the x axis. Each magnitude is reduced to a double in
 * newton-metres per metre or newtons per metre, interpolated at the requested position through the
 * injected service, and rebuilt in the same unit. SafeInterpolate substitutes the second result's
 * value when the service returns NaN. Only magnitudes are written; the updated result keeps its
 * own section, edge and load data.
 */
using ModelExchanger.AnalysisDataModel.Results;
using DraneNia.JalvaVex.Conversion.Implementation.Utils.Interpolation;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class ResultsMagnitudesInterpolator : IResultsMagnitudesInterpolator
{
    private readonly ILinearInterpolationService linearInterpolationService;

    public ResultsMagnitudesInterpolator(ILinearInterpolationService linearInterpolationService)
    {
        this.linearInterpolationService = linearInterpolationService;
    }

    /// <summary>
    /// Positions are compared in metres, so inBetweenPosition must lie on the same section scale as
    /// the two results. For example, with sections at 0 m and 2 m and Mx values of 10 and 30 N·m/m,
    /// a standard linear interpolation at 0.5 m gives 15 N·m/m.
    /// </summary>
    public void InterpolateBeTweenResults(ResultAnalysis2DInternalForces resultToUpdate,
                                          ResultAnalysis2DInternalForces firstResult,
                                          ResultAnalysis2DInternalForces secondResult,
                                          Length inBetweenPosition)
    {
        // Both positions are read once and reused for all eight magnitudes, since every component
        // is interpolated along the same section axis.
        var firstPosition = firstResult.Section.Meters;
        var secondPosition = secondResult.Section.Meters;

        // Each component is read and rebuilt in one fixed unit, so the interpolated number is
        // always in the unit it is converted back from.
        resultToUpdate.Mx = TorquePerLength.FromNewtonMetersPerMeter(SafeInterpolate(firstPosition,
                                                                                          secondPosition,
                                                                                          inBetweenPosition.Meters,
                                                                                          firstResult.Mx.NewtonMetersPerMeter,
                                                                                          secondResult.Mx.NewtonMetersPerMeter));

        resultToUpdate.Mxy = TorquePerLength.FromNewtonMetersPerMeter(SafeInterpolate(firstPosition,
                                                                                           secondPosition,
                                                                                           inBetweenPosition.Meters,
                                                                                           firstResult.Mxy.NewtonMetersPerMeter,
                                                                                           secondResult.Mxy.NewtonMetersPerMeter));

        // The components are computed independently of one another, so the order of these
        // assignments has no effect on the outcome.
        resultToUpdate.My = TorquePerLength.FromNewtonMetersPerMeter(SafeInterpolate(firstPosition,
                                                                                          secondPosition,
                                                                                          inBetweenPosition.Meters,
                                                                                          firstResult.My.NewtonMetersPerMeter,
                                                                                          secondResult.My.NewtonMetersPerMeter));

        resultToUpdate.Nx = ForcePerLength.FromNewtonsPerMeter(SafeInterpolate(firstPosition,
                                                                                    secondPosition,
                                                                                    inBetweenPosition.Meters,
                                                                                    firstResult.Nx.NewtonsPerMeter,
                                                                                    secondResult.Nx.NewtonsPerMeter));

        resultToUpdate.Nxy = ForcePerLength.FromNewtonsPerMeter(SafeInterpolate(firstPosition,
                                                                                     secondPosition,
                                                                                     inBetweenPosition.Meters,
                                                                                     firstResult.Nxy.NewtonsPerMeter,
                                                                                     secondResult.Nxy.NewtonsPerMeter));

        resultToUpdate.Ny = ForcePerLength.FromNewtonsPerMeter(SafeInterpolate(firstPosition,
                                                                                    secondPosition,
                                                                                    inBetweenPosition.Meters,
                                                                                    firstResult.Ny.NewtonsPerMeter,
                                                                                    secondResult.Ny.NewtonsPerMeter));

        resultToUpdate.Vx = ForcePerLength.FromNewtonsPerMeter(SafeInterpolate(firstPosition,
                                                                                    secondPosition,
                                                                                    inBetweenPosition.Meters,
                                                                                    firstResult.Vx.NewtonsPerMeter,
                                                                                    secondResult.Vx.NewtonsPerMeter));

        resultToUpdate.Vy = ForcePerLength.FromNewtonsPerMeter(SafeInterpolate(firstPosition,
                                                                                    secondPosition,
                                                                                    inBetweenPosition.Meters,
                                                                                    firstResult.Vy.NewtonsPerMeter,
                                                                                    secondResult.Vy.NewtonsPerMeter));
    }

    /// <summary>
    /// Wraps every service call so that a NaN from the service is replaced by y2 before it can be
    /// written into the result.
    /// </summary>
    private double SafeInterpolate(double firstPosition, double secondPosition, double inBetweenPosition, double y1, double y2)
    {
        var result = linearInterpolationService.LinearInterpolateRange(firstPosition,
                                                                            secondPosition,
                                                                            inBetweenPosition,
                                                                            y1,
                                                                            y2);

        // With a standard linear formula, equal first and second positions give a zero
        // denominator, which can produce NaN; the second result's value is then used. Only NaN is
        // replaced here; infinite values pass through unchanged.
        if (double.IsNaN(result))
        {
            return y2;
        }

        return result;
    }
}
