/*
 * Placement of a point action on a beam: its origin, its extent, a coordinate definition, a
 * Position, a Repeat count and a DeltaX value.
 */
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelDataAccess.Interfaces
{
    public interface IHasNordevanPointStructuralActionOnBeam
    {
        Origin Origin { get; set; }

        ExtentOfForceOnBeam Extent { get; set; }

        CoordinateDefinition CoordinateDefinition { get; set; }

        int Repeat { get; set; }

        double Position { get; set; }

        double DeltaX { get; set; }
    }
}
