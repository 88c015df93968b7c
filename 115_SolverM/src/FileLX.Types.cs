using System;
using System.Collections.Generic;

namespace SolverM
{
    public partial class FileLX
    {
        public partial class FreeLoad
        {
            /// <summary>
            /// The shape a free load is given in: a point (Concentrate), the outlines of CreatePolygonLoad (a rectangle
            /// from two corners, a circle, a polygon, a line) and the distributions of the free loads of the model.
            /// </summary>
            public enum polygon_type
            {
                Concentrate,
                Rectangular,
                Circle,
                Polygon,
                Line,
                vertex_pole_uniform,
                triangular_right_3_nodes,
                rectangular_rotational_3_nodes,
                circular_center_1_node
            }

            /// <summary>Where a point force lies on a surface: outside it, on a node, on an edge line, inside an element, or on the boundary (at a node or on a strip).</summary>
            public enum pozition_force
            {
                OutSide,
                Node,
                Line,
                Element,
                Boundary_node,
                Boundary_strip
            }
        }

        public partial class NodalLoad
        {
            public partial class NodalLoadBase
            {
                /// <summary>Adds a value to the load of a node in one direction (key: node, direction); loads on the same key sum up.</summary>
                public static void AddValue(int node_id, int direction, double value, SortedDictionary<Tuple<int, int>, double> nodal_load)
                {
                    var key = Tuple.Create(node_id, direction);
                    nodal_load[key] = nodal_load.TryGetValue(key, out double old) ? old + value : value;
                }
            }
        }
    }
}
