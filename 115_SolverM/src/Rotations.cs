/*
 * Builds the model's rotation table from si.structure.rotations and defines the rotation types it
 * stores. Rotations keeps each parsed rotation next to its id in a parallel list, and a lookup by
 * id returns the rotation at the matching position. Rotation carries an id and a coordinate
 * origin. Its subclasses store either a 3×3 matrix as nine row-major values, or quaternion
 * components x, y, z, w. AssignRotation turns an inline rotation into an object with id 0, or
 * resolves a reference through VD.rotations, which must already be built. The conversion methods
 * give every rotation as a matrix array, a list or a library quaternion, whichever form it was
 * stored in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Rotations
        {
            public List<Rotation> rotation { get; private set; } = new List<Rotation>();
            /// <summary>
            /// Same order as rotation: position k holds the id of rotation[k].
            /// </summary>
            private List<int> rotation_table = new List<int>();
            public Rotations(ref solver_input si)
            {
                // With no input, no structure or no rotations, the table stays empty.
                rotation_ref_base[] input_rotation = null;
                if (si != null && si.structure != null)
                    input_rotation = si.structure.rotations;
                if (input_rotation != null)
                {
                    for (int i_input = 0, I_input = input_rotation.Length; i_input < I_input; i_input++)
                    {
                        switch (input_rotation[i_input])
                        {
                            case rotation_matrix_type rt:
                                rotation.Add((VelkaData.Rotation)VelkaData.Rotation.ConvertToRotationMatrix(ConvertUint(rt.id), rt.r11, rt.r12, rt.r13, rt.r21, rt.r22, rt.r23, rt.r31, rt.r32, rt.r33, VelkaData.Rotation.get_cooordinate_origin(input_rotation[i_input].coordinate_origin)));
                                rotation_table.Add(rotation.Last().id);
                                break;
                            case quaternion_type quat:
                                rotation.Add((VelkaData.Rotation)VelkaData.Rotation.ConvertToQuaternion(ConvertUint(quat.id), quat.x, quat.y, quat.z, quat.w, VelkaData.Rotation.get_cooordinate_origin(input_rotation[i_input].coordinate_origin)));
                                rotation_table.Add(rotation.Last().id);
                                break;
                            default:
                                // Only the matrix and quaternion input types are handled. Any
                                // other type stops construction, and the message gives the
                                // position in the input.
                                throw new Exception($"Rotation ix: \"{i_input}\" type is not implemented!");
                        }
                    }
                }
            }
            /// <summary>
            /// Linear search through rotation_table. With duplicate ids the first match wins, and
            /// an unknown id throws.
            /// </summary>
            public int IdToIxRotation(int i)
            {
                int result = rotation_table.FindIndex(x => x == i);
                if (result != -1)
                    return result;
                throw new Exception($"Quaternion id: \"{i}\" was not found!");
            }

            public Rotation GetRotationById(int i)
            {
                return rotation[IdToIxRotation(i)];
            }
        }

        [Serializable]
        public class Rotation : VelkaData.Rotation_base
        {
            public int id { get; private set; }
            public double[] coordinate_origin { get; private set; }
            public Rotation(int id, double[] origin)
            {
                this.id = id;
                coordinate_origin = SolverMc.Functions.CopyArray(origin);
            }

            /// <summary>
            /// Inline matrices and quaternions get id 0 because they are not table entries. Only a
            /// reference needs VD, and it returns the stored table object itself rather than a new
            /// one.
            /// </summary>
            public static Rotation AssignRotation(rotation_base RB, VelkaData VD)
            {
                switch (RB)
                {
                    case rotation_matrix b:
                        return VelkaData.Rotation.ConvertToRotationMatrix(0, b.r11, b.r12, b.r13, b.r21, b.r22, b.r23, b.r31, b.r32, b.r33, get_cooordinate_origin(b.coordinate_origin));
                    case quaternion quat:
                        return VelkaData.Rotation.ConvertToQuaternion(0, quat.x, quat.y, quat.z, quat.w, get_cooordinate_origin(quat.coordinate_origin));
                    case rotation_ref nm:
                        if (VD == null)
                            throw new Exception("Wrong input rotation_type :\"" + RB.GetType().ToString());
                        return VD.rotations.GetRotationById(ConvertUint(nm.@ref));
                    default:
                        throw new Exception("Unknow rotation :\"" + RB.GetType().ToString());
                }
            }
            public static double[] get_cooordinate_origin(coordinate_origin origin)
            {
                // A null origin gives (0,0,0).
                double[] origin_output = new double[3];
                if (origin != null)
                    origin_output = ConvertPoint(origin);
                return origin_output;
            }

            /// <summary>
            /// For a RotationMatrix with no transposition, the stored array itself is returned, so
            /// writing to it changes the rotation. A quaternion is converted into a new array. When
            /// transposition is set, the result comes from TryMatrixTransformation, and a failed
            /// call throws.
            /// </summary>
            public double[] AssignRotationMatrixArray(bool transposition = false)
            {
                double[] matrix = new double[9];
                switch (this)
                {
                    case RotationMatrix rm:
                        matrix = rm.matrix;
                        break;
                    case Quaternion quat:
                        matrix = Quaternion.ConvertToRotationMatrix(quat.x, quat.y, quat.z, quat.w);
                        break;
                    default:
                        throw new Exception("Unknow rotation :\"" + GetType().ToString());
                }
                if (transposition)
                    if (!SolverMc.Functions.TryMatrixTransformation(matrix, out matrix))
                        throw new Exception("Fail transformation !!!" + ToString());
                return matrix;
            }
            /// <summary>
            /// Unlike the array version, this always returns a new list, so changing it leaves the
            /// rotation as it was.
            /// </summary>
            public List<double> AssignRotationMatrixList()
            {
                List<double> matrix = new List<double>();
                switch (this)
                {
                    case RotationMatrix rm:
                        matrix = rm.matrix.ToList();
                        break;
                    case Quaternion quat:
                        matrix = Quaternion.ConvertToRotationMatrix(quat.x, quat.y, quat.z, quat.w).ToList();
                        break;
                    default:
                        throw new Exception("Unknow rotation :\"" + GetType().ToString());
                }
                return matrix;
            }
            /// <summary>
            /// Row-major layout: indices 0–2 hold the first row (r11, r12, r13), 3–5 the second row
            /// and 6–8 the third.
            /// </summary>
            public static RotationMatrix ConvertToRotationMatrix(int id, double r11, double r12, double r13, double r21, double r22, double r23, double r31, double r32, double r33, double[] coordinate_origin)
            {
                double[] matrix = new double[9];
                matrix[0] = r11;
                matrix[1] = r12;
                matrix[2] = r13;
                matrix[3] = r21;
                matrix[4] = r22;
                matrix[5] = r23;
                matrix[6] = r31;
                matrix[7] = r32;
                matrix[8] = r33;

                return new VelkaData.RotationMatrix(id, matrix, coordinate_origin);
            }
            /// <summary>
            /// Same formula as Quaternion.ConvertToRotationMatrix, but wrapped in a RotationMatrix
            /// object. The result is a true rotation only for a unit quaternion. For example,
            /// (0,0,0,1) gives the identity.
            /// </summary>
            public static RotationMatrix ConvertQuaternionToRotationMatrix(int id, double x, double y, double z, double w, double[] coordinate_origin)
            {
                double[] matrix = new double[9];
                matrix[0] = 1 - (2 * y * y) - (2 * z * z);
                matrix[1] = (2 * x * y) - (2 * z * w);
                matrix[2] = (2 * x * z) + (2 * y * w);
                matrix[3] = (2 * x * y) + (2 * z * w);
                matrix[4] = 1 - (2 * x * x) - (2 * z * z);
                matrix[5] = (2 * y * z) - (2 * x * w);
                matrix[6] = (2 * x * z) - (2 * y * w);
                matrix[7] = (2 * y * z) + (2 * x * w);
                matrix[8] = 1 - (2 * x * x) - (2 * y * y);

                return new VelkaData.RotationMatrix(id, matrix, coordinate_origin);
            }
            public static Quaternion ConvertToQuaternion(int id, double x, double y, double z, double w, double[] coordinate_origin)
            {
                if (x == double.NaN || y == double.NaN || z == double.NaN || w == double.NaN)
                    throw new Exception("Wrong quaternion input!");

                double[] q = new double[4];
                if (x != double.NaN)
                    q[0] = x;
                if (y != double.NaN)
                    q[1] = y;
                if (z != double.NaN)
                    q[2] = z;
                if (w != double.NaN)
                    q[3] = w;

                return new VelkaData.Quaternion(id, q[0], q[1], q[2], q[3], coordinate_origin);
            }

            /// <summary>
            /// A matrix is converted by the library from the stored row-major array, and a
            /// quaternion is rebuilt from its four components.
            /// </summary>
            public SolverMc.Functions.Quaternion GetQuaternion()
            {
                SolverMc.Functions.Quaternion result = null;
                switch (this)
                {
                    case RotationMatrix rm:
                        result = SolverMc.Functions.Quaternion.RotationMatrix3DToQuaternion(rm.matrix);
                        break;
                    case Quaternion q:
                        result = SolverMc.Functions.Quaternion.Create(q.x, q.y, q.z, q.w, true);
                        break;
                    default:
                        throw new Exception("Unknow rotation :\"" + GetType().ToString());
                }
                return result;
            }
        }

        [Serializable]
        public class RotationMatrix : VelkaData.Rotation
        {
            /// <summary>
            /// The constructor replaces this default with the array it is given; no copy is made
            /// here.
            /// </summary>
            public double[] matrix { get; private set; } = new double[9];
            public RotationMatrix(int id, double[] matrix, double[] origin) : base(id, origin)
            {
                this.matrix = matrix;
            }
        }


        [Serializable]
        public class Quaternion : VelkaData.Rotation
        {
            public double x { get; private set; }
            public double y { get; private set; }
            public double z { get; private set; }
            public double w { get; private set; }

            public Quaternion(int id, double x, double y, double z, double w, double[] origin) : base(id, origin)
            {
                this.x = x;
                this.y = y;
                this.z = z;
                this.w = w;
            }

            /// <summary>
            /// Takes the components from a library quaternion.
            /// </summary>
            public Quaternion(int id, SolverMc.Functions.Quaternion q, double[] origin) : base(id, origin)
            {
                x = q.x;
                y = q.y;
                z = q.z;
                w = q.w;
            }

            /// <summary>
            /// Returns a new row-major array. For a 90° turn about z, z = w ≈ 0.7071: entries 0 and
            /// 4 become 0, entry 1 becomes −1, entry 3 becomes 1, and entry 8 becomes 1, so the x
            /// axis maps onto y.
            /// </summary>
            public static double[] ConvertToRotationMatrix(double x, double y, double z, double w)
            {
                double[] matrix = new double[9];
                matrix[0] = 1 - (2 * y * y) - (2 * z * z);
                matrix[1] = (2 * x * y) - (2 * z * w);
                matrix[2] = (2 * x * z) + (2 * y * w);
                matrix[3] = (2 * x * y) + (2 * z * w);
                matrix[4] = 1 - (2 * x * x) - (2 * z * z);
                matrix[5] = (2 * y * z) - (2 * x * w);
                matrix[6] = (2 * x * z) - (2 * y * w);
                matrix[7] = (2 * y * z) + (2 * x * w);
                matrix[8] = 1 - (2 * x * x) - (2 * y * y);

                return matrix;
            }
        }
    }
}
