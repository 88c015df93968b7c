/*
 * Turns parsed XML definitions of solid loads, form-finding targets and projection planes into
 * serializable objects that keep only the values the code copies or converts. Plane is the shared
 * base: its static Create overloads choose a concrete subtype from the XML node type, and its
 * instance methods branch on the runtime subtype with type-pattern switches. Plane_xy, Plane_yz
 * and Plane_xz hold point lists in their own coordinate pair. Plane_definable_with_limit keeps xy
 * points plus a rotation, projection mode and optional interval. Transform, SetPoints and Point
 * Set calls change planes and points in place, and GetDefinablePlane and GetPointsXY hand out the
 * existing point lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class SolidLoad_strain_uniform : SolidLoad_Strain_base
        {
            /// <summary>
            /// Copies the three uniform strain components straight from the XML element into the
            /// fields inherited from SolidLoad_Strain_base.
            /// </summary>
            public SolidLoad_strain_uniform(SolverMi.XML.solid_load_uniform_strain m)
            {
                epsilon_x = m.epsilon_x;
                epsilon_y = m.epsilon_y;
                epsilon_z = m.epsilon_z;
            }
        }

        [Serializable]
        public class SolidLoad_strain_linear : SolidLoad_Strain_base
        {
            /// <summary>
            /// Null when the XML gives no direction, since the property is nullable; the value
            /// comes from ConvertDirection.
            /// </summary>
            public direction? linear_in { get; private set; }
            public int[] nodes { get; private set; }
            /// <summary>
            /// The empty-array initialisers only apply until the constructor runs, which replaces
            /// them with the XML arrays, so a missing XML array leaves the property null rather
            /// than empty.
            /// </summary>
            public double[] epsilons_x { get; private set; } = new double[0];
            public double[] epsilons_y { get; private set; } = new double[0];
            public double[] epsilons_z { get; private set; } = new double[0];

            public SolidLoad_strain_linear(SolverMi.XML.solid_load_linear_in_strain m)
            {
                linear_in = ConvertDirection(m.linear_in);
                // The arrays are assigned by reference, so this load and the XML object share the
                // same strain arrays.
                epsilons_x = m.epsilons_x;
                epsilons_y = m.epsilons_y;
                epsilons_z = m.epsilons_z;
                // Node ids are converted with ConvertUintArray, passing false as its second
                // argument.
                nodes = ConvertUintArray(m.nodes, false);
            }
        }

        [Serializable]
        public class SolidLoad_mass_uniform_global : SolidLoad_Mass_base
        {
            public direction effect_direction { get; private set; }
            /// <summary>
            /// NaN marks the value as unset before the constructor assigns it.
            /// </summary>
            public double value { get; private set; } = double.NaN;

            public SolidLoad_mass_uniform_global(SolverMi.XML.solid_load_uniform_global_mass m)
            {
                effect_direction = ConvertDirection(m.effect_direction);
                value = m.value;
            }
        }

        [Serializable]
        public class Solid_rotary_motion_base : SolidLoad_rotary_motion_base
        {
            public double[] axisnode1 { get; private set; }
            public double[] axisnode2 { get; private set; }
            public double[] velocity { get; private set; }
            public double[] acceleration { get; private set; }

            /// <summary>
            /// Both axis nodes go through ConvertPoint, and the velocity and acceleration arrays go
            /// through ConvertDoubleArray.
            /// </summary>
            public Solid_rotary_motion_base(SolverMi.XML.member_load_rotary_motion m)
            {
                axisnode1 = ConvertPoint(m.axisnode1);
                axisnode2 = ConvertPoint(m.axisnode2);
                velocity = ConvertDoubleArray(m.velocity);
                acceleration = ConvertDoubleArray(m.acceleration);
            }
        }

        /// <summary>
        /// Collects the form-finding targets of one load as a flat list of tagged values.
        /// </summary>
        [Serializable]
        public class SolidLoad_Formfinding : SolidLoad_base
        {
            /// <summary>
            /// Order is fixed by the constructor: every volume increment first, then resulting
            /// volumes, then overpressure increments, then resulting overpressures, each group in
            /// XML order.
            /// </summary>
            public List<SolidLoad_Formfinding_base> components { get; private set; } = new List<SolidLoad_Formfinding_base>();

            /// <summary>
            /// Each of the four XML arrays is optional and skipped when null. For example, two
            /// volume_increment entries and one resulting_overpressure entry give three components,
            /// tagged VolumeIncrement, VolumeIncrement and ResultingOverpressure.
            /// </summary>
            public SolidLoad_Formfinding(SolverMi.XML.solid_form_finding mp, ref VelkaData VD)
            {
                if (mp.volume_increment != null)
                {
                    for (int i = 0; i < mp.volume_increment.Length; i++)
                        components.Add(new SolidLoad_formfinding_vol(mp.volume_increment[i].value, load_type.VolumeIncrement));
                }
                if (mp.resulting_volume != null)
                {
                    for (int i = 0; i < mp.resulting_volume.Length; i++)
                        components.Add(new SolidLoad_formfinding_vol(mp.resulting_volume[i].value, load_type.ResultingVolume));
                }
                if (mp.overpressure_increment != null)
                {
                    for (int i = 0; i < mp.overpressure_increment.Length; i++)
                        components.Add(new SolidLoad_formfinding_vol(mp.overpressure_increment[i].value, load_type.OverpressureIncrement));
                }
                if (mp.resulting_overpressure != null)
                {
                    for (int i = 0; i < mp.resulting_overpressure.Length; i++)
                        components.Add(new SolidLoad_formfinding_vol(mp.resulting_overpressure[i].value, load_type.ResultingOverpressure));
                }
            }

            /// <summary>
            /// The explicit numbers fix each tag's integer value no matter how the members are
            /// ordered.
            /// </summary>
            public enum load_type
            {
                VolumeIncrement = 0,
                ResultingVolume = 1,
                OverpressureIncrement = 2,
                ResultingOverpressure = 3,
            }
        }

        /// <summary>
        /// Empty common base so that components can hold any kind of form-finding item.
        /// </summary>
        [Serializable]
        public class SolidLoad_Formfinding_base
        {
            public SolidLoad_Formfinding_base()
            {
            }
        }

        /// <summary>
        /// One class serves all four load_type tags, volume and overpressure alike, and only the
        /// tag tells them apart.
        /// </summary>
        [Serializable]
        public class SolidLoad_formfinding_vol : SolidLoad_Formfinding_base
        {
            public SolidLoad_Formfinding.load_type load_type { get; private set; }
            /// <summary>
            /// NaN until the constructor stores the given value.
            /// </summary>
            public double value { get; private set; } = double.NaN;

            public SolidLoad_formfinding_vol(double value, SolidLoad_Formfinding.load_type type)
            {
                this.value = value;
                load_type = type;
            }
        }

        [Serializable]
        public class Plane
        {
            /// <summary>
            /// Maps each XML plane type onto its matching class; any other projection_plane_base
            /// subtype throws.
            /// </summary>
            public static Plane Create(SolverMi.XML.projection_plane_base p)
            {
                switch (p)
                {
                    case SolverMi.XML.plane_xy xy:
                        return new Plane_xy(xy);
                    case SolverMi.XML.plane_yz yz:
                        return new Plane_yz(yz);
                    case SolverMi.XML.plane_xz xz:
                        return new Plane_xz(xz);
                    case SolverMi.XML.plane_definable definable:
                        return new Plane_definable_with_limit(definable);
                    default:
                        throw new Exception("Unknown plane \"" + p.ToString() + "\"!");
                }
            }

            /// <summary>
            /// An array of xy points always gives a Plane_xy.
            /// </summary>
            public static Plane Create(SolverMi.XML.point_xy[] p)
            {
                return new Plane_xy(p);
            }

            /// <summary>
            /// Expresses any plane as a Plane_definable_with_limit so callers can treat every plane
            /// the same way. The result has Element projection and null limit and interval, because
            /// the explicit nulls override the field defaults.
            /// </summary>
            public Plane GetDefinablePlane()
            {
                switch (this)
                {
                    // The new plane takes the same point list object, so later edits to either
                    // plane's points show up in both.
                    case Plane_xy xy:
                        return new Plane_definable_with_limit(xy.points, null, projection.Element, null, null);
                    case Plane_xz xz:
                        // Each xz point becomes an xy point (x, z). The plane also gets a rotation
                        // built from Rodrigues axis (1,0,0) and angle -90 with a zero
                        // three-element vector.
                        return new Plane_definable_with_limit(
                            xz.points.Select(x => new Point_xy(x.x, x.z)).ToList(),
                            new Quaternion(0, Functions.Quaternion.FromRodrigues(1d, 0d, 0d, -90d, true), new double[3]),
                            projection.Element, null, null);
                    // Each yz point becomes an xy point with z as its first coordinate and y as
                    // its second. The rotation is built from Rodrigues axis (0,1,0) and angle 90.
                    case Plane_yz yz:
                        return new Plane_definable_with_limit(
                            yz.points.Select(x => new Point_xy(x.z, x.y)).ToList(),
                            new Quaternion(0, Functions.Quaternion.FromRodrigues(0d, 1d, 0d, 90d, true), new double[3]),
                            projection.Element, null, null);
                    // An existing definable plane is returned as it is, not copied.
                    case Plane_definable_with_limit definable:
                        return definable;
                    default:
                        throw new Exception("Unsupported plane type = " + ToString());
                }
            }

            /// <summary>
            /// Returns true when a rotation would tilt the plane away from its own orientation. A
            /// null rotation counts as in-plane.
            /// </summary>
            public bool IsRandomAngleOutOfPlane(Functions.Quaternion rotation)
            {
                bool result = false;
                if (rotation != null)
                {
                    var rodrigues = rotation.GetRodrigues();
                    double angle = rodrigues.Item1;
                    double[] axis = rodrigues.Item2;
                    // The angle is converted to degrees, and any angle more than half a degree
                    // away from a multiple of 90 counts as out of plane. For example, 30 degrees
                    // gives a remainder of 30 and so true, while 180 degrees gives 0 and goes on
                    // to the axis check.
                    result = Math.Abs(Math.IEEERemainder(angle * (180d / Math.PI), 90d)) > 0.5;
                    // The axis check runs only for multiples of 90 that are not close to zero,
                    // where close means under PI/360, half a degree. A near-zero rotation stays
                    // false.
                    if (!result && !(Math.Abs(angle) < Math.PI / 360d))
                    {
                        switch (this)
                        {
                            // A quarter-turn multiple keeps the xy plane only if it turns about z,
                            // so any x or y axis component above 1e-6 marks it as out of plane.
                            case Plane_xy _:
                                result = Math.Abs(axis[0]) > 1e-06 || Math.Abs(axis[1]) > 1e-06;
                                break;
                            case Plane_yz _:
                                result = Math.Abs(axis[1]) > 1e-06 || Math.Abs(axis[2]) > 1e-06;
                                break;
                            case Plane_xz _:
                                result = Math.Abs(axis[0]) > 1e-06 || Math.Abs(axis[2]) > 1e-06;
                                break;
                            // For a definable plane, every non-zero quarter-turn multiple counts
                            // as out of plane without looking at the axis.
                            case Plane_definable_with_limit _:
                                result = true;
                                break;
                            default:
                                throw new Exception("Unknown plane \"" + ToString() + "\"!");
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Cuts a two-node line in the plane into consecutive segments at the given distances
            /// and returns one plane per segment. Each plane subtype fills only its own two
            /// coordinates of start and end, and the third stays 0.
            /// </summary>
            public static List<Plane> Create(SolverMi.XML.projection_plane_base p, double[] distances, distance_type dis_type)
            {
                List<Plane> planes = new List<Plane>();
                // The count error is raised after the switch, so an unknown plane type still
                // throws its own message first.
                bool wrongNodeCount = false;
                double[] start = new double[3];
                double[] end = new double[3];

                switch (p)
                {
                    case SolverMi.XML.plane_xy xy:
                        if (xy.node.Length == 2)
                        {
                            start[0] = xy.node[0].x;
                            start[1] = xy.node[0].y;
                            end[0] = xy.node[1].x;
                            end[1] = xy.node[1].y;
                        }
                        else
                            wrongNodeCount = true;
                        break;
                    case SolverMi.XML.plane_yz yz:
                        if (yz.node.Length == 2)
                        {
                            start[1] = yz.node[0].y;
                            start[2] = yz.node[0].z;
                            end[1] = yz.node[1].y;
                            end[2] = yz.node[1].z;
                        }
                        else
                            wrongNodeCount = true;
                        break;
                    case SolverMi.XML.plane_xz xz:
                        if (xz.node.Length == 2)
                        {
                            start[0] = xz.node[0].x;
                            start[2] = xz.node[0].z;
                            end[0] = xz.node[1].x;
                            end[2] = xz.node[1].z;
                        }
                        else
                            wrongNodeCount = true;
                        break;
                    case SolverMi.XML.plane_definable definable:
                        // Definable planes read their line from the node x and y values.
                        if (definable.node.Length == 2)
                        {
                            start[0] = definable.node[0].x;
                            start[1] = definable.node[0].y;
                            end[0] = definable.node[1].x;
                            end[1] = definable.node[1].y;
                        }
                        else
                            wrongNodeCount = true;
                        break;
                    default:
                        throw new Exception("Unknown plane \"" + p.ToString() + "\"!");
                }

                if (wrongNodeCount)
                    throw new Exception("Line load must have 2 nodes!");

                // Functions.CalcDistance gives the length used to turn metre distances into
                // fractions.
                double length = Functions.CalcDistance(start, end);
                double[] relative = null;
                // Percentage values pass on unchanged, while metre values are multiplied by
                // 1/length. For example, a length of 5 with distances {0, 2, 5} becomes {0, 0.4,
                // 1}.
                if (dis_type == distance_type.Percentage)
                    relative = distances;
                else if (dis_type == distance_type.Meters)
                    relative = Functions.MultiplyVector(1d / length, distances);

                // Functions.LinearInterpolation gives one point between start and end for each
                // relative distance, in input order.
                List<double[]> points = new List<double[]>();
                foreach (double distance in relative)
                    points.Add(Functions.LinearInterpolation(start, end, distance));

                // Neighbouring points pair up into segments, so n distances give n-1 planes. For
                // example, three distances give two planes, and one distance gives an empty list.
                for (int i = 1; i < points.Count; i++)
                {
                    List<double[]> segment = new List<double[]>() { points[i - 1], points[i] };
                    switch (p)
                    {
                        case SolverMi.XML.plane_xy _:
                            planes.Add(new Plane_xy(segment));
                            break;
                        case SolverMi.XML.plane_yz _:
                            planes.Add(new Plane_yz(segment));
                            break;
                        case SolverMi.XML.plane_xz _:
                            planes.Add(new Plane_xz(segment));
                            break;
                        // Each segment plane of a definable source gets that source's projection,
                        // rotation and interval again through the two-argument constructor.
                        case SolverMi.XML.plane_definable definable:
                            planes.Add(new Plane_definable_with_limit(definable, segment));
                            break;
                        default:
                            throw new Exception("Unknown plane \"" + p.ToString() + "\"!");
                    }
                }
                return planes;
            }

            /// <summary>
            /// Changes this plane in place. Axis-aligned planes have each point rotated and then
            /// moved, while a definable plane has its points moved or its stored rotation replaced.
            /// </summary>
            public void Transform(Functions.Quaternion rotation, double[] vector)
            {
                // With neither argument there is nothing to do. Past this line, whenever rotation
                // is null the vector is non-null, so the translate-only branches can index it.
                if (rotation == null && vector == null)
                    return;

                switch (this)
                {
                    case Plane_xy xy:
                        for (int i = 0; i < xy.points.Count; i++)
                        {
                            // For a pure translation, only the two vector components that belong
                            // to this plane's axes are added.
                            if (rotation == null)
                            {
                                xy.points[i].Set(xy.points[i].x + vector[0], xy.points[i].y + vector[1]);
                            }
                            else
                            {
                                // The point is lifted to 3D with 0 for the missing axis, rotated,
                                // and shifted by the vector when one is given.
                                double[] v = Functions.Quaternion.QuaternionXVectorXQuaternionInverse(rotation, xy.points[i].x, xy.points[i].y, 0d);
                                if (vector != null)
                                    v = Functions.VectorSum(v, vector);
                                // The z result is dropped, so a rotation that tilts the plane
                                // flattens the points back onto xy. IsRandomAngleOutOfPlane can
                                // detect that case first.
                                xy.points[i].Set(v[0], v[1]);
                            }
                        }
                        return;
                    case Plane_yz yz:
                        for (int i = 0; i < yz.points.Count; i++)
                        {
                            if (rotation == null)
                            {
                                yz.points[i].Set(yz.points[i].y + vector[1], yz.points[i].z + vector[2]);
                            }
                            else
                            {
                                double[] v = Functions.Quaternion.QuaternionXVectorXQuaternionInverse(rotation, 0d, yz.points[i].y, yz.points[i].z);
                                if (vector != null)
                                    v = Functions.VectorSum(v, vector);
                                // Only y and z are kept, and the x produced by the rotation is
                                // dropped.
                                yz.points[i].Set(v[1], v[2]);
                            }
                        }
                        return;
                    case Plane_xz xz:
                        for (int i = 0; i < xz.points.Count; i++)
                        {
                            if (rotation == null)
                            {
                                xz.points[i].Set(xz.points[i].x + vector[0], xz.points[i].z + vector[2]);
                            }
                            else
                            {
                                double[] v = Functions.Quaternion.QuaternionXVectorXQuaternionInverse(rotation, xz.points[i].x, 0d, xz.points[i].z);
                                if (vector != null)
                                    v = Functions.VectorSum(v, vector);
                                // Only x and z are kept, and the y produced by the rotation is
                                // dropped.
                                xz.points[i].Set(v[0], v[2]);
                            }
                        }
                        return;
                    // A definable plane keeps its points in its own local xy frame. A pure
                    // translation shifts them, but a rotation is folded into the stored rotation
                    // and the points are left unchanged.
                    case Plane_definable_with_limit definable:
                        if (rotation == null)
                        {
                            for (int i = 0; i < definable.points.Count; i++)
                                definable.points[i].Set(definable.points[i].x + vector[0], definable.points[i].y + vector[1]);
                            return;
                        }
                        // When the plane already has a rotation, its quaternion is combined with
                        // the new rotation through Functions.Quaternion.Multiplication, with the
                        // existing rotation as the first operand.
                        Functions.Quaternion q = definable.rotation == null
                            ? rotation
                            : Functions.Quaternion.Multiplication(definable.rotation.GetQuaternion(), rotation);
                        // The combined quaternion is conjugated before storage, and the
                        // translation vector, which may be null, is stored with it.
                        q = q.Conjugate();
                        definable.SetRotation(new Quaternion(0, q.x, q.y, q.z, q.w, vector));
                        return;
                    default:
                        throw new Exception("Unknown plane \"" + ToString() + "\"!");
                }
            }

            /// <summary>
            /// Returns the smallest and largest x over the points. LINQ Min and Max throw
            /// InvalidOperationException when the list is empty.
            /// </summary>
            public (double, double) GetLenghtX()
            {
                switch (this)
                {
                    case Plane_xy xy:
                        return (xy.points.Min(x => x.x), xy.points.Max(x => x.x));
                    // A yz plane has no x coordinate, so it reports a zero span.
                    case Plane_yz _:
                        return (0d, 0d);
                    case Plane_xz xz:
                        return (xz.points.Min(x => x.x), xz.points.Max(x => x.x));
                    case Plane_definable_with_limit definable:
                        return (definable.points.Min(x => x.x), definable.points.Max(x => x.x));
                    default:
                        throw new Exception("Unknown plane \"" + ToString() + "\"!");
                }
            }

            /// <summary>
            /// Returns the live point list rather than a copy, so callers that change it change the
            /// plane. Only planes with xy points are supported.
            /// </summary>
            public List<Point_xy> GetPointsXY()
            {
                switch (this)
                {
                    case Plane_xy xy:
                        return xy.points;
                    case Plane_yz yz:
                        throw new Exception("Unsupported plane \"" + yz.ToString() + "\"!");
                    case Plane_xz xz:
                        throw new Exception("Unsupported plane \"" + xz.ToString() + "\"!");
                    case Plane_definable_with_limit definable:
                        return definable.points;
                    default:
                        throw new Exception("Unknown plane \"" + ToString() + "\"!");
                }
            }

            /// <summary>
            /// Replaces the list reference, so the plane then shares the caller's list.
            /// </summary>
            public void SetPointsXY(List<Point_xy> points)
            {
                switch (this)
                {
                    case Plane_xy xy:
                        xy.SetPoints(points);
                        return;
                    case Plane_yz yz:
                        throw new Exception("Unsupported plane \"" + yz.ToString() + "\"!");
                    case Plane_xz xz:
                        throw new Exception("Unsupported plane \"" + xz.ToString() + "\"!");
                    case Plane_definable_with_limit definable:
                        definable.SetPoints(points);
                        return;
                    default:
                        throw new Exception("Unknown plane \"" + ToString() + "\"!");
                }
            }

            public Plane()
            {
            }
        }

        [Serializable]
        public class Plane_xy : Plane
        {
            /// <summary>
            /// The setter is protected so that only SetPoints and derived classes can replace the
            /// list.
            /// </summary>
            public List<Point_xy> points { get; protected set; } = new List<Point_xy>(0);

            public Plane_xy(SolverMi.XML.plane_xy p)
            {
                if (p.node != null)
                {
                    for (int i = 0; i < p.node.Length; i++)
                        points.Add(new Point_xy(p.node[i]));
                }
            }

            public Plane_xy(SolverMi.XML.point_xy[] p)
            {
                if (p != null)
                {
                    for (int i = 0; i < p.Length; i++)
                        points.Add(new Point_xy(p[i]));
                }
            }

            /// <summary>
            /// Reads indices 0 and 1 of each node, the x and y slots that Create fills for xy
            /// lines.
            /// </summary>
            public Plane_xy(List<double[]> nodes)
            {
                if (nodes != null)
                {
                    for (int i = 0; i < nodes.Count; i++)
                        points.Add(new Point_xy(nodes[i][0], nodes[i][1]));
                }
            }

            public void SetPoints(List<Point_xy> points)
            {
                this.points = points;
            }
        }

        /// <summary>
        /// Holds its points as (y, z) pairs.
        /// </summary>
        [Serializable]
        public class Plane_yz : Plane
        {
            public List<Point_yz> points { get; private set; } = new List<Point_yz>(0);

            public Plane_yz(SolverMi.XML.plane_yz p)
            {
                if (p.node != null)
                {
                    for (int i = 0; i < p.node.Length; i++)
                        points.Add(new Point_yz(p.node[i]));
                }
            }

            /// <summary>
            /// Reads indices 1 and 2 of each node, the y and z slots that Create fills for yz
            /// lines.
            /// </summary>
            public Plane_yz(List<double[]> nodes)
            {
                if (nodes != null)
                {
                    for (int i = 0; i < nodes.Count; i++)
                        points.Add(new Point_yz(nodes[i][1], nodes[i][2]));
                }
            }
        }

        [Serializable]
        public class Plane_xz : Plane
        {
            public List<Point_xz> points { get; private set; } = new List<Point_xz>(0);

            public Plane_xz(SolverMi.XML.plane_xz p)
            {
                if (p.node != null)
                {
                    for (int i = 0; i < p.node.Length; i++)
                        points.Add(new Point_xz(p.node[i]));
                }
            }

            /// <summary>
            /// Reads indices 0 and 2 of each node, the x and z slots that Create fills for xz
            /// lines.
            /// </summary>
            public Plane_xz(List<double[]> nodes)
            {
                if (nodes != null)
                {
                    for (int i = 0; i < nodes.Count; i++)
                        points.Add(new Point_xz(nodes[i][0], nodes[i][2]));
                }
            }
        }

        /// <summary>
        /// A plane in its own local xy frame, placed by an optional rotation, with a projection
        /// mode and an optional interval.
        /// </summary>
        [Serializable]
        public class Plane_definable_with_limit : Plane
        {
            /// <summary>
            /// Null means no rotation. Transform replaces it through SetRotation with the combined
            /// rotation.
            /// </summary>
            public Rotation rotation { get; private set; }
            public projection load_on { get; private set; }
            /// <summary>
            /// Stays ordered as lower then upper bound after AssignInterval. It becomes null when
            /// both bounds are infinite, or when the caller passes null to the list constructor.
            /// </summary>
            public double[] interval { get; private set; } = new double[2];
            /// <summary>
            /// The Interval_in_z default holds for XML-built planes unless AssignInterval finds an
            /// unbounded interval. The list constructor overwrites it with its own argument, which
            /// defaults to null.
            /// </summary>
            public limit_force? limit { get; private set; } = limit_force.Interval_in_z;
            public List<Point_xy> points { get; protected set; } = new List<Point_xy>(0);

            public Plane_definable_with_limit(SolverMi.XML.plane_definable p)
            {
                AssignProjection(p);
                if (p.node != null)
                {
                    for (int i = 0; i < p.node.Length; i++)
                        points.Add(new Point_xy(p.node[i]));
                }
                rotation = Rotation.AssignRotation(p.rotation, null);
                AssignInterval(p);
            }

            /// <summary>
            /// Takes the given point list and every other argument by reference, with no copying or
            /// checks.
            /// </summary>
            public Plane_definable_with_limit(List<Point_xy> points, Rotation rotation = null, projection load_on = projection.Element, limit_force? limit = null, double[] interval = null)
            {
                this.points = points;
                this.rotation = rotation;
                this.load_on = load_on;
                this.limit = limit;
                this.interval = interval;
            }

            /// <summary>
            /// Takes its points from segment nodes and everything else from the XML source, so all
            /// segments cut from one definable plane share its settings.
            /// </summary>
            public Plane_definable_with_limit(SolverMi.XML.plane_definable p, List<double[]> nodes)
            {
                if (nodes != null)
                {
                    for (int i = 0; i < nodes.Count; i++)
                        points.Add(new Point_xy(nodes[i][0], nodes[i][1]));
                }
                AssignProjection(p);
                rotation = Rotation.AssignRotation(p.rotation, null);
                AssignInterval(p);
            }

            /// <summary>
            /// load_on keeps its default enum value when the XML does not specify a projection or
            /// gives a value not handled here.
            /// </summary>
            private void AssignProjection(SolverMi.XML.plane_definable p)
            {
                // The Specified flag tells an absent XML attribute apart from an explicit default
                // value.
                if (!p.projection_load_onSpecified)
                    return;
                switch (p.projection_load_on)
                {
                    case SolverMi.XML.free_load_projection.DEFINABLE:
                        load_on = projection.Element;
                        break;
                    case SolverMi.XML.free_load_projection.GLOBAL:
                        load_on = projection.Projection;
                        break;
                }
            }

            /// <summary>
            /// Puts the bounds in ascending order. For example, from = 3 and to = -1 gives [-1, 3].
            /// </summary>
            private void AssignInterval(SolverMi.XML.plane_definable p)
            {
                // When the two bounds are equal, neither branch runs and the interval keeps its
                // zero-initialised entries.
                if (p.interval_from < p.interval_to)
                {
                    interval[0] = p.interval_from;
                    interval[1] = p.interval_to;
                }
                else if (p.interval_from > p.interval_to)
                {
                    interval[0] = p.interval_to;
                    interval[1] = p.interval_from;
                }
                // An interval from negative to positive infinity limits nothing, so both limit and
                // interval are set to null. Callers must check for null before indexing the
                // interval.
                if (interval[0] == double.NegativeInfinity && interval[1] == double.PositiveInfinity)
                {
                    limit = null;
                    interval = null;
                }
            }

            public void SetRotation(Rotation rotation)
            {
                this.rotation = rotation;
            }

            public void SetPoints(List<Point_xy> points)
            {
                this.points = points;
            }
        }

        /// <summary>
        /// A mutable 2D point with an optional id. Its coordinates are changed in place through
        /// Set.
        /// </summary>
        [Serializable]
        public class Point_xy
        {
            public int? id { get; private set; }
            public double x { get; private set; }
            public double y { get; private set; }

            public Point_xy(SolverMi.XML.point_xy p)
            {
                // The checked cast throws OverflowException when the XML id does not fit in an
                // int.
                if (p.idSpecified)
                    id = checked((int)p.id);
                // A coordinate missing from the XML reads as 0.
                x = p.xSpecified ? p.x : 0d;
                y = p.ySpecified ? p.y : 0d;
            }

            /// <summary>
            /// An id is stored only when one is given, so id stays null otherwise.
            /// </summary>
            public Point_xy(double x, double y, int? id = null)
            {
                if (id.HasValue)
                    this.id = id.Value;
                this.x = x;
                this.y = y;
            }

            public void Set(double x, double y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Same shape as Point_xy but for the y and z axes. The constructor and Set take y before
        /// z.
        /// </summary>
        [Serializable]
        public class Point_yz
        {
            public int? id { get; private set; }
            public double z { get; private set; }
            public double y { get; private set; }

            public Point_yz(SolverMi.XML.point_yz p)
            {
                if (p.idSpecified)
                    id = checked((int)p.id);
                z = p.zSpecified ? p.z : 0d;
                y = p.ySpecified ? p.y : 0d;
            }

            /// <summary>
            /// The argument order is y then z, which matches what Plane_yz passes from its node
            /// indices 1 and 2.
            /// </summary>
            public Point_yz(double y, double z, int? id = null)
            {
                if (id.HasValue)
                    this.id = id.Value;
                this.y = y;
                this.z = z;
            }

            public void Set(double y, double z)
            {
                this.y = y;
                this.z = z;
            }
        }

        [Serializable]
        public partial class Point_xz
        {
            public int? id { get; private set; }
            public double x { get; private set; }
            public double z { get; private set; }

            /// <summary>
            /// Reads the id with a checked cast and defaults missing coordinates to 0, as Point_xy
            /// does.
            /// </summary>
            public Point_xz(SolverMi.XML.point_xz p)
            {
                if (p.idSpecified)
                    id = checked((int)p.id);
                x = p.xSpecified ? p.x : 0d;
                z = p.zSpecified ? p.z : 0d;
            }

            public Point_xz(double x, double z, int? id = null)
            {
                if (id.HasValue)
                    this.id = id.Value;
                this.x = x;
                this.z = z;
            }
        }
    }
}
