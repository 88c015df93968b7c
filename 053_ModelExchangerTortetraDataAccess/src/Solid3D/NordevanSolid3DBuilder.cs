/*
 * Builds NordevanSolid3D models made of vertices, edges and planes, where each plane holds a
 * polyline of edge indices rather than edge objects. A new builder starts with a cube of side 5.0
 * from CreateCube. The With methods replace one list at a time, and CreateModel copies the current
 * lists into each model.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Solid3D
{
    public class NordevanSolid3DBuilder : BuilderBase<NordevanSolid3D, NordevanSolid3DBuilder>
    {
        /// <summary>
        /// The three lists depend on each other: edges hold vertex objects, and planes refer to
        /// edges by their position in the edges list, so a replacement list must keep the order the
        /// planes expect.
        /// </summary>
        private IList<NordevanSolid3DPoint> vertices = new List<NordevanSolid3DPoint>();
        private IList<NordevanSolid3DEdge> edges = new List<NordevanSolid3DEdge>();
        private IList<NordevanSolid3DPlane> planes = new List<NordevanSolid3DPlane>();

        public NordevanSolid3DBuilder()
        {
            // With 5.0, every vertex coordinate is either 0.0 or 5.0, so the cube spans 0 to 5 on
            // each axis.
            CreateCube(5.0);
        }

        #region Overrides of BuilderBase<NordevanSolid3D>

        protected override string NamePrefix => "Solid3D";

        /// <summary>
        /// ToList gives each model its own lists, so a later With call or CreateCube on this
        /// builder does not change models already built; the list elements are still the same
        /// point, edge and plane objects.
        /// </summary>
        protected override NordevanSolid3D CreateModel()
        {
            var model = new NordevanSolid3D
                            {
                                Vertices = vertices.ToList(),
                                Edges = edges.ToList(),
                                Planes = planes.ToList()
                            };
            return model;
        }
        #endregion

        /// <summary>
        /// ToList copies the caller's list, so later changes to it do not reach the builder; a null
        /// argument makes ToList throw ArgumentNullException. Edges and planes are left as they
        /// were.
        /// </summary>
        public NordevanSolid3DBuilder WithVertices(IReadOnlyList<NordevanSolid3DPoint> vertices)
        {
            this.vertices = vertices.ToList();
            return this;
        }

        public NordevanSolid3DBuilder WithEdges(IReadOnlyList<NordevanSolid3DEdge> edges)
        {
            this.edges = edges.ToList();
            return this;
        }

        public NordevanSolid3DBuilder WithPlanes(IReadOnlyList<NordevanSolid3DPlane> planes)
        {
            this.planes = planes.ToList();
            return this;
        }

        /// <summary>
        /// Overwrites all three lists, so it discards anything set earlier through WithVertices,
        /// WithEdges or WithPlanes. p0 to p3 lie at z = 0 and p4 to p7 at z = dimension; going
        /// round each group, x and y follow (0,0), (0,d), (d,d), (d,0).
        /// </summary>
        public NordevanSolid3DBuilder CreateCube(double dimension)
        {
            var p0 = new NordevanSolid3DPoint(0.0, 0.0, 0.0);
            var p1 = new NordevanSolid3DPoint(0.0, dimension, 0.0);
            var p2 = new NordevanSolid3DPoint(dimension, dimension, 0.0);
            var p3 = new NordevanSolid3DPoint(dimension, 0.0, 0.0);
            var p4 = new NordevanSolid3DPoint(0.0, 0.0, dimension);
            var p5 = new NordevanSolid3DPoint(0.0, dimension, dimension);
            var p6 = new NordevanSolid3DPoint(dimension, dimension, dimension);
            var p7 = new NordevanSolid3DPoint(dimension, 0.0, dimension);

            vertices = new List<NordevanSolid3DPoint> { p0, p1, p2, p3, p4, p5, p6, p7 };

            // Index order matters to the planes: 0 to 3 make the bottom ring p0-p1-p2-p3, 4 to 7
            // the top ring p4-p5-p6-p7, and 8 to 11 the verticals p0-p4, p1-p5, p2-p6, p3-p7.
            edges = new List<NordevanSolid3DEdge>
                        {
                            new NordevanSolid3DEdge(p0, p1), new NordevanSolid3DEdge(p1, p2), new NordevanSolid3DEdge(p2, p3),
                            new NordevanSolid3DEdge(p3, p0), new NordevanSolid3DEdge(p4, p5), new NordevanSolid3DEdge(p5, p6),
                            new NordevanSolid3DEdge(p6, p7), new NordevanSolid3DEdge(p7, p4), new NordevanSolid3DEdge(p0, p4),
                            new NordevanSolid3DEdge(p1, p5), new NordevanSolid3DEdge(p2, p6), new NordevanSolid3DEdge(p3, p7)
                        };
            // Each face lists four edge indices. For example (1, 10, 5, 9) is p1-p2, p2-p6, p5-p6
            // and p1-p5, the face at y = dimension. Every edge index appears in exactly two faces,
            // as on a closed cube.
            planes = new List<NordevanSolid3DPlane>
                         {
                             CreatePlane(0, 1, 2, 3),
                             CreatePlane(4, 5, 6, 7),
                             CreatePlane(1, 10, 5, 9),
                             CreatePlane(3, 11, 7, 8),
                             CreatePlane(0, 9, 4, 8),
                             CreatePlane(2, 11, 6, 10)
                         };

            return this;
        }

        /// <summary>
        /// Builds a plane with a single polyline whose edge indices are stored in the order given.
        /// </summary>
        private NordevanSolid3DPlane CreatePlane(int one, int two, int three, int four)
        {
            var polyline = new NordevanSolid3DPolyline();
            polyline.Edges.Add(one);
            polyline.Edges.Add(two);
            polyline.Edges.Add(three);
            polyline.Edges.Add(four);
            var plane = new NordevanSolid3DPlane();
            plane.Polylines.Add(polyline);

            return plane;
        }
    }
}
