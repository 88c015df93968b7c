/*
 * Declares a yes/no check that compares an original curve edge with a new edge. The new edge is
 * given only as a begin point and an end point, so swapping them describes the reversed edge.
 */
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using MathNet.Spatial.Euclidean;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="OriginalEdgeToNewEdgeDirectionComparer"/>.
    /// </summary>
    public interface IOriginalEdgeToNewEdgeDirectionComparer
    {
        bool HaveDifferentDirections(Curve<StructuralPointConnection> originalEdge, Infrastructure.Geometry.Point beginPointOfNewEdge, Infrastructure.Geometry.Point endPointOfNewEdge);
    }
}
