/*
 * Checks CElementPolyeder geometry in three cases: tessellating a face whose edge list holds an
 * outline and a hole, turning a bent reinforcement bar into one closed tube, and extruding an
 * outline along a vector. Cross gives twice the signed area of a triangle in the XY plane,
 * positive when its corners run counter-clockwise.
 */
using System;
using Dormebex.Functions;
using Dormebex.NUtilLibrary;
using SlimDX;
using Xunit;

namespace Dormebex.Tests
{
    public class DisplayTests
    {
        static double Cross(Vector3 a, Vector3 b, Vector3 c) => (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);

        [Fact]
        public void A_face_with_a_hole_is_tessellated_into_triangles_of_its_area()
        {
            // One face at z = 0: the 10 x 10 outline and, in the same edge list, the 4 x 4 hole (3..7) walked the other way.
            var polyeder = new CElementPolyeder();
            // The first four corners run counter-clockwise around the 10 x 10 square, and the last
            // four run clockwise around the hole.
            double[,] corners = { { 0, 0 }, { 10, 0 }, { 10, 10 }, { 0, 10 }, { 3, 3 }, { 3, 7 }, { 7, 7 }, { 7, 3 } };
            for (int i = 0; i < 8; i++)
                polyeder.point.Add(new CElementPoint(corners[i, 0], corners[i, 1], 0));
            var face = new CElementFace();
            for (int loop = 0; loop < 2; loop++)
                for (int i = 0; i < 4; i++)
                {
                    // Edges use 1-based point numbers and close each ring: for the hole, i = 3
                    // gives 8 to 5. face.Add takes the 1-based number of the edge just added.
                    polyeder.edge.Add(new CElementEdge(loop * 4 + i + 1, loop * 4 + (i + 1) % 4 + 1));
                    face.Add(polyeder.edge.Count);
                }
            polyeder.face.Add(face);

            CVertexIndex mesh = polyeder.GetVertexIndex();

            // An open solid also gets the reversed copy of every triangle, so the first half is the tessellation.
            int half = mesh.index.Length / 2;
            Assert.True(half > 0 && half % 3 == 0);
            double area = 0;
            for (int t = 0; t < half; t += 3)
            {
                Vector3 a = mesh.vertex[mesh.index[t]].Position, b = mesh.vertex[mesh.index[t + 1]].Position, c = mesh.vertex[mesh.index[t + 2]].Position;
                double twice = Cross(a, b, c);
                Assert.True(twice > 0, "triangles keep the outline's counter-clockwise order");
                double cx = (a.X + b.X + c.X) / 3, cy = (a.Y + b.Y + c.Y) / 3;
                Assert.False(cx > 3 && cx < 7 && cy > 3 && cy < 7, "no triangle covers the hole");
                area += twice / 2;
            }
            // The outline's area of 100 minus the hole's area of 16 gives 84.
            Assert.Equal(84.0, area, 6);
            Assert.Equal(1f, mesh.vertex[mesh.index[0]].Normal.Z);
            // The reversed copy starts with the first triangle's third corner, shifted by the
            // point count.
            Assert.Equal(mesh.index[2] + polyeder.point.Count, mesh.index[half]);
        }

        [Fact]
        public void A_bent_bar_becomes_one_closed_tube_solid()
        {
            // Two edges meeting at a right angle, radius 0.5 for every edge, a 4.0 mandrel at the corner.
            var bar = new CElementPolyeder();
            bar.type = PolyederType.Reinforcement;
            bar.point.Add(new CElementPoint(0, 0, 0));
            bar.point.Add(new CElementPoint(10, 0, 0));
            bar.point.Add(new CElementPoint(10, 10, 0));
            bar.edge.Add(new CElementEdge(1, 2));
            bar.edge.Add(new CElementEdge(2, 3));
            bar.AddRadius(0, 0.5f);
            bar.Bendingrolle = new CountArray();
            bar.Bendingrolle.AddCountObject(0, 4.0f);

            var solids = bar.GetReinforcementBars();

            // Centre line: start, the arc of 5 segments (6 points) and the end, each a ring of 6 points.
            var tube = Assert.Single(solids);
            // Eight rings of 6 points each: the start, 6 arc points and the end.
            Assert.Equal(8 * 6, tube.point.Count);
            // Two end caps plus 6 side faces between each of the 7 pairs of neighbouring rings
            // give 44.
            Assert.Equal(2 + 7 * 6, tube.face.Count);
            Assert.True(tube.IsEveryEdgeInTwoFaces());
            tube.SetMinMaxBox();
            // The tube reaches the radius of 0.5 past the centre line: 10 + 0.5 in X and 0 - 0.5
            // in Y.
            Assert.Equal(10.5, tube.MaxPoint.X, 3);
            Assert.Equal(-0.5, tube.MinPoint.Y, 3);
        }

        [Fact]
        public void An_outline_extruded_along_a_vector_in_Y_and_Z_moves_by_both_components()
        {
            // Zeroing the delta values first keeps the box at the outline's own coordinates.
            Create_GeometryFunctions.SetDeltaValues(0, 0, 0);
            var outline = new ListCElementPoint();
            outline.Add(new CElementPoint(0, 0, 0));
            outline.Add(new CElementPoint(1, 0, 0));
            outline.Add(new CElementPoint(1, 1, 0));
            outline.Add(new CElementPoint(0, 1, 0));

            var box = Create_GeometryFunctions.Create_nPointsBox_byVector(outline, new CElementPoint(0, 2, 3));

            box.SetMinMaxBox();
            // The unit square at z = 0, moved by (0, 2, 3), tops out at Y = 1 + 2 and Z = 3 and
            // keeps its base at Z = 0.
            Assert.Equal(3.0, box.MaxPoint.Y, 6);
            Assert.Equal(3.0, box.MaxPoint.Z, 6);
            Assert.Equal(0.0, box.MinPoint.Z, 6);
        }
    }
}
