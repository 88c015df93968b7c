/*
 * Turns XML-deserialized axis rotation definitions into solver-side objects. Each Rotation2d or
 * Rotation3d subclass takes its XML counterpart, hands it to the base constructor, then copies the
 * axis, vectors and point coordinates it needs. Rotation3d's constructor maps the XML axis order,
 * and ConvertRotation picks the subclass from the runtime type of the XML object. Point components
 * are copied only when the XML flags them as specified, so components that are not given stay at
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using static SolverMi.XML;
using static SolverMc.Functions;
using System.Dynamic;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Rotation2d
        {
            public partial class axes_rotation_parallel_to_surface : Rotation2d
            {
                /// <summary>
                /// The three-element initializer only stands until the constructor replaces the
                /// array with whatever ConvertVector returns for the XML vector.
                /// </summary>
                public double[] vector { get; private set; } = new double[3];

                /// <summary>
                /// The base constructor runs first with the XML object. axis is declared with the
                /// rest of this partial class and is set here from the XML direction.
                /// </summary>
                public axes_rotation_parallel_to_surface(SolverMi.XML.axes_rotation_parallel_to_surface r) : base(r)
                {
                    axis = ConvertDirection(r.axis);
                    vector = ConvertVector(r.vector);
                }
            }

            /// <summary>
            /// Holds a rotation defined by an axis and two points, together with the acute_angle
            /// flag.
            /// </summary>
            [Serializable]
            public class axes_rotation_nonparallel_to_line : Rotation2d
            {
                public direction axis { get; private set; }

                public double[] coordinate_1 { get; private set; } = new double[3];
                public double[] coordinate_2 { get; private set; } = new double[3];

                /// <summary>
                /// Public field, copied straight from the XML flag with no Specified check.
                /// </summary>
                public bool acute_angle;

                public axes_rotation_nonparallel_to_line(SolverMi.XML.axes_rotation_nonparallel_to_line r) : base(r)
                {
                    axis = ConvertDirection(r.axis);
                    acute_angle = r.acute_angle;
                    // Each component is copied only when its Specified flag is set; otherwise the
                    // zero from the initializer remains, so a point with only x=2 and z=5 given
                    // becomes {2, 0, 5}.
                    if (r.point_1.xSpecified)
                    {
                        coordinate_1[0] = r.point_1.x;
                    }
                    if (r.point_1.ySpecified)
                    {
                        coordinate_1[1] = r.point_1.y;
                    }
                    if (r.point_1.zSpecified)
                    {
                        coordinate_1[2] = r.point_1.z;
                    }
                    if (r.point_2.xSpecified)
                    {
                        coordinate_2[0] = r.point_2.x;
                    }
                    if (r.point_2.ySpecified)
                    {
                        coordinate_2[1] = r.point_2.y;
                    }
                    if (r.point_2.zSpecified)
                    {
                        coordinate_2[2] = r.point_2.z;
                    }
                }
            }

            /// <summary>
            /// Stores a direction and a vector. The vector is converted before the axis, and
            /// neither conversion depends on the other.
            /// </summary>
            [Serializable]
            public class axes_rotation_to_vector_in_plane : Rotation2d
            {
                public direction axis { get; private set; }
                public double[] vector { get; private set; } = new double[3];

                public axes_rotation_to_vector_in_plane(SolverMi.XML.axes_rotation_to_vector_in_plane r) : base(r)
                {
                    vector = ConvertVector(r.vector);
                    axis = ConvertDirection(r.axis);
                }
            }

            [Serializable]
            public class axes_rotation_to_vector_in_plane_defined_by_point : Rotation2d
            {
                public direction axis { get; private set; }
                public double[] coordinate_1 { get; private set; } = new double[3];

                /// <summary>
                /// Uses a single point; a point with no component specified leaves coordinate_1 at
                /// {0, 0, 0}.
                /// </summary>
                public axes_rotation_to_vector_in_plane_defined_by_point(SolverMi.XML.axes_rotation_to_vector_in_plane_defined_by_point r) : base(r)
                {
                    if (r.point.xSpecified)
                    {
                        coordinate_1[0] = r.point.x;
                    }
                    if (r.point.ySpecified)
                    {
                        coordinate_1[1] = r.point.y;
                    }
                    if (r.point.zSpecified)
                    {
                        coordinate_1[2] = r.point.z;
                    }
                    axis = ConvertDirection(r.axis);
                }
            }

            [Serializable]
            public class axes_rotation_to_vector_in_plane_normal_to_line : Rotation2d
            {
                public direction axis { get; private set; }
                public double[] coordinate_1 { get; private set; } = new double[3];
                public double[] coordinate_2 { get; private set; } = new double[3];

                /// <summary>
                /// Copies two points component by component, as the nonparallel-to-line case does,
                /// and sets the axis last.
                /// </summary>
                public axes_rotation_to_vector_in_plane_normal_to_line(SolverMi.XML.axes_rotation_to_vector_in_plane_normal_to_line r) : base(r)
                {
                    if (r.point_1.xSpecified)
                    {
                        coordinate_1[0] = r.point_1.x;
                    }
                    if (r.point_1.ySpecified)
                    {
                        coordinate_1[1] = r.point_1.y;
                    }
                    if (r.point_1.zSpecified)
                    {
                        coordinate_1[2] = r.point_1.z;
                    }
                    if (r.point_2.xSpecified)
                    {
                        coordinate_2[0] = r.point_2.x;
                    }
                    if (r.point_2.ySpecified)
                    {
                        coordinate_2[1] = r.point_2.y;
                    }
                    if (r.point_2.zSpecified)
                    {
                        coordinate_2[2] = r.point_2.z;
                    }
                    axis = ConvertDirection(r.axis);
                }
            }
        }

        /// <summary>
        /// Base for three-dimensional axis rotations. It stores only the axis order, and the
        /// subclasses add the geometry.
        /// </summary>
        [Serializable]
        public class Rotation3d
        {
            public solid_axes_rotation_definition_axes_type axes_definition { get; private set; }

            /// <summary>
            /// Accepts exactly the six permutations of X, Y and Z. Every other value reaches the
            /// default branch and throws.
            /// </summary>
            public Rotation3d(SolverMi.XML.solid_axes_rotation_base rotation)
            {
                switch (rotation.axes_definition)
                {
                    case SolverMi.XML.solid_axes_rotation_definition_axes_type.XYZ:
                        axes_definition = solid_axes_rotation_definition_axes_type.XYZ;
                        break;
                    case SolverMi.XML.solid_axes_rotation_definition_axes_type.XZY:
                        axes_definition = solid_axes_rotation_definition_axes_type.XZY;
                        break;
                    case SolverMi.XML.solid_axes_rotation_definition_axes_type.YXZ:
                        axes_definition = solid_axes_rotation_definition_axes_type.YXZ;
                        break;
                    case SolverMi.XML.solid_axes_rotation_definition_axes_type.YZX:
                        axes_definition = solid_axes_rotation_definition_axes_type.YZX;
                        break;
                    case SolverMi.XML.solid_axes_rotation_definition_axes_type.ZXY:
                        axes_definition = solid_axes_rotation_definition_axes_type.ZXY;
                        break;
                    case SolverMi.XML.solid_axes_rotation_definition_axes_type.ZYX:
                        axes_definition = solid_axes_rotation_definition_axes_type.ZYX;
                        break;
                    default:
                        // The message names the runtime type of the XML object, not the enum value
                        // that was not recognized.
                        throw new Exception("Unknown rotation type: \"" + rotation.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// Returns null for null input. Otherwise it returns a new subclass chosen by the XML
            /// object's runtime type. A type that is not listed throws, so each new XML rotation
            /// type needs its own case here.
            /// </summary>
            public static Rotation3d ConvertRotation(SolverMi.XML.solid_axes_rotation_base rotation)
            {
                Rotation3d r = null;
                if (rotation != null)
                    switch (rotation)
                    {
                        case SolverMi.XML.solid_axes_rotation_two_vector _r:
                            // The pattern variable is passed by ref, so the constructor works on
                            // this local and not on the caller's reference.
                            r = new solid_axes_rotation_two_vector(ref _r);
                            break;
                        case SolverMi.XML.solid_axes_rotation_point_and_vector _r:
                            r = new solid_axes_rotation_point_and_vector(ref _r);
                            break;
                        case SolverMi.XML.solid_axes_rotation_two_point _r:
                            r = new solid_axes_rotation_two_point(ref _r);
                            break;
                        case SolverMi.XML.solid_axes_rotation_plane_curve _r:
                            r = new solid_axes_rotation_plane_curve(ref _r);
                            break;
                        case SolverMi.XML.solid_axes_rotation_general_curve _r:
                            r = new solid_axes_rotation_general_curve(ref _r);
                            break;
                        case SolverMi.XML.solid_axes_rotation_surface _r:
                            r = new solid_axes_rotation_surface(ref _r);
                            break;
                        default:
                            throw new Exception("Unknown rotation type : \"" + rotation.GetType().ToString() + "\".");
                    }

                return r;
            }

            [Serializable]
            public class solid_axes_rotation_two_vector : Rotation3d
            {
                /// <summary>
                /// The constructor replaces both vectors with ConvertVector results.
                /// </summary>
                public double[] vector_1 { get; private set; } = new double[3];

                public double[] vector_2 { get; private set; } = new double[3];

                public solid_axes_rotation_two_vector(ref SolverMi.XML.solid_axes_rotation_two_vector r) : base(r)
                {
                    vector_1 = ConvertVector(r.vector_1);
                    vector_2 = ConvertVector(r.vector_2);
                }
            }

            [Serializable]
            public class solid_axes_rotation_point_and_vector : Rotation3d
            {
                public double[] vector_1 { get; private set; } = new double[3];

                public double[] coordinate_1 { get; private set; } = new double[3];

                /// <summary>
                /// The vector comes from r.vector and the point from r.point, copied per component
                /// as flagged.
                /// </summary>
                public solid_axes_rotation_point_and_vector(ref SolverMi.XML.solid_axes_rotation_point_and_vector r) : base(r)
                {
                    vector_1 = ConvertVector(r.vector);
                    if (r.point.xSpecified)
                    {
                        coordinate_1[0] = r.point.x;
                    }
                    if (r.point.ySpecified)
                    {
                        coordinate_1[1] = r.point.y;
                    }
                    if (r.point.zSpecified)
                    {
                        coordinate_1[2] = r.point.z;
                    }
                }
            }

            [Serializable]
            public class solid_axes_rotation_two_point : Rotation3d
            {
                public double[] coordinate_1 { get; private set; } = new double[3];

                public double[] coordinate_2 { get; private set; } = new double[3];

                /// <summary>
                /// Points with unspecified components keep zeros there; for example, point_1 with
                /// only y=3 gives {0, 3, 0}.
                /// </summary>
                public solid_axes_rotation_two_point(ref SolverMi.XML.solid_axes_rotation_two_point r) : base(r)
                {
                    if (r.point_1.xSpecified)
                    {
                        coordinate_1[0] = r.point_1.x;
                    }
                    if (r.point_1.ySpecified)
                    {
                        coordinate_1[1] = r.point_1.y;
                    }
                    if (r.point_1.zSpecified)
                    {
                        coordinate_1[2] = r.point_1.z;
                    }
                    if (r.point_2.xSpecified)
                    {
                        coordinate_2[0] = r.point_2.x;
                    }
                    if (r.point_2.ySpecified)
                    {
                        coordinate_2[1] = r.point_2.y;
                    }
                    if (r.point_2.zSpecified)
                    {
                        coordinate_2[2] = r.point_2.z;
                    }
                }
            }

            [Serializable]
            public class solid_axes_rotation_plane_curve : Rotation3d
            {
                /// <summary>
                /// Curve ids converted from the XML unsigned array. What the list holds for a null
                /// array depends on ConvertUintArrayToList.
                /// </summary>
                public List<int> curves { get; private set; }

                public solid_axes_rotation_plane_curve(ref SolverMi.XML.solid_axes_rotation_plane_curve r) : base(r)
                {
                    curves = VelkaData.ConvertUintArrayToList(r.curves);
                }
            }

            [Serializable]
            public class solid_axes_rotation_general_curve : Rotation3d
            {
                public List<int> curves { get; private set; }

                public solid_axes_rotation_general_curve(ref SolverMi.XML.solid_axes_rotation_general_curve r) : base(r)
                {
                    curves = VelkaData.ConvertUintArrayToList(r.curves);
                }
            }

            [Serializable]
            public class solid_axes_rotation_surface : Rotation3d
            {
                /// <summary>
                /// Surface ids, converted the same way as the curve lists above.
                /// </summary>
                public List<int> surfaces { get; private set; }

                public solid_axes_rotation_surface(ref SolverMi.XML.solid_axes_rotation_surface r) : base(r)
                {
                    surfaces = VelkaData.ConvertUintArrayToList(r.surfaces);
                }
            }
        }
    }
}
