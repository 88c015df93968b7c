/*
 * Gathers the force components of a surface load into one list, built from a surface_force or a
 * free_load XML description, or taken from a list the caller supplies. Each XML array is read in a
 * fixed order and each entry becomes one component. The exception is the two variable line-force
 * arrays, whose entries are expanded into one linear piece per interval between consecutive
 * distances. Components whose constructors need model context receive the shared VelkaData. The
 * resulting list is what the moving-load routines on the base class walk over, clear and refill.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
public partial class VelkaData
    {
    [Serializable]
    public class SurfaceLoad_Force : SurfaceLoad_base
        {
        /// <summary>
        /// Components in construction order. The setter is private, but the list itself is mutable,
        /// and the base class's split routine clears and refills it on cloned copies.
        /// </summary>
        public List<SurfaceLoad_Force_base> components { get; private set; } = new List<SurfaceLoad_Force_base>();
        /// <summary>
        /// Optional x and y multiplier pair. Only the list-taking constructor sets it; both XML
        /// constructors leave it null.
        /// </summary>
        public (double x, double y)? infl_multiplier;

        /// <summary>
        /// Reads the ten surface_force arrays in a fixed order, the global variant of each kind
        /// before its local variant, so components come out grouped by kind. An absent array
        /// contributes nothing, and an input with all arrays null leaves the list empty.
        /// </summary>
        public SurfaceLoad_Force (SolverMi.XML.surface_force mf, VelkaData vd)
            {
            if (mf.uniform_force != null)
                {
                for (int i = 0; i < mf.uniform_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_uniform_force(mf.uniform_force[i], vd));
                    }
                }

            if (mf.uniform_local_force != null)
                {
                for (int i = 0; i < mf.uniform_local_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_uniform_force_local(mf.uniform_local_force[i]));
                    }
                }

            if (mf.linear_3nodes_force != null)
                {
                for (int i = 0; i < mf.linear_3nodes_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_linear_force_3nodes(mf.linear_3nodes_force[i], vd));
                    }
                }

            if (mf.linear_3nodes_local_force != null)
                {
                for (int i = 0; i < mf.linear_3nodes_local_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_linear_force_3nodes_local(mf.linear_3nodes_local_force[i]));
                    }
                }

            if (mf.linear_in_force != null)
                {
                for (int i = 0; i < mf.linear_in_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_linear_force(mf.linear_in_force[i], vd));
                    }
                }

            if (mf.linear_in_local_force != null)
                {
                for (int i = 0; i < mf.linear_in_local_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_linear_force_local(mf.linear_in_local_force[i]));
                    }
                }

            if (mf.radial_force != null)
                {
                for (int i = 0; i < mf.radial_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_radial_force(mf.radial_force[i], vd));
                    }
                }

            if (mf.radial_local_force != null)
                {
                for (int i = 0; i < mf.radial_local_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_radial_force_local(mf.radial_local_force[i]));
                    }
                }

            if (mf.variable_force != null)
                {
                for (int i = 0; i < mf.variable_force.Length; i++)
                    {
                    // Both variable variants receive vd, unlike the other local kinds read by this
                    // constructor.
                    components.Add(new SurfaceLoad_force_variable(mf.variable_force[i], vd));
                    }
                }

            if (mf.variable_local_force != null)
                {
                for (int i = 0; i < mf.variable_local_force.Length; i++)
                    {
                    components.Add(new SurfaceLoad_force_variable_local(mf.variable_local_force[i], vd));
                    }
                }
            }

        /// <summary>
        /// Reads the free_load arrays for concentrated, line, rectangular, circular and polygon
        /// loads and appends one component per entry in array order. The two variable line arrays
        /// are the exception: each of their entries is expanded into several linear segments. An
        /// exception thrown for a malformed variable entry aborts the whole constructor.
        /// </summary>
        public SurfaceLoad_Force(SolverMi.XML.free_load mf, VelkaData vd)
            {
            // Within the concentrated, line, rectangular and circular groups the local arrays are
            // read before the global ones, so local components precede global ones of the same
            // shape.
            if (mf.concentrated_local_force_moment != null)
                {
                for (int i = 0; i < mf.concentrated_local_force_moment.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_concentrated_local_force(mf.concentrated_local_force_moment[i]));
                    }
                }

            if (mf.concentrated_force_moment != null)
                {
                for (int i = 0; i < mf.concentrated_force_moment.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_concentrated_force(mf.concentrated_force_moment[i], vd));
                    }
                }

            if (mf.line_force_local_uniform != null)
                {
                for (int i = 0; i < mf.line_force_local_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_line_force_local_uniform(mf.line_force_local_uniform[i]));
                    }
                }

            if (mf.line_force_local_linear != null)
                {
                for (int i = 0; i < mf.line_force_local_linear.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_line_force_local_linear(mf.line_force_local_linear[i]));
                    }
                }

            if (mf.line_force_local_variable != null)
                {
                for (int i = 0; i < mf.line_force_local_variable.Length; i++)
                    {
                    // A variable entry is piecewise. Its distances are turned into planes by
                    // Plane.Create, and its values are paired with consecutive breakpoints.
                    var temp = mf.line_force_local_variable[i];

                    direction temp_dir = ConvertDirection(temp.direction);
                    double[] torque = ConvertDoubleArray(temp.values);
                    double[] distances = ConvertDoubleArray(temp.distances);
                    distance_type dt = ConvertDistanceType(temp.type);

                    // if it is different, we have a problem
                    List<Plane> test = Plane.Create(temp.plane, distances, dt);

                    // Plane.Create must yield exactly one plane per interval, which is one fewer
                    // than the number of values. For example, three values need two planes; any
                    // other count throws before anything from this entry is added.
                    if (test.Count != torque.Length - 1)
                        {
                        throw new Exception("Wrong input in line_force_variable");
                        }

                    // Segment j-1 gets the values at its two ends. With values [1, 3, 4] and two
                    // planes, the loop adds a segment on plane 0 with (1, 3) and one on plane 1
                    // with (3, 4), so neighbouring segments share the middle value.
                    for (int j = 1; j < distances.Length; j++)
                        {
                        components.Add(new SurfaceLoad_free_line_force_local_linear(test[j - 1], temp_dir, new double[] { torque[j - 1], torque[j] }, vd));
                        }
                    }
                }

            if (mf.line_force_uniform != null)
                {
                for (int i = 0; i < mf.line_force_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_line_force_uniform(mf.line_force_uniform[i], vd));
                    }
                }

            if (mf.line_force_linear != null)
                {
                for (int i = 0; i < mf.line_force_linear.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_line_force_linear(mf.line_force_linear[i], vd));
                    }
                }

            // Same expansion as the local variable variant, but each segment also carries a
            // projection and an optional rotation.
            if (mf.line_force_variable != null)
                {
                for (int i = 0; i < mf.line_force_variable.Length; i++)
                    {
                    SolverMi.XML.line_force_variable_type temp = mf.line_force_variable[i];

                    direction temp_dir = ConvertDirection(temp.direction);
                    double[] torque = ConvertDoubleArray(temp.values);
                    double[] distances = ConvertDoubleArray(temp.distances);
                    distance_type dt = ConvertDistanceType(temp.type);
                    projection on = ConvertProjection(temp.on);

                    Rotation rot = null;
                    // When the entry has no rotation, rot stays null and every segment of this
                    // entry is built with a null rotation.
                    if (temp.rotation != null)
                        {
                        rot = Rotation.AssignRotation(temp.rotation, vd);
                        }

                    // if it is different, we have a problem
                    List<Plane> test = Plane.Create(temp.plane, distances, dt);

                    // The counts are read from the raw XML arrays of the same entry that temp
                    // refers to, so the rule matches the local variant: the planes must number one
                    // fewer than the values.
                    if (test.Count != mf.line_force_variable[i].values.Length - 1)
                        {
                        throw new Exception("Wrong input in line_force_variable");
                        }

                    // All segments of one entry share the same direction, projection and rotation
                    // objects; only the plane and the two end values differ.
                    for (int j = 1; j < mf.line_force_variable[i].distances.Length; j++)
                        {
                        components.Add(new SurfaceLoad_free_line_force_linear(test[j - 1], temp_dir, new double[] { torque[j - 1], torque[j] }, on, rot, vd));
                        }
                    }
                }


            // Rectangular, circular and polygon arrays follow, one component per entry. Among
            // these, every local kind except the variable rectangle is built without vd.
            if (mf.rectangular_force_local_uniform != null)
                {
                for (int i = 0; i < mf.rectangular_force_local_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_rectangular_force_local_uniform(mf.rectangular_force_local_uniform[i]));
                    }
                }
            if (mf.rectangular_force_local_linear != null)
                {
                for (int i = 0; i < mf.rectangular_force_local_linear.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_rectangular_force_local_linear(mf.rectangular_force_local_linear[i]));
                    }
                }

            if (mf.rectangular_force_local_variable != null)
                {
                for (int i = 0; i < mf.rectangular_force_local_variable.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_rectangular_force_local_variable(mf.rectangular_force_local_variable[i], vd));
                    }
                }

            if (mf.rectangular_force_uniform != null)
                {
                for (int i = 0; i < mf.rectangular_force_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_rectangular_force_uniform(mf.rectangular_force_uniform[i], vd));
                    }
                }

            if (mf.rectangular_force_linear != null)
                {
                for (int i = 0; i < mf.rectangular_force_linear.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_rectangular_force_linear(mf.rectangular_force_linear[i], vd));
                    }
                }

            if (mf.rectangular_force_variable != null)
                {
                for (int i = 0; i < mf.rectangular_force_variable.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_rectangular_force_variable(mf.rectangular_force_variable[i], vd));
                    }
                }

            if (mf.circular_force_local_uniform != null)
                {
                for (int i = 0; i < mf.circular_force_local_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_circular_force_local_uniform(mf.circular_force_local_uniform[i]));
                    }
                }

            if (mf.circular_force_local_linear != null)
                {
                for (int i = 0; i < mf.circular_force_local_linear.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_circular_force_local_linear(mf.circular_force_local_linear[i]));
                    }
                }

            if (mf.circular_force_uniform != null)
                {
                for (int i = 0; i < mf.circular_force_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_circular_force_uniform(mf.circular_force_uniform[i], vd));
                    }
                }

            if (mf.circular_force_linear != null)
                {
                for (int i = 0; i < mf.circular_force_linear.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_circular_force_linear(mf.circular_force_linear[i], vd));
                    }
                }


            if (mf.polygon_force_local_uniform != null)
                {
                for (int i = 0; i < mf.polygon_force_local_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_polygon_force_local_uniform(mf.polygon_force_local_uniform[i]));
                    }
                }

            if (mf.polygon_force_local_linear_3nodes != null)
                {
                for (int i = 0; i < mf.polygon_force_local_linear_3nodes.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_polygon_force_local_linear_3nodes(mf.polygon_force_local_linear_3nodes[i]));
                    }
                }


            if (mf.polygon_force_linear_3nodes != null)
                {
                for (int i = 0; i < mf.polygon_force_linear_3nodes.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_polygon_force_linear_3nodes(mf.polygon_force_linear_3nodes[i], vd));
                    }
                }

            if (mf.polygon_force_uniform != null)
                {
                for (int i = 0; i < mf.polygon_force_uniform.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_polygon_force_uniform(mf.polygon_force_uniform[i], vd));
                    }
                }

            if (mf.polygon_force_local_linear_in != null)
                {
                for (int i = 0; i < mf.polygon_force_local_linear_in.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_polygon_force_local_linear(mf.polygon_force_local_linear_in[i]));
                    }
                }

            // Unlike the other global kinds in this constructor, the linear_in polygon is built
            // without vd.
            if (mf.polygon_force_linear_in != null)
                {
                for (int i = 0; i < mf.polygon_force_linear_in.Length; i++)
                    {
                    components.Add(new SurfaceLoad_free_polygon_force_linear(mf.polygon_force_linear_in[i]));
                    }
                }
            }

        /// <summary>
        /// Wraps a caller-built list. The list object itself is stored, not a copy, so later
        /// changes through either reference affect both. A null list keeps the empty list from the
        /// initializer, and the multiplier is stored as given, null by default.
        /// </summary>
        public SurfaceLoad_Force (List<SurfaceLoad_Force_base> components,  (double x, double y)? infl_multiplier = null)
            {
            if (components != null)
                {
                this.components = components;
                }
            this.infl_multiplier = infl_multiplier;
            }
        }
    }
}
