/*
 * Cuts free surface force loads at a vertical line x = split_x and defines serializable
 * surface-load types built from objects in SolverMi.XML. Split reads a load's plane points and its
 * single value or per-point values, hands them to Splitter as PointVal lists, and turns each
 * returned piece into a deep clone of the original whose points and values are rewritten through
 * reflection by member name. The constructors copy fields from the XML object, converting
 * directions, projections and node arrays with helpers from VelkaData and SolverMc.Functions.
 * Constructors that take a VelkaData use it to resolve a Rotation, and the snow load also finds or
 * registers its shape-coefficient diagram in vd.functions and records a 1-based function number.
 */
using Newtonsoft.Json.Linq;
using Serilog;
using SolverM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection.Metadata.Ecma335;
using System.Security.Permissions;
using System.Xml.Linq;
using static SolverMc.Functions;
using static SolverM.VelkaData;
namespace SolverM
{
    public partial class VelkaData
    {
        public partial class SurfaceLoad_Force_base
        {
            /// <summary>
            /// Sorts a free force load into pieces left and right of x = split_x, adding new deep
            /// clones to the two lists and leaving this instance unchanged. A load wholly on one
            /// side is cloned once. Otherwise concentrated points are placed one by one, line loads
            /// go through Splitter.SplitPolyline and rectangle or polygon loads through
            /// Splitter.SplitPolygon, and each piece becomes one load of the same concrete type.
            /// </summary>
            public void Split(double split_x, out List<SurfaceLoad_Force_base> left, out List<SurfaceLoad_Force_base> right)
            {
                // Both lists are created before any work, so a caller gets non-null lists even
                // when no piece is produced.
                left = new List<SurfaceLoad_Force_base>();
                right = new List<SurfaceLoad_Force_base>();

                List<Point_xy> points = null;
                double[] values = null;
                double? value = null;
                // Picks the splitting strategy: 0 places each point alone, 1 splits a polyline, 2
                // splits a closed outline. Rectangles and polygons share 2, so both are cut the
                // same way.
                int ffs = -1; // 0 - concentrated 1 - line 2 - rectangular

                // A switch takes the first type pattern that fits, so if any of these types derive
                // from one another, the more derived one has to come first. Uniform types fill
                // value and linear types fill values, and the later branches rely on exactly one
                // of the two being set.
                switch (this)
                {
                    case SurfaceLoad_free_concentrated_local_force b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 0;
                        break;
                    case SurfaceLoad_free_concentrated_force b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 0;
                        break;

                    case SurfaceLoad_free_line_force_local_uniform b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 1;
                        break;
                    case SurfaceLoad_free_line_force_local_linear b:
                        points = b.plane.GetPointsXY();
                        values = b.values;
                        ffs = 1;
                        break;
                    case SurfaceLoad_free_line_force_uniform b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 1;
                        break;
                    case SurfaceLoad_free_line_force_linear b:
                        points = b.plane.GetPointsXY();
                        values = b.values;
                        ffs = 1;
                        break;


                    case SurfaceLoad_free_rectangular_force_local_uniform b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_rectangular_force_local_linear b:
                        points = b.plane.GetPointsXY();
                        values = b.values;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_rectangular_force_uniform b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_rectangular_force_linear b:
                        points = b.plane.GetPointsXY();
                        values = b.values;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_polygon_force_local_uniform b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_polygon_force_uniform b:
                        points = b.plane.GetPointsXY();
                        value = b.value;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_polygon_force_local_linear b:
                        points = b.plane.GetPointsXY();
                        values = b.values;
                        ffs = 2;
                        break;
                    case SurfaceLoad_free_polygon_force_linear b:
                        points = b.plane.GetPointsXY();
                        values = b.values;
                        ffs = 2;
                        break;
                    // The node-based load classes declared below derive from
                    // SurfaceLoad_Force_base but match none of these cases, so Split throws for
                    // them.
                    default: throw new Exception($"Unsupported function for {this}!");
                }

                // A point lying exactly on split_x counts as left. With split_x = 2, points at x
                // {2, 1} are cloned to the left whole, points at x {3, 5} to the right whole, and
                // points at x {2, 3} go on to be cut.
                if (points.All(x => x.x > split_x)) // Entire right
                {
                    right.Add(DeepClone(this));
                    return;
                }
                else if (points.All(x => x.x <= split_x)) // Entire left
                {
                    left.Add(DeepClone(this));
                    return;
                }

                // Pieces are gathered here and sorted into these two lists before any clone is
                // built, so all left clones are added before any right clone.
                List<List<Splitter.PointVal>> rightNewPointValues = new();
                List<List<Splitter.PointVal>> leftNewPointValues = new();

                List<List<Splitter.PointVal>> pointVals = new();


                // For linear loads each point is paired with its own value. Zip stops at the
                // shorter sequence, so extra points or extra values are dropped without error.
                if (values != null)
                {
                    // A concentrated load is not cut. Each point becomes a one-point piece that
                    // the loop further down places on its own side.
                    if (ffs == 0)
                        pointVals.AddRange(points.Zip(values, (a, b) => new List<Splitter.PointVal>(1) { new Splitter.PointVal(a.x, a.y, b) }).ToList());
                    else if (ffs == 1)
                        pointVals.AddRange(Splitter.SplitPolyline([.. points.Zip(values, (a, b) => new Splitter.PointVal(a.x, a.y, b))], split_x));
                    else
                        pointVals.AddRange(Splitter.SplitPolygon([.. points.Zip(values, (a, b) => new Splitter.PointVal(a.x, a.y, b))], split_x));

                }
                else if (value.HasValue)
                {
                    // Uniform loads give every point the same value. If neither value nor values
                    // is set, no piece is made and both output lists stay empty.
                    if (ffs == 0)
                        pointVals.AddRange(points.Select(a => new List<Splitter.PointVal>(1) { new Splitter.PointVal(a.x, a.y, value.Value) }).ToList());
                    else if (ffs == 1)
                        pointVals.AddRange(Splitter.SplitPolyline([.. points.Select(a => new Splitter.PointVal(a.x, a.y, value.Value))], split_x));
                    else
                        pointVals.AddRange(Splitter.SplitPolygon([.. points.Select(a => new Splitter.PointVal(a.x, a.y, value.Value))], split_x));
                }


                // A piece goes right if any of its points lies strictly right of split_x, and left
                // otherwise. With split_x = 2, a piece with x {0, 1, 2} goes left and one with x
                // {2, 3, 4} goes right.
                foreach (var x in pointVals)
                {
                    if (x.Any(x => x.X > split_x))
                        rightNewPointValues.Add(x);
                    else
                        leftNewPointValues.Add(x);
                }

                // Each left piece becomes its own load: a deep clone of this load whose value data
                // and plane points are overwritten with the piece's data.
                foreach (var newPointVal in leftNewPointValues)
                {

                    // Cloning keeps type, direction and other settings of the original. Only the
                    // value data and the plane points are replaced below.
                    var b = DeepClone(this);

                    // The members are set by name through reflection, since their setters are not
                    // public. A uniform load keeps its single value. A linear load gets the Value
                    // of each piece point in order, so the count of values matches the count of
                    // new points.
                    if (value.HasValue)
                        SetObjectValueByName(b, "value", value.Value);
                    else
                        SetObjectValueByName(b, "values", newPointVal.Select(x => x.Value).ToArray());

                    // Every case makes the same call. The switch exists only to reach the plane of
                    // the concrete type, and SetPointsXY is invoked by name with the piece's X and
                    // Y.
                    switch (b)
                    {
                        case SurfaceLoad_free_concentrated_local_force a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_concentrated_force a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;

                        case SurfaceLoad_free_line_force_local_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_line_force_local_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_line_force_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_line_force_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;

                        case SurfaceLoad_free_rectangular_force_local_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_rectangular_force_local_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_rectangular_force_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_rectangular_force_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_local_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_local_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        // Cannot be reached for a type that passed the first switch, because both
                        // switches list the same types.
                        default: throw new Exception($"Unsupported function for {this}!");
                    }
                    left.Add(b);
                }


                // Builds the right-hand clones the same way as the left loop above.
                foreach (var newPointVal in rightNewPointValues)
                {

                    var b = DeepClone(this);
                    if (value.HasValue)
                        SetObjectValueByName(b, "value", value.Value);
                    else
                        SetObjectValueByName(b, "values", newPointVal.Select(x => x.Value).ToArray());


                    // Same dispatch to the concrete plane as for the left pieces.
                    switch (b)
                    {
                        case SurfaceLoad_free_concentrated_local_force a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_concentrated_force a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;

                        case SurfaceLoad_free_line_force_local_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_line_force_local_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_line_force_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_line_force_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;

                        case SurfaceLoad_free_rectangular_force_local_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_rectangular_force_local_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_rectangular_force_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_rectangular_force_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_local_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_uniform a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_local_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        case SurfaceLoad_free_polygon_force_linear a:
                            CallObjectMethodByName(a.plane, "SetPointsXY", newPointVal.Select(x => new Point_xy(x.X, x.Y)).ToList());
                            break;
                        default: throw new Exception($"Unsupported function for {this}!");
                    }
                    right.Add(b);
                }
            }

            void Split(List<Point_xy> points, double[] values, out (List<Point_xy> points, double[] values)? left, out (List<Point_xy> points, double[] values)? right)
            {
                left = null;
                right = null;

            }
        }
        /// <summary>
        /// Base type for ponding loads such as SurfaceLoad_uniform_ponding. It declares no members,
        /// so a derived class gets nothing from it but the type.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_Ponding_base
        {

        }
        /// <summary>
        /// Base type for snow loads such as SurfaceLoad_accordingInclination_snow. It has no
        /// members of its own.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_Snow_base
        {

        }
        /// <summary>
        /// This and the bases that follow are empty serializable types. They declare no members, so
        /// they can only be derived from or matched on by type.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_Multiphysics_base
        {

        }
        [Serializable()]
        public class SurfaceLoad_Temperature_base
        {

        }
        [Serializable()]
        public class SurfaceLoad_Strain_base
        {

        }
        [Serializable()]
        public class SurfaceLoad_Mass_base
        {

        }
        [Serializable()]
        public class SurfaceLoad_rotary_motion_base
        {

        }

        #region SurfaceLoad_Force_base
        /// <summary>
        /// Uniform force on a surface. Its value, direction and projection come from the XML
        /// object, and the rotation is kept only if one is given.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_uniform_force : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }

            /// <summary>
            /// NaN is only the initializer. The constructor always overwrites it with m.value.
            /// </summary>
            public double value { get; private set; } = double.NaN;

            public projection on { get; private set; }
            public Rotation rotation { get; private set; }
            public SurfaceLoad_uniform_force(SolverMi.XML.surface_load_uniform_force m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                value = m.value;
                on = ConvertProjection(m.on);
                // When the XML carries no rotation this stays null, so readers must allow for a
                // missing Rotation.
                if (m.rotation != null) rotation = Rotation.AssignRotation(m.rotation, vd);

            }
        }
        /// <summary>
        /// Uniform ponding load with an optional precipitation.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_uniform_ponding : SurfaceLoad_Ponding_base
        {

            public double precipitation { get; private set; }

            public double value { get; private set; } = double.NaN;

            public SurfaceLoad_uniform_ponding(SolverMi.XML.surface_load_uniform_ponding m)
            {
                value = m.value;
                // The XML serializer's Specified flag marks whether precipitation was present. If
                // it was not, precipitation keeps the default 0.
                if (m.precipitationSpecified) precipitation = m.precipitation;
            }
        }
        /// <summary>
        /// Snow load given by a characteristic value and a specific weight, with an optional
        /// shape-coefficient diagram that is shared through vd.functions.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_accordingInclination_snow : SurfaceLoad_Snow_base
        {
            public Function shape_coefficient_diagram { get; private set; }
            /// <summary>
            /// 1-based number of the diagram in vd.functions, or 0 when no diagram is given.
            /// </summary>
            public int? nfunction { get; private set; }
            public double value { get; private set; } = double.NaN;
            public double specific_weight { get; private set; } = double.NaN;
            /// <summary>
            /// repose_angle and cohesion stay -1 when the XML leaves them unspecified, so -1 marks
            /// a missing input.
            /// </summary>
            public double repose_angle { get; private set; } = -1;
            public double cohesion { get; private set; } = -1;
            /// <summary>
            /// Copies the snow data, then resolves the diagram to a function number. It reuses an
            /// equal function already held in vd.functions, or adds a new one.
            /// </summary>
            public SurfaceLoad_accordingInclination_snow(SolverMi.XML.surface_load_according_inclination_snow m, VelkaData vd)
            {
                // Receives through AddFunction the index of a newly added function.
                int ffs = 0;
                value = m.characteristic_load_value;
                specific_weight = m.specific_weight;
                if (m.snow_shape_coefficient_diagram != null)
                {
                    // The diagram is wrapped in a Function with linear interpolation. This object
                    // stays in shape_coefficient_diagram even when an equal function already
                    // exists.
                    shape_coefficient_diagram = new Function(m.snow_shape_coefficient_diagram, false, false, Function.function_type.Default, false, null, false, 1, Function.interpolate_type.Linear);
                    bool addFunction = true;
                    // Two functions are equal only when they have the same node count and every
                    // node has exactly the same x and y under ==, so values that differ only by
                    // rounding count as different. The loop does not stop at a match, so with
                    // several equal functions the last one decides.
                    foreach (var f in vd.functions.function)
                    {
                        if (f.nodes.Count != shape_coefficient_diagram.nodes.Count) continue;
                        int same = 0;
                        for (int i = 0; i < f.nodes.Count; i++)
                            if (f.nodes[i].x == shape_coefficient_diagram.nodes[i].x &&
                                f.nodes[i].y == shape_coefficient_diagram.nodes[i].y)
                                same++;
                        if (same == shape_coefficient_diagram.nodes.Count)
                        {
                            addFunction = false;
                            // IndexOf is 0-based and the stored number is 1-based. If the second
                            // function in the list matches, IndexOf gives 1 and nfunction becomes
                            // 2.
                            nfunction = vd.functions.function.IndexOf(f) + 1;
                        }
                    }
                    if (addFunction)
                    {
                        // No equal function was found, so the diagram is registered. The ffs value
                        // returned through ref plus one gives the same 1-based numbering as above.
                        vd.functions.AddFunction(shape_coefficient_diagram, ref ffs);
                        nfunction = ffs + 1;
                    }
                }
                else
                {
                    // 0 can never collide with a real function number, because those start at 1.
                    nfunction = 0;
                }
                if (m.repose_angleSpecified) repose_angle = m.repose_angle;
                if (m.cohesionSpecified) cohesion = m.cohesion;

            }
        }
        /// <summary>
        /// Uniform force in local axes. It has no projection or rotation, unlike
        /// SurfaceLoad_uniform_force.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_uniform_force_local : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }

            public double value { get; private set; } = double.NaN;

            public SurfaceLoad_uniform_force_local(SolverMi.XML.surface_load_uniform_local_force m)
            {
                direction = ConvertDirection(m.direction);
                value = m.value;
            }
        }
        /// <summary>
        /// Linear force defined by three nodes with their values. It keeps a projection and an
        /// optional rotation.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_linear_force_3nodes : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }

            /// <summary>
            /// Starts as an empty array. The constructor replaces it with m.values.
            /// </summary>
            public double[] values { get; private set; } = { };

            public int[] nodes { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; }
            public SurfaceLoad_linear_force_3nodes(SolverMi.XML.surface_load_linear_3nodes_force m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                // The node numbers come from the XML's unsigned array through ConvertUintArray.
                nodes = ConvertUintArray(m.nodes);
                on = ConvertProjection(m.on);
                if (m.rotation != null) rotation = Rotation.AssignRotation(m.rotation, vd);

            }
        }
        /// <summary>
        /// Local-axis form of the three-node linear force, with no projection or rotation.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_linear_force_3nodes_local : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }

            public double[] values { get; private set; } = { };

            public int[] nodes { get; private set; }

            public SurfaceLoad_linear_force_3nodes_local(SolverMi.XML.surface_load_linear_3nodes_local_force m)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                nodes = ConvertUintArray(m.nodes);

            }
        }
        /// <summary>
        /// Linear force with an extra direction, linear_in, besides the load direction. It keeps a
        /// projection and an optional rotation.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_linear_force : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }
            public direction? linear_in { get; private set; }

            public double[] values { get; private set; } = { };

            public int[] nodes { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; }
            public SurfaceLoad_linear_force(SolverMi.XML.surface_load_linear_in_force m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                linear_in = ConvertDirection(m.linear_in);
                values = m.values;
                nodes = ConvertUintArray(m.nodes);
                on = ConvertProjection(m.on);
                if (m.rotation != null) rotation = Rotation.AssignRotation(m.rotation, vd);

            }
        }
        /// <summary>
        /// Local-axis form of the linear_in force, with no projection or rotation.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_linear_force_local : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }
            public direction? linear_in { get; private set; }

            public double[] values { get; private set; } = { };

            public int[] nodes { get; private set; }

            public SurfaceLoad_linear_force_local(SolverMi.XML.surface_load_linear_in_local_force m)
            {
                direction = ConvertDirection(m.direction);
                linear_in = ConvertDirection(m.linear_in);
                values = m.values;
                nodes = ConvertUintArray(m.nodes);

            }
        }
        /// <summary>
        /// Radial force with optional axis points, values and nodes. It keeps a projection and an
        /// optional rotation.
        /// </summary>
        [Serializable()]
        public class SurfaceLoad_radial_force : SurfaceLoad_Force_base
        {
            public direction? direction { get; private set; }

            /// <summary>
            /// Both axis points are null unless the XML gives both of them.
            /// </summary>
            public double[] axisnode1 { get; private set; }
            public double[] axisnode2 { get; private set; }

            /// <summary>
            /// Unlike the other classes here, this has no initializer. It holds whatever m.values
            /// is, null included.
            /// </summary>
            public double[] values { get; private set; }

            public int[] nodes { get; private set; }

            public projection on { get; private set; }
            public Rotation rotation { get; private set; }

            public SurfaceLoad_radial_force(SolverMi.XML.surface_load_radial_force m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                // The axis is taken only as a pair. If just one axis node is present, both stay
                // null.
                if (m.axisnode1 != null && m.axisnode2 != null)
                {
                    axisnode1 = ConvertPoint(m.axisnode1);
                    axisnode2 = ConvertPoint(m.axisnode2);
                }
                values = m.values;
                nodes = ConvertUintArray(m.nodes);
                on = ConvertProjection(m.on);
                if (m.rotation != null) rotation = Rotation.AssignRotation(m.rotation, vd);

            }
        }
        #endregion
    }
}
