using ModelExchanger.AnalysisDataModel.Enums;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// A part of a curve: from a start point to an end point, given either as lengths (absolute) or as
    /// ratios of the curve length (relative), as CoordinateDefinition says.
    /// </summary>
    public interface IHasCoordinateDefinition
    {
        CoordinateDefinition CoordinateDefinition { get; set; }

        Origin Origin { get; set; }

        Length? StartPointAbsolute { get; set; }

        Length? EndPointAbsolute { get; set; }

        double? StartPointRelative { get; set; }

        double? EndPointRelative { get; set; }
    }
}
