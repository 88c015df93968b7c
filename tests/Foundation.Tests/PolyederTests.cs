/*
 * Tests polyeder geometry and the SQL-typed functions that read and write it as binary blobs. Cube
 * builds a solid with 1-based point indices, Blob serializes it in ProtoBuf mode, and Proto is the
 * matching mode flag passed beside each blob. On top of these the tests cover the union of two
 * solids, polygons built from text, box extents under element and planning-unit matrices, length
 * and area measures chosen by a fixture id, reading Guid and double arrays by index, matrix
 * products, round trips in each compress mode, and the identity and consistency checks.
 */
using System;
using System.Data.SqlTypes;
using Dormebex.NUtilLibrary;
using Xunit;

namespace Foundation.Tests
{
    public class PolyederTests
    {
        // A unit cube: 8 points, 12 edges, 6 faces of 4 edges each.
        internal static CBaseElementPolyeder Cube(double size)
        {
            var p = new CBaseElementPolyeder();
            double[,] c = { { 0, 0, 0 }, { 1, 0, 0 }, { 1, 1, 0 }, { 0, 1, 0 }, { 0, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 0, 1, 1 } };
            for (int i = 0; i < 8; i++)
                p.point.Add(new CElementPoint(c[i, 0] * size, c[i, 1] * size, c[i, 2] * size));
            int[][] faces = { new[] { 1, 2, 3, 4 }, new[] { 5, 6, 7, 8 }, new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 4, 8, 7 }, new[] { 4, 1, 5, 8 } };
            foreach (int[] f in faces)
            {
                var face = new CElementFace();
                for (int i = 0; i < 4; i++)
                    face.Add(p.AppendEdge(f[i], f[(i + 1) % 4]));
                p.face.Add(face);
            }
            return p;
        }

        static SqlBinary Blob(CBaseElementPolyeder p) => new SqlBinary(DeserializeVarbinaryMax.SerializePolyeder(p, BinaryCompress.ProtoBuf));
        /// <summary>
        /// The mode flag is passed as a SqlByte next to each blob that Blob produced, and the two
        /// must agree.
        /// </summary>
        static readonly SqlByte Proto = new SqlByte((byte)BinaryCompress.ProtoBuf);

        [Fact]
        public void Union_of_two_solids_moves_the_second_and_shifts_its_indices()
        {
            SqlBinary move = CreateMatrix.DefineMatrixByTranslation(5, 0, 0);
            // The first solid has a null matrix, and the second is moved 5 along X by its own
            // matrix before the two are joined.
            SqlBinary union = PolyederFunction.PolyederAddition(Blob(Cube(1)), Proto, SqlBinary.Null, Blob(Cube(1)), Proto, move);

            CBaseElementPolyeder result = DeserializeVarbinaryMax.DeserializePolyeder(union.Value, BinaryCompress.ProtoBuf);
            Assert.Equal(16, result.point.Count);
            Assert.Equal(24, result.edge.Count);
            Assert.Equal(12, result.face.Count);
            // Points 8 to 15 belong to the second cube. Point 13 is its (1,0,1), moved to X = 1 +
            // 5 = 6.
            Assert.Equal(6.0, result.point[13].X, 3);
            // Edge 12 is the second cube's first edge. Its points (1,2) are shifted by the first
            // cube's 8 points to (9,10).
            Assert.True(result.edge[12] == new CElementEdge(9, 10));
            Assert.True(result.CheckPolyeder());
            Assert.True(result.IsEveryEdgeInTwoFaces());
        }

        [Fact]
        public void Picture_from_text_is_a_closed_polygon()
        {
            // The text holds x,y pairs, here four corners of a 4 × 3 rectangle.
            SqlBinary pic = PolyederFunction.CreatePicture("0,0,4,0,4,3,0,3");
            CBaseElementPolyeder p = DeserializeVarbinaryMax.DeserializePolyeder(pic.Value, BinaryCompress.ProtoBuf);

            Assert.Equal(4, p.point.Count);
            Assert.Equal(4, p.edge.Count);
            Assert.Single(p.face);
            // The closing edge from the last point back to the first is stored first.
            Assert.True(p.edge[0] == new CElementEdge(4, 1));
            Assert.True(PolyederFunction.CreatePicture(string.Empty).IsNull);
        }

        [Fact]
        public void Box_extents_apply_element_and_planning_unit_matrices()
        {
            // Row-major scale matrix with 2, 3 and 4 on the diagonal.
            double[] scale = { 2, 0, 0, 0, 0, 3, 0, 0, 0, 0, 4, 0, 0, 0, 0, 1 };
            SqlBinary element = new SqlBinary(DeserializeVarbinaryMax.SerializeMatrix(scale));
            SqlBinary unit = CreateMatrix.DefineMatrixByTranslation(100, 100, 100);

            // The extent follows the element scale, 1 × 2 = 2. The translation in the unit matrix
            // moves the box without changing its size, and a null unit matrix is accepted, as the
            // Y call shows.
            Assert.Equal(2.0, PolyederBox.X(Blob(Cube(1)), Proto, element, unit).Value, 3);
            Assert.Equal(3.0, PolyederBox.Y(Blob(Cube(1)), Proto, element, SqlBinary.Null).Value, 3);
            Assert.Equal(4.0, PolyederBox.Z(Blob(Cube(1)), Proto, element, unit).Value, 3);
            SqlDouble x = 0, y = 0, z = 0;
            Assert.Equal(0, PolyederBox.XYZ(Blob(Cube(1)), Proto, element, unit, ref x, ref y, ref z).Value);
            Assert.Equal(new[] { 2.0, 3.0, 4.0 }, new[] { x.Value, y.Value, z.Value });
            // A null element matrix makes XYZ return -1 and set the output values to null.
            Assert.Equal(-1, PolyederBox.XYZ(Blob(Cube(1)), Proto, SqlBinary.Null, unit, ref x, ref y, ref z).Value);
            Assert.True(x.IsNull);
        }

        [Fact]
        public void Point_count_and_fixture_measures()
        {
            Assert.Equal(8, PolyederBox.GetCountOfPolyederPoints(Blob(Cube(1)), Proto).Value);

            var line = new CBaseElementPolyeder();
            line.point.Add(new CElementPoint(0, 0, 0));
            line.point.Add(new CElementPoint(3, 4, 0));
            line.point.Add(new CElementPoint(3, 4, 2));
            line.AppendEdge(1, 2);
            line.AppendEdge(2, 3);
            var copyLine = new SqlGuid(new Guid("E39BBA01-07BE-4223-B713-8B8A8FEFBE01"));
            // With this fixture id the length is the sum of the edge lengths: 5 from (0,0,0) to
            // (3,4,0), plus 2 up to (3,4,2), gives 7. Any other id gives null.
            Assert.Equal(7.0, PolyederBox.GetLengthLinieFixture(Blob(line), Proto, copyLine).Value, 6);
            Assert.True(PolyederBox.GetLengthLinieFixture(Blob(line), Proto, new SqlGuid(Guid.NewGuid())).IsNull);

            var panel = new SqlGuid(new Guid("827F36C3-1D6D-41CC-A97A-14B9BD4B925D"));
            SqlBinary rect = PolyederFunction.CreatePicture("0,0,4,0,4,3,0,3");
            // The area of the 4 × 3 rectangle is 12. The unit cube's six faces give 6.
            Assert.Equal(12.0, PolyederBox.GetAreaSurfaceFixture(rect, Proto, panel).Value, 6);
            // The cube's faces run some of their edges backwards (negative indices).
            Assert.Equal(6.0, PolyederBox.GetAreaSurfaceFixture(Blob(Cube(1)), Proto, panel).Value, 6);
            // The two-edge line has no faces, so it has no area.
            Assert.True(PolyederBox.GetAreaSurfaceFixture(Blob(line), Proto, copyLine).IsNull);
        }

        [Fact]
        public void Guid_and_double_arrays_are_read_from_a_blob_by_index()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            var guids = new byte[32];
            a.ToByteArray().CopyTo(guids, 0);
            b.ToByteArray().CopyTo(guids, 16);
            // The blob holds 2 Guids of 16 bytes each. Index 1 reads b, while index 2 or a
            // negative count gives null.
            Assert.Equal(b, PolyederBox.GetGuidFromBinaryStream(new SqlBinary(guids), 2, 1).Value);
            Assert.True(PolyederBox.GetGuidFromBinaryStream(new SqlBinary(guids), 2, 2).IsNull);
            Assert.True(PolyederBox.GetGuidFromBinaryStream(new SqlBinary(guids), -1, 0).IsNull);

            byte[] doubles = DeserializeVarbinaryMax.SerializeDoubleArray(new[] { 1.5, 2.5, 3.5 }, 3);
            // Index 1 of the three doubles is 2.5, and a negative index gives null.
            Assert.Equal(2.5, PolyederBox.GetDoubleFromBinaryStream(new SqlBinary(doubles), 3, 1).Value);
            Assert.True(PolyederBox.GetDoubleFromBinaryStream(new SqlBinary(doubles), 3, -1).IsNull);
            // The Cat variant takes no count. Index 2 reads 3.5 and index 3 lies past the end.
            Assert.Equal(3.5, PolyederBox.GetDoubleFromBinaryStreamCat(new SqlBinary(doubles), 2).Value);
            Assert.True(PolyederBox.GetDoubleFromBinaryStreamCat(new SqlBinary(doubles), 3).IsNull);
        }

        [Fact]
        public void Matrix_functions_translate_read_and_multiply()
        {
            SqlBinary m = CreateMatrix.DefineMatrixByTranslation(1, 2, 3);
            // The translation sits in the last column of the row-major matrix, at indices 3, 7 and
            // 11, so index 7 holds y = 2.
            Assert.Equal(2.0, CreateMatrix.GetMatrixValue(m, 7).Value);
            Assert.True(CreateMatrix.GetMatrixValue(SqlBinary.Null, 7).IsNull);

            double[] t1 = DeserializeVarbinaryMax.DeserializeMatrix(m.Value);
            double[] t2 = DeserializeVarbinaryMax.DeserializeMatrix(CreateMatrix.DefineMatrixByTranslation(10, 20, 30).Value);
            double[] sum = BaseMatrix.Multiply(t1, t2);
            // Multiplying two translations adds them: (1,2,3) + (10,20,30) gives (11,22,33).
            Assert.Equal(new[] { 11.0, 22.0, 33.0 }, new[] { sum[3], sum[7], sum[11] });

            double[] rotZ = { 0, -1, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
            double[] rt = BaseMatrix.Multiply(t1, rotZ);
            var p = new CBaseElementPolyeder();
            p.point.Add(new CElementPoint(1, 0, 0));
            p.MultiplyWithMatrix(rt);
            // rotZ turns (1,0,0) into (0,1,0), and the translation then adds (1,2,3), which gives
            // (1,3,3).
            Assert.True(p.point[0] == new CElementPoint(1, 3, 3));
        }

        [Theory]
        [InlineData(BinaryCompress.Default)]
        [InlineData(BinaryCompress.GZipStream)]
        [InlineData(BinaryCompress.ProtoBuf)]
        public void Polyeder_round_trips_through_each_compress_mode(BinaryCompress mode)
        {
            CBaseElementPolyeder cube = Cube(2);
            cube.AddRadius(3, 0.5f);
            byte[] bytes = DeserializeVarbinaryMax.SerializePolyeder(cube, mode);
            CBaseElementPolyeder back = DeserializeVarbinaryMax.DeserializePolyeder(bytes, mode);

            // The round trip must keep the geometry, and the radius must survive too, not just the
            // points and edges.
            Assert.True(back == cube);
            Assert.Equal(0.5f, back.GetRadius(2));
            Assert.True(CBaseElementPolyeder.PolyederIdentical(back, cube));
        }

        [Fact]
        public void A_blob_holding_a_foreign_type_is_refused()
        {
            var stream = new System.IO.MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new System.Collections.Hashtable { { "a", 1 } });
            // Unlike the union reader, the polyeder reader lets the SerializationException through
            // unwrapped.
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => DeserializeVarbinaryMax.DeserializePolyeder(stream.ToArray(), BinaryCompress.Default));
        }

        [Fact]
        public void Byte_mode_zero_is_refused()
        {
            byte[] bytes = DeserializeVarbinaryMax.SerializePolyeder(Cube(1), BinaryCompress.Default);
            // Through the byte overload, 0 is not an accepted mode.
            Assert.Throws<ArgumentException>(() => DeserializeVarbinaryMax.DeserializePolyeder(bytes, (byte)0));
        }

        [Fact]
        public void Geometry_checks_find_bad_indices_and_drop_degenerate_edges()
        {
            CBaseElementPolyeder cube = Cube(1);
            Assert.True(cube.CheckPolyeder());
            Assert.True(cube.IsEveryEdgeInTwoFaces());

            cube.face.RemoveAt(5);
            // Without the sixth face, its four edges lie in only one face each.
            Assert.False(cube.IsEveryEdgeInTwoFaces());

            CBaseElementPolyeder bad = Cube(1);
            bad.edge[0].end = 9;
            // Point 9 does not exist in an 8-point cube.
            Assert.False(bad.CheckPolyeder());

            var wire = new CBaseElementPolyeder { face = null };
            wire.point.Add(new CElementPoint(0, 0, 0));
            wire.point.Add(new CElementPoint(1, 0, 0));
            wire.edge.Add(new CElementEdge(1, 1));
            wire.edge.Add(new CElementEdge(1, 2));
            // A solid with no face list still passes the check, and the degenerate edge (1,1) is
            // removed, leaving one edge.
            Assert.True(wire.CheckPolyeder());
            Assert.Single(wire.edge);
        }

        [Fact]
        public void Identical_solids_match_in_any_order_and_differ_when_moved()
        {
            CBaseElementPolyeder a = Cube(1);
            CBaseElementPolyeder b = Cube(1);
            b.point.Reverse();
            foreach (CElementEdge e in b.edge)
            {
                // With the points reversed, the 1-based index i now sits at 9 - i. For example,
                // point 1 moves to 8, so every edge is remapped to keep the same geometry.
                e.begin = 9 - e.begin;
                e.end = 9 - e.end;
            }
            Assert.True(CBaseElementPolyeder.PolyederIdentical(a, b));

            CBaseElementPolyeder moved = Cube(1);
            // A translation of 0.5 along X is enough to make the solids differ.
            moved.MultiplyWithMatrix(new double[] { 1, 0, 0, 0.5, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
            Assert.False(CBaseElementPolyeder.PolyederIdentical(Cube(1), moved));
        }
    }
}
