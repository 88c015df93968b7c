using ModelExchanger.AnalysisDataModel.Enums;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// Where a point load stands on a beam: at a position from the origin, repeated Repeat times DeltaX apart,
    /// both given either as lengths (absolute) or as ratios of the beam length (relative).
    /// </summary>
    public interface IHasPointStructuralActionOnBeam
    {
        Origin Origin { get; set; }

        ExtentOfForceOnBeam Extent { get; set; }

        CoordinateDefinition CoordinateDefinition { get; set; }

        int Repeat { get; set; }

        Length? AbsolutePositionX { get; set; }

        double? RelativePositionX { get; set; }

        Length? AbsoluteDeltaX { get; set; }

        double? RelativeDeltaX { get; set; }

        /// <summary>
        /// The position as a number: metres when absolute, the ratio when relative.
        /// </summary>
        double GetPosition();

        /// <summary>
        /// The spacing of repeated loads as a number: metres when absolute, the ratio when relative.
        /// </summary>
        double GetDeltaX();
    }
}
