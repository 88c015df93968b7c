/*
 * Tests the Infrastructure Polyeder primitives and their face topology. The cube, cylinder and bar
 * are built from a CoordinateSystem and UnitsNet lengths, and then checked through their vertices
 * and through the directed edges read off each face's index list. Other tests rebuild a mesh on
 * another mesh's faces, merge a face that has a hole, and compute the normal of a circular loop.
 * ToLoop closes a face's index list into a Loop of Lines, whose Normal and Area the cube test
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using UnitsNet;
using Xunit;

namespace Infrastructure.Tests.Geometry
{
    public class PolyederTests
    {
        [Fact]
        public void CubeHasSixFacesTwelveSharedEdgesAndAxisNormalsOfItsArea()
        {
            var cube = new Polyeder(0);
            cube.AddThreeDCube(new CoordinateSystem(), Length.FromMeters(2));

            Assert.Equal(8, cube.VerticesCount);
            // The cube has edge 2 and is centred on the origin, so every coordinate is ±1 and the
            // absolute values add up to 3.
            Assert.All(cube.Vertices, vertex => Assert.Equal(3, Math.Abs(vertex.X.Meters) + Math.Abs(vertex.Y.Meters) + Math.Abs(vertex.Z.Meters), 6));
            Assert.Equal(6, cube.FacesCount);

            // Consecutive indices form the edges, with the last index wrapping back to the first.
            // Grouping on the ordered (min, max) pair merges the two directions of an edge.
            var edges = cube.Faces
                .SelectMany(face => face.VertexIndexes.Select((index, i) => (index, next: face.VertexIndexes[(i + 1) % face.VertexIndexes.Count])))
                .GroupBy(edge => (Math.Min(edge.index, edge.next), Math.Max(edge.index, edge.next)))
                .ToList();
            Assert.Equal(12, edges.Count);
            // Each of the 12 edges appears in exactly two faces.
            Assert.All(edges, edge => Assert.Equal(2, edge.Count()));

            var normals = cube.Faces.Select(face => ToLoop(cube.Vertices, face.VertexIndexes).Normal).ToList();
            // The value that ~ gives for each normal equals the face area 2 × 2 = 4, and two faces
            // point along each axis.
            Assert.All(normals, normal => Assert.Equal(4, ~normal, 6));
            Assert.Equal(2, normals.Count(normal => Math.Abs(normal.X.Meters) > 3.99));
            Assert.Equal(2, normals.Count(normal => Math.Abs(normal.Y.Meters) > 3.99));
            Assert.Equal(2, normals.Count(normal => Math.Abs(normal.Z.Meters) > 3.99));
            Assert.Equal(4, ToLoop(cube.Vertices, cube.Faces[0].VertexIndexes).Area().SquareMeters, 6);
        }

        [Fact]
        public void CylinderFacesAreWoundAlikeSoEachEdgeRunsOnceEachWay()
        {
            var cylinder = new Polyeder(0);
            cylinder.AddThreeDCylinder(new CoordinateSystem(), new CoordinateSystem(new Point(0, 0, 2)), Length.FromMeters(1));

            var edges = cylinder.Faces
                .SelectMany(face => face.VertexIndexes.Select((index, i) => (index, next: face.VertexIndexes[(i + 1) % face.VertexIndexes.Count])))
                .ToList();
            // No directed edge repeats, and the line below shows that each one also runs the other
            // way in a neighbouring face.
            Assert.Equal(128 * 3, edges.Distinct().Count());
            Assert.All(edges, edge => Assert.Contains((edge.next, edge.index), edges));
        }

        [Fact]
        public void BarRunsAlongTheXAxisOfARotatedSystem()
        {
            var bar = new Polyeder(0);
            // The system's X axis points along world Y, so the 4 m length of the bar runs from -2
            // to 2 along Y.
            bar.AddThreeDRectangle(new CoordinateSystem(new Point(0, 0, 0), new Vector(0, 1, 0), new Vector(-1, 0, 0), new Vector(0, 0, 1)),
                Length.FromMeters(4), Length.FromMeters(2), Length.FromMeters(2));

            Assert.All(bar.Vertices, vertex => Assert.Equal(2, Math.Abs(vertex.Y.Meters), 6));
        }

        [Fact]
        public void MeshBuiltOnAnotherMeshsFacesLeavesThoseFacesAndTheirLookupAsTheyWere()
        {
            var mesh = new Polyeder(0);
            mesh.AddVertex(new Point(0, 0, 0), new Point(1, 0, 0), new Point(0, 1, 0), new Point(1, 1, 0));
            mesh.AddFace(new[] { 1, 3, 2 });

            // The first two points are equal and are merged. The face 1,3,2 then maps to 0,2,1,
            // because each index past the duplicate shifts down by one.
            var rebuilt = new Polyeder(0, new[] { new Point(0, 0, 0), new Point(0, 0, 0), new Point(1, 0, 0), new Point(0, 1, 0) }, mesh.Faces);

            Assert.Equal(new[] { 0, 2, 1 }, rebuilt.Faces.Single().VertexIndexes);
            Assert.Equal(new[] { 1, 3, 2 }, mesh.Faces.Single().VertexIndexes);
            // The original mesh still finds its face again, so adding it once more returns the
            // existing index 0.
            Assert.Equal(0, mesh.AddFace(new[] { 1, 3, 2 }));
        }

        [Fact]
        public void MergedFaceKeepsItsHoleAsAnInnerLoop()
        {
            var slab = new Polyeder(0);
            slab.AddVertex(new Point(0, 0, 0), new Point(4, 0, 0), new Point(4, 4, 0), new Point(0, 4, 0),
                new Point(1, 1, 0), new Point(2, 1, 0), new Point(2, 2, 0));
            var face = new Face(new[] { 0, 1, 2, 3 });
            face.AddLoop(4, 5, 6);
            slab.AddFace(face);
            var merged = new Polyeder(0);
            merged.AddVertex(new Point(4, 0, 0));

            // The slab's (4,0,0) maps to the vertex already at 0 and its (0,0,0) becomes 1, so the
            // outer loop reads 1,0,2,3. The hole's points are new and take 4,5,6.
            merged.Merge(slab);

            var loops = merged.Faces.Single().Loops;
            Assert.Equal(2, loops.Count);
            Assert.Equal(new[] { 1, 0, 2, 3 }, loops[0]);
            Assert.Equal(new[] { 4, 5, 6 }, loops[1]);
        }

        [Fact]
        public void CircularLoopNormalIsTheAreaOfItsSixteenSidedApproximation()
        {
            var loop = new Loop(new Circle3Points(new[] { new Point(1, 0, 0), new Point(0, 1, 0), new Point(-1, 0, 0) }));

            Assert.Equal(16, loop.Points.Count);
            // The circle is replaced by a regular 16-gon of radius 1. Its area, 16 / 2 × sin(2π /
            // 16) = 8 sin(π / 8), is the length of the normal, which points along Z.
            Assert.Equal(new Vector(0, 0, 8 * Math.Sin(Math.PI / 8)), loop.Normal);
        }

        private static Loop ToLoop(IReadOnlyList<Point> vertices, IReadOnlyList<int> indexes)
        {
            // The modulo joins the last vertex back to the first, so the loop is closed.
            return new Loop(indexes.Select((index, i) => (Curve)new Line(vertices[index], vertices[indexes[(i + 1) % indexes.Count]])).ToArray());
        }
    }
}
