/*
 * Returns a surface member's edges as curves, shifted along the surface normal by the Z analysis
 * eccentricity. The normal is the summed cross products of a fan of triangles anchored at the
 * first outline point. It is flipped toward positive Z, otherwise X, otherwise Y, then normalised.
 * Below the threshold, the original nodes are returned unshifted.
 */
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Shared.Models.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
  public sealed class SurfaceEccentricityRepositionService : ISurfaceEccentricityRepositionService
  {
    public IReadOnlyList<Curve<ICoordinate>> GetEccentricityPositions(StructuralSurfaceMember surface)
    {
      Length ez = surface.AnalysisEccentricityZ;
      // Eccentricities of 0.01 mm or less are treated as zero, so 0.005 mm takes the unshifted
      // path.
      if (Math.Abs(ez.Millimeters) > 0.01)
      {
        // The outline is built from every node of each edge. It needs at least three points, or
        // indexing shape[1] fails or the normal comes out zero.
        var shape = surface.Edges.SelectMany(item => item.Nodes!).Select(item => item.ToGeometryPoint())
          .Select(ToVector3D).ToArray();
        // The sign of ez picks the side. For example, ez = -0.2 m with normal (0,0,1) gives a
        // shift of (0,0,-0.2).
        var displacementVector = ez.Meters * CalculateNormalizedVectorInCorrectDirection(shape);

        // Each displaced node becomes a new coordinate with a fresh Guid name. A node shared by
        // two edges therefore turns into two separate coordinates.
        return surface.Edges.Select(curve =>
          new Curve<ICoordinate>(
            curve.GeometricalShape,
            curve.Nodes!.Select(node => new Vector3D(node.X.Meters, node.Y.Meters, node.Z.Meters) + displacementVector)
              .Select(displacedVector => new Coordinate(Guid.NewGuid().ToString(),
                Length.FromMeters(displacedVector.X), Length.FromMeters(displacedVector.Y),
                Length.FromMeters(displacedVector.Z))).ToArray()
          )
        ).ToArray();
      }

      return surface.Edges
        .Select(item => new Curve<ICoordinate>(item.GeometricalShape, item.Nodes!.Cast<ICoordinate>().ToArray())).ToArray();
    }

    private Vector3D ToVector3D(Infrastructure.Geometry.Point point)
    {
      return new Vector3D(point.X.Meters, point.Y.Meters, point.Z.Meters);
    }

    private UnitVector3D CalculateNormalizedVectorInCorrectDirection(IReadOnlyList<Vector3D> shape)
    {
      var sum = CalculateNormalizedVector(shape);
      return NegateVectorIfInWrongDirection(sum).Normalize();
    }

    private Vector3D CalculateNormalizedVector(IReadOnlyList<Vector3D> shape)
    {
      //it is using a notation described at https://stackoverflow.com/questions/14505565/detect-if-a-set-of-3d-coordinates-are-planar

      var p1 = shape[0];
      var lastPoint = shape[1];

      var sum = new Vector3D(0d, 0d, 0d);
      for (int i = 2; i < shape.Count; i++)
      {
        var currentPoint = shape[i];

        // For the square (0,0,0),(1,0,0),(1,1,0),(0,1,0), i=2 adds (0,0,1) and i=3 adds (0,0,1),
        // so the sum is (0,0,2).
        sum += (lastPoint - p1).CrossProduct(currentPoint - p1);

        lastPoint = currentPoint;
      }

      return sum;
    }

    private static Vector3D NegateVectorIfInWrongDirection(Vector3D sum)
    {
      // A 1e-5 tolerance ignores near-zero components. Vertical surfaces fall through to the X
      // component, and surfaces lying along X fall through to Y.
      if (Math.Abs(sum.Z) > 0.00001)
      {
        return sum.Z < 0 ? sum.Negate() : sum;
      }
      else if (Math.Abs(sum.X) > 0.00001)
      {
        return sum.X < 0 ? sum.Negate() : sum;
      }

      return sum.Y < 0 ? sum.Negate() : sum;
    }
  }
}
