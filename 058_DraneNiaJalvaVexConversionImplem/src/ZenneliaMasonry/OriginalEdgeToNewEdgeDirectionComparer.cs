/*
 * Checks whether a new edge runs opposite to an original edge by turning both into MathNet 3D
 * lines built from their meter coordinates.
 */
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using MathNet.Spatial.Euclidean;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class OriginalEdgeToNewEdgeDirectionComparer : IOriginalEdgeToNewEdgeDirectionComparer
{
    public bool HaveDifferentDirections(Curve<StructuralPointConnection> originalEdge, Infrastructure.Geometry.Point beginPointOfNewEdge, Infrastructure.Geometry.Point endPointOfNewEdge)
    {
        var originLine = new Line3D(
            new Point3D(originalEdge.NodeStart.X.Meters, originalEdge.NodeStart.Y.Meters, originalEdge.NodeStart.Z.Meters),
            new Point3D(originalEdge.NodeEnd.X.Meters, originalEdge.NodeEnd.Y.Meters, originalEdge.NodeEnd.Z.Meters));

        var newLine = new Line3D(
            new Point3D(beginPointOfNewEdge.X.Meters, beginPointOfNewEdge.Y.Meters, beginPointOfNewEdge.Z.Meters),
            new Point3D(endPointOfNewEdge.X.Meters, endPointOfNewEdge.Y.Meters, endPointOfNewEdge.Z.Meters));

        // The original unit direction is negated and compared with the new one, within 1e-05. For
        // example, an original edge (0,0,0)→(1,0,0) and a new edge (1,0,0)→(0,0,0) give true,
        // while a parallel or perpendicular new edge gives false.
        return originLine.Direction.Negate().Equals(newLine.Direction, 1e-05);
    }
}
