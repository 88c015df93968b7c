/*
 * Tests CSG geometry and its byte serialization. Square builds a small outline from points that
 * include repeats, and the tests round-trip it on its own, as parametrised text expressions, and
 * inside a union object together with a polyeder and a CSG tree. They also check that blobs
 * holding a foreign type are refused, that CSGComposit trees clone deeply and sort by hierarchy
 * string, and that a CSGTrace reverses its path into new point objects.
 */
using System;
using System.Collections.Generic;
using Dormebex.BimPlus.CSG;
using Dormebex.NUtilLibrary;
using Xunit;

namespace Foundation.Tests
{
    public class CsgTests
    {
        /// <summary>
        /// Of the five points added, three are expected to be kept. The repeated (1,0,0) and the
        /// closing return to the origin are the two left out, so attribute [2] is (1,1,0).
        /// </summary>
        static CCSG_Geometry Square()
        {
            var g = new CCSG_Geometry();
            g.AddOriginalPointGeometryAttributes(new CElementPoint(0, 0, 0), true);
            g.AddOriginalPointGeometryAttributes(new CElementPoint(1, 0, 0), false);
            g.AddOriginalPointGeometryAttributes(new CElementPoint(1, 0, 0), false);
            g.AddOriginalPointGeometryAttributes(new CElementPoint(1, 1, 0), false);
            g.AddOriginalPointGeometryAttributes(new CElementPoint(0, 0, 0), false);
            return g;
        }

        [Fact]
        public void Geometry_skips_repeated_points_and_round_trips_as_bytes()
        {
            CCSG_Geometry g = Square();
            Assert.Equal(3, g.CSG_GeomAttributes.Count);
            Assert.Equal('L', g.CSG_GeomAttributes[2].Identifier);

            // The bytes are read back into a new object, and the count, the Y value and the Major
            // field must survive the trip.
            CCSG_Geometry back = CSGGeometrySerialization.DeserializeCSGGeometry(CSGGeometrySerialization.SerializeCSGGeometry(g));
            Assert.Equal(3, back.CSG_GeomAttributes.Count);
            Assert.Equal(1.0, back.CSG_GeomAttributes[2].ValueY);
            Assert.Equal(g.Major, back.Major);
        }

        [Fact]
        public void Parametrised_geometry_round_trips_as_bytes()
        {
            var g = new CCSG_ParametrizedGeometry(new List<CCSG_Parametrized_Geometry_Attributes>
            {
                new CCSG_Parametrized_Geometry_Attributes(1, 'O', "0", "0", "0"),
                new CCSG_Parametrized_Geometry_Attributes(2, 'L', "Width", "0", "Height / 2"),
            });
            CCSG_ParametrizedGeometry back = CSGGeometrySerialization.DeserializeParamCSGGeometry(CSGGeometrySerialization.SerializeCSGParamGeometry(g));
            Assert.Equal("Height / 2", back.CSG_ParametrizedGeomAttributes[1].ParamValueZ);
            Assert.Equal('L', back.CSG_ParametrizedGeomAttributes[1].Identifier);
        }

        [Theory]
        [InlineData(BinaryCompress.Default)]
        [InlineData(BinaryCompress.GZipStream)]
        public void Union_object_round_trips_with_its_tree(BinaryCompress mode)
        {
            Guid root = Guid.NewGuid(), part = Guid.NewGuid();
            var tree = new CSGComposit("/", eCSGOperator.Root, root, Guid.Empty, eGeometryObjects.CSGObjectGeometry, null);
            // The child's hierarchy string "/1/" places it as the first child under the root "/".
            tree.AddChild(new CSGComposit("/1/", eCSGOperator.First, part, part, eGeometryObjects.PolyederGeometry, null));
            var union = new CBaseCSG_Union_Object(new Dictionary<Guid, CSGObjectElement> { { part, new CSGObjectElement(Square()) } },
                new Dictionary<Guid, CBaseElementPolyeder> { { part, PolyederTests.Cube(1) } }, root);
            // The tree is copied into the union object, so that the object carries its own
            // hierarchy through serialization.
            union.CopyTreeHierarchy(tree);

            // The same compress mode must be given when reading the bytes back as when writing
            // them.
            CBaseCSG_Union_Object back = CSGObjectSerialization.DeserializeCSGObject(CSGObjectSerialization.SerializeCSGObject(union, mode), mode);

            Assert.Equal(root, back.GUID_Root);
            Assert.Equal(3, back.CSG_Objects[part].Tube.CSG_GeomAttributes.Count);
            Assert.True(back.Polyeder_Objects[part] == PolyederTests.Cube(1));
            Assert.Equal(eCSGOperator.First, back.CSG_Hierarchy.GetChild(0).OperatorCSG);
            // ProtoBuf is not supported for union objects, unlike polyeders, and the call throws
            // instead of writing bytes.
            Assert.Throws<NotSupportedException>(() => CSGObjectSerialization.SerializeCSGObject(union, BinaryCompress.ProtoBuf));
        }

        [Fact]
        public void Union_blob_holding_a_foreign_type_is_refused()
        {
            var stream = new System.IO.MemoryStream();
            // The stream starts with two 4-byte integers of value 1, followed by a BinaryFormatter
            // payload that holds a Hashtable instead of a union object.
            stream.Write(BitConverter.GetBytes(1), 0, 4);
            stream.Write(BitConverter.GetBytes(1), 0, 4);
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new System.Collections.Hashtable { { "a", 1 } });
            var ex = Assert.Throws<CSGObjectSerialization.CSGObjectSerializationException>(() => CSGObjectSerialization.DeserializeCSGObject(stream.ToArray(), BinaryCompress.Default));
            // The refusal is wrapped in the class's own exception, with the SerializationException
            // kept as the inner exception.
            Assert.IsType<System.Runtime.Serialization.SerializationException>(ex.InnerException);
        }

        [Fact]
        public void Single_geometry_is_stored_as_a_union_object()
        {
            byte[] bytes = CSGObjectSerialization.SerializeCSGObjectAsCSG_Geometry(Square(), BinaryCompress.GZipStream);
            CBaseCSG_Union_Object back = CSGObjectSerialization.DeserializeCSGObject(bytes, BinaryCompress.GZipStream);
            // A single geometry is stored under the Guid.Empty key, and the union object has no
            // polyeders.
            Assert.Equal(3, back.CSG_Objects[Guid.Empty].Tube.CSG_GeomAttributes.Count);
            Assert.Empty(back.Polyeder_Objects);
        }

        [Fact]
        public void Tree_children_clone_deep_and_sort_by_hierarchy()
        {
            var root = new CSGComposit("/", eCSGOperator.Root, Guid.NewGuid(), Guid.Empty, eGeometryObjects.CSGObjectGeometry, null);
            var b = new CSGComposit("/2/", eCSGOperator.Difference, Guid.NewGuid(), Guid.Empty, eGeometryObjects.PolyederGeometry, null);
            var a = new CSGComposit("/1/", eCSGOperator.First, Guid.NewGuid(), Guid.Empty, eGeometryObjects.PolyederGeometry, null);
            a.AddChild(new CSGComposit("/1/1/", eCSGOperator.Union, Guid.NewGuid(), Guid.Empty, eGeometryObjects.PolyederGeometry, null));
            // b ("/2/") is added before a ("/1/"), so the sort below has to reorder them.
            root.AddChild(b);
            root.AddChild(a);
            Assert.False(root.isLeaf());
            Assert.True(b.isLeaf());
            Assert.Equal(eCSGOperator.Unknown, new CSGComposit().OperatorCSG);

            // The clone is deep: its child at index 1 is a new object and not a, yet the
            // grandchild's hierarchy string is kept.
            var copy = (CSGComposit)root.Clone();
            Assert.NotSame(a, copy.GetChild(1));
            Assert.Equal("/1/1/", copy.GetChild(1).GetChild(0).HierarchyAsString);

            root.Childs.Sort(new CSGDefinitionComparer());
            Assert.Same(a, root.GetChild(0));
            // The comparer puts null ahead of any composite.
            Assert.True(new CSGDefinitionComparer().Compare(null, a) < 0);
        }

        [Fact]
        public void Trace_reverses_and_clones_its_points_keeping_their_type()
        {
            var path = new List<CElementPointDet> { new CElementPointDet(0, 0, 0), new CElementPointDet(1, 0, 0), new CElementPointDet(1, 2, 0) };
            var trace = new CSGTrace(path, new CElementPointDet(1, 0, 0), new CElementPointDet(0, 1, 0));

            // The reversed path starts at the old last point (1,2,0), held in a new object. The X
            // axis, by contrast, is the same reference as in the original trace.
            CSGTrace reversed = trace.ReverseCSGTrace(trace);
            Assert.Equal(2.0, reversed.CSG_Path[0].Y);
            Assert.NotSame(path[2], reversed.CSG_Path[0]);
            Assert.Same(trace.X, reversed.X);

            var copy = (CSGTrace)trace.Clone();
            Assert.Equal(3, copy.CSG_Path.Count);
            Assert.True(copy.CSG_Path[1] == path[1]);
        }
    }
}
