/*
 * Member loads for moments, local forces, z-varying forces, prestress, temperature and
 * imperfection, each built from its deserialized input record. Constructors copy values and
 * distances as array references and convert direction, distance type and projection fields through
 * the Convert helpers. Variants that take the model data vd pass it to Rotation.AssignRotation and
 * VaryingLoad_in_direction, while local variants pass null. The two variable force types can
 * shift, mirror or cut a piecewise-linear profile of (distance, value) points, interpolating the
 * value at a cut. Temperature loads are gathered into one list of components, and a reflection
 * helper reads their optional direction.
 */
using static SolverMi.XML;
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class MemberLoad_variable_force : MemberLoad_Force_base
        {
            /// <summary>
            /// Shifts every point of the profile along the member by value, so [0, 2, 4] moved by
            /// 1.5 becomes [1.5, 3.5, 5.5]; a new array is assigned and the old array object is
            /// left as it was.
            /// </summary>
            public void Move(double value)
            {
                this.distances = this.distances.Select(x => x + value).ToArray();
            }
            /// <summary>
            /// Cuts the profile at position value into a part before and a part after it; each list
            /// ends up with at most one load. The search treats the last distance as the largest,
            /// so the points are expected in ascending order, and values is indexed alongside
            /// distances, so both arrays need the same length. Example: distances [0, 2, 4] with
            /// values [10, 20, 30] cut at 3 gives left [0, 2, 3] and right [3, 4], and the value at
            /// 3 is interpolated between 20 and 30.
            /// </summary>
            public void Split(double value, out List<MemberLoad_variable_force> left, out List<MemberLoad_variable_force> right)
            {
                left = new List<MemberLoad_variable_force>();
                right = new List<MemberLoad_variable_force>();

                // If no point lies before value, the whole load is cloned to the right; otherwise,
                // if the last point is at or before value, it all goes left. A cut at exactly the
                // first point therefore goes entirely right, and a cut at exactly the last point
                // goes entirely left.
                if (this.distances.All(x => x >= value))
                {
                    right.Add(DeepClone(this, false));
                    return;
                }
                else if (this.distances.Last() <= value)
                {
                    left.Add(DeepClone(this, false));
                    return;
                }

                // Looks for the first segment whose ends bracket value, with both ends inclusive,
                // so a cut on an interior point matches the segment ending at that point.
                for (int i = 1; i < this.distances.Length; i++)
                {
                    if (this.distances[i - 1] <= value && this.distances[i] >= value)
                    {
                        double diff = this.distances[i] - this.distances[i - 1];

                        // U is the fraction of the way along the segment; for a cut at 3 in the
                        // segment [2, 4] it is (3 - 2) / 2 = 0.5. A zero-length segment, such as a
                        // step made of two points at the same distance, would divide by zero, so
                        // it uses 0.5.
                        double U = Math.Abs(diff) < 1e-12 ? 0.5 : (value - this.distances[i - 1]) / diff;

                        // Item1 holds the interpolated value and Item2 the cut position; both
                        // pieces receive this pair as their shared end point.
                        var interpolated_at_intersect = (Functions.LinearInterpolation(this.values[i - 1], this.values[i], U), value);

                        var load_left = DeepClone(this, false);
                        // The left piece keeps the first i points, which run up to the start of
                        // the bracketing segment, and then ends at the cut.
                        load_left.distances = this.distances.Take(i).Append(interpolated_at_intersect.Item2).ToArray();
                        load_left.values = this.values.Take(i).Append(interpolated_at_intersect.Item1).ToArray();
                        left.Add(load_left);

                        var load_right = DeepClone(this, false);
                        // Takes the points from the segment start to the end of the array, then
                        // overwrites that first point with the cut. For [0, 2, 4] cut at 3 this is
                        // [2, 4], which becomes [3, 4].
                        load_right.distances = this.distances.Skip(i - 1).Take(this.distances.Length - i + 1).ToArray();
                        load_right.values = this.values.Skip(i - 1).Take(this.values.Length - i + 1).ToArray();
                        load_right.distances[0] = interpolated_at_intersect.Item2;
                        load_right.values[0] = interpolated_at_intersect.Item1;
                        right.Add(load_right);
                        // Only the first bracketing segment is used, so later points that also
                        // equal value are not cut again.
                        break;
                    }
                }

                for (int i = 1; i < left.Count; i++)
                {
                    if (left[i].rotation != null)
                    {
                        left[i].rotation = this.rotation;
                    }
                    if (left[i].varying_load != null)
                    {
                        left[i].varying_load = this.varying_load;
                    }
                }
                for (int i = 1; i < right.Count; i++)
                {
                    if (right[i].rotation != null)
                    {
                        right[i].rotation = this.rotation;
                    }
                    if (right[i].varying_load != null)
                    {
                        right[i].varying_load = this.varying_load;
                    }
                }
                return;
            }
        }
        /// <summary>
        /// Piecewise-linear force given in member-local terms. Unlike the global variant it carries
        /// no rotation or projection, and its varying load is created without model data.
        /// </summary>
        [Serializable]
        public class MemberLoad_variable_local_force : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_variable_local_force(member_load_variable_local_force m)
            {
                this.direction = ConvertDirection(m.direction);
                // The input arrays are stored as they are, so the in-place rewrite at the start of
                // Rotate also changes the array that was passed in.
                this.values = m.values;
                this.distances = m.distances;
                this.distance_type = ConvertDistanceType(m.type);
                if (m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, null);
                }
            }
            /// <summary>
            /// Builds a load directly from its parts; varying_load stays null on this path.
            /// </summary>
            public MemberLoad_variable_local_force(direction? direction, double[] values, double[] distances, distance_type distance_type)
            {
                this.direction = direction;
                this.values = values;
                this.distances = distances;
                this.distance_type = distance_type;
            }

            /// <summary>
            /// This rebuilds the load for the opposite member orientation. The gaps between points
            /// are reversed, the positions are shifted by the length minus the first and last distances,
            /// negatives are clamped to 0, and the value order is reversed.
            /// </summary>
            public void Rotate(double lineLenght)
            {
                // With two points there is only one gap, and reversing it changes nothing, so only
                // longer profiles have their inner points rebuilt.
                if (this.distances.Length > 2)
                {
                    double[] dx = new double[this.distances.Length - 1];
                    for (int i = 1; i < this.distances.Length; i++)
                    {
                        dx[i - 1] = this.distances[i] - this.distances[i - 1];
                    }

                    Array.Reverse(dx);

                    // Rebuilds the inner points from the unchanged first point using the reversed
                    // gaps. The reversed gaps add up to the same span, so the last point stays
                    // put. Example: [1, 2, 5] has gaps [1, 3], reversed to [3, 1], which gives [1,
                    // 4, 5].
                    for (int i = 1; i < this.distances.Length - 1; i++)
                    {
                        this.distances[i] = this.distances[i - 1] + dx[i - 1];
                    }
                }
                

                // The shift sends the first point to length minus the last distance and the last
                // point to length minus the first distance, which completes the mirror. Continuing
                // the example with length 10, the shift is 10 - 1 - 5 = 4, so [1, 4, 5] becomes
                // [5, 8, 9], and these are the original points 1, 2, 5 mirrored to 9, 8, 5.
                this.Move(lineLenght - this.distances.First() - this.distances.Last());

                // A mirrored point comes out negative when its original distance exceeds the line
                // length, and such points are clamped to the member start.
                for (int i = 0; i < this.distances.Length; i++)
                {
                    if (this.distances[i] < 0)
                    {
                        this.distances[i] = 0;
                    }
                }

                // Values are reversed to stay paired with the mirrored points. For any direction
                // other than z, including a null direction, they are also negated, so [10, 20] in
                // y becomes [-20, -10].
                this.values = this.direction == VelkaData.direction.z ? this.values.Reverse().ToArray() : this.values.Select(x => -x).Reverse().ToArray();
            }
            public void Move(double value)
            {
                this.distances = this.distances.Select(x => x + value).ToArray();
            }
            /// <summary>
            /// Cuts the profile in the same way as the global variable force. A cut exactly on an
            /// interior point leaves a zero-length first segment on the right piece: cutting [0, 2,
            /// 4] at 2 gives left [0, 2] and right [2, 2, 4], because the bracketing segment is the
            /// first one and U is 1.
            /// </summary>
            public void Split(double value, out List<MemberLoad_variable_local_force> left, out List<MemberLoad_variable_local_force> right)
            {
                left = new List<MemberLoad_variable_local_force>();
                right = new List<MemberLoad_variable_local_force>();

                if (this.distances.All(x => x >= value))
                {
                    right.Add(DeepClone(this, false));
                    return;
                }
                else if (this.distances.Last() <= value)
                {
                    left.Add(DeepClone(this, false));
                    return;
                }
                for (int i = 1; i < this.distances.Length; i++)
                {
                    if (this.distances[i - 1] <= value && this.distances[i] >= value)
                    {
                        double valueB = this.values[i];
                        double valueA = this.values[i - 1];
                        double diff = this.distances[i] - this.distances[i - 1];
                        double U = Math.Abs(diff) < 1e-12 ? 0.5 : (value - this.distances[i - 1]) / diff;

                        var interpolated_at_intersect = (Functions.LinearInterpolation(valueA, valueB, U), value);

                        var load_left = DeepClone(this, false);
                        load_left.distances = this.distances.Take(i).Append(interpolated_at_intersect.Item2).ToArray();
                        load_left.values = this.values.Take(i).Append(interpolated_at_intersect.Item1).ToArray();
                        left.Add(load_left);


                        var load_right = DeepClone(this, false);
                        load_right.distances = this.distances.Skip(i - 1).Take(this.distances.Length - i + 1).ToArray();
                        load_right.values = this.values.Skip(i - 1).Take(this.values.Length - i + 1).ToArray();
                        load_right.distances[0] = interpolated_at_intersect.Item2;
                        load_right.values[0] = interpolated_at_intersect.Item1;
                        right.Add(load_right);
                        break;
                    }
                }

                for (int i = 1; i < left.Count; i++)
                {
                    if (left[i].varying_load != null)
                    {
                        left[i].varying_load = this.varying_load;
                    }
                }
                for (int i = 1; i < right.Count; i++)
                {
                    if (right[i].varying_load != null)
                    {
                        right[i].varying_load = this.varying_load;
                    }
                }
            }
        }
        
        /// <summary>
        /// Moment with a single magnitude along the member, measured on a projection and optionally
        /// rotated. The rotation and the varying load are resolved against the model data vd.
        /// </summary>
        [Serializable]
        public class MemberLoad_uniform_moment : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double value { get; private set; } = double.NaN;
            public projection on { get; private set; }
            public Rotation rotation { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_uniform_moment(member_load_uniform_moment m, VelkaData vd)
            {
                this.direction = ConvertDirection(m.direction);
                this.value = m.value;
                this.on = ConvertProjection(m.on);

                if (m.rotation != null)
                {
                    this.rotation = Rotation.AssignRotation(m.rotation, vd);
                }
                if(m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, vd);
                }
            }
        }
        /// <summary>
        /// Local counterpart of the uniform moment, with only direction, magnitude and an optional
        /// varying load.
        /// </summary>
        [Serializable]
        public class MemberLoad_uniform_local_moment : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double value { get; private set; } = double.NaN;
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_uniform_local_moment(member_load_uniform_local_moment m)
            {
                this.direction = ConvertDirection(m.direction);
                this.value = m.value;

                if (m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, null);
                }
            }
        }
        /// <summary>
        /// Point moments at listed distances; values and distances are paired by index, as they are
        /// in the variable loads.
        /// </summary>
        [Serializable]
        public class MemberLoad_concentrated_moment : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public projection? distance_on { get; private set; }
            public Rotation rotation { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_concentrated_moment(member_load_concentrated_moment m, VelkaData vd)
            {
                this.direction = ConvertDirection(m.direction);
                this.values = m.values;
                this.distances = m.distances;
                this.distance_type = ConvertDistanceType(m.type);
                // distance_on stays null unless the input marks it as specified, so code that
                // reads it has to handle the missing case.
                if (m.distance_onSpecified)
                {
                    this.distance_on = ConvertProjection(m.distance_on);
                }

                if (m.rotation != null)
                {
                    this.rotation = Rotation.AssignRotation(m.rotation, vd);
                }
                if (m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, vd);
                }
            }
        }
        /// <summary>
        /// Local counterpart of the concentrated moment; it has no projection or rotation, and its
        /// varying load is built without model data.
        /// </summary>
        [Serializable]
        public class MemberLoad_concentrated_local_moment : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_concentrated_local_moment(member_load_concentrated_local_moment m)
            {
                this.direction = ConvertDirection(m.direction);
                this.values = m.values;
                this.distances = m.distances;
                this.distance_type = ConvertDistanceType(m.type);

                if (m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, null);
                }
            }
        }
        /// <summary>
        /// Piecewise moment profile that, unlike the force variants, has no Move, Split or Rotate.
        /// Both the magnitude projection and the optional distance projection are kept.
        /// </summary>
        [Serializable]
        public class MemberLoad_variable_moment : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public projection on { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public projection? distance_on { get; private set; }
            public Rotation rotation { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_variable_moment(member_load_variable_moment m, VelkaData vd)
            {
                this.direction = ConvertDirection(m.direction);
                this.values = m.values;
                this.on = ConvertProjection(m.on);
                this.distances = m.distances;
                this.distance_type = ConvertDistanceType(m.type);
                if (m.distance_onSpecified)
                {
                    this.distance_on = ConvertProjection(m.distance_on);
                }

                if (m.rotation != null)
                {
                    this.rotation = Rotation.AssignRotation(m.rotation, vd);
                }
                if (m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, vd);
                }
            }
        }
        /// <summary>
        /// Local counterpart of the variable moment, holding paired values and distances with a
        /// distance type.
        /// </summary>
        [Serializable]
        public class MemberLoad_variable_local_moment : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_variable_local_moment(member_load_variable_local_moment m)
            {
                this.direction = ConvertDirection(m.direction);
                this.values = m.values;

                this.distances = m.distances;
                this.distance_type = ConvertDistanceType(m.type);

                if (m.varying_load_in_direction != null)
                {
                    this.varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, null);
                }
            }
        }
        /// <summary>
        /// Force whose variation is defined by coefficient_z and z. Unlike the other loads,
        /// varying_load is always created here and does not depend on an optional input field.
        /// </summary>
        [Serializable]
        public class MemberLoad_varying_in_z_force : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double value { get; private set; } = double.NaN;
            public projection on { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_varying_in_z_force(member_load_varying_in_z_force m)
            {
                this.direction = ConvertDirection(m.direction);
                this.value = m.value;
                this.on = ConvertProjection(m.on);

                this.varying_load = new VaryingLoad_in_direction(m.coefficient_z, m.z);
            }
        }
        /// <summary>
        /// Local counterpart of the z-varying force. It builds the same coefficient-based varying
        /// load but has no projection.
        /// </summary>
        [Serializable]
        public class MemberLoad_varying_in_z_local_force : MemberLoad_Force_base
        {
            public direction? direction { get; private set; }
            public double value { get; private set; } = double.NaN;
            public VaryingLoad_in_direction varying_load { get; private set; }

            public MemberLoad_varying_in_z_local_force(member_load_varying_in_z_local_force m)
            {
                this.direction = ConvertDirection(m.direction);
                this.value = m.value;

                this.varying_load = new VaryingLoad_in_direction(m.coefficient_z, m.z);
            }
        }
    
        /// <summary>
        /// Holds just the prestress magnitude read from the input record.
        /// </summary>
        [Serializable]
        public class MemberLoad_initial_prestress : MemberLoad_Force_base
        {
            public double value { get; private set; } = double.NaN;
            public MemberLoad_initial_prestress(member_load_initial_prestress m)
            {
                this.value = m.value;
            }
        }

        /// <summary>
        /// Built from the same input record type as MemberLoad_initial_prestress and keeps only its
        /// value.
        /// </summary>
        [Serializable]
        public class MemberLoad_delta_sigma_pr : MemberLoad_Force_base
        {
            public double value { get; private set; } = double.NaN;
            public MemberLoad_delta_sigma_pr(member_load_initial_prestress m)
            {
                this.value = m.value;
            }
        }

        /// <summary>
        /// Common base for temperature components, so that MemberLoad_Temperature can hold uniform
        /// and variable ones in one list.
        /// </summary>
        [Serializable]
        public class MemberLoad_Temperature_base
        {
            public direction? GetDirection()
            {
                direction? direction = null;
                // Looks up a public property named direction on the runtime type. Both temperature
                // subclasses declare one, and any other subclass gets null.
                var pInfo = this.GetType().GetProperty("direction");
                if (pInfo != null)
                {
                    // The property's type is direction?, so the boxed result unboxes directly, and
                    // a null direction comes back as null.
                    direction = (direction?)pInfo.GetValue(this, null);
                }
                return direction;
            }
        };

        /// <summary>
        /// Temperature load on a member, made up of components read from the input.
        /// </summary>
        [Serializable]
        public class MemberLoad_Temperature : MemberLoad_base
        {
            public List<MemberLoad_Temperature_base> components { get; private set; } = new List<MemberLoad_Temperature_base>();
            public MemberLoad_Temperature(member_temperature m)
            {
                // Uniform components are added first and variable ones after, each in input order.
                // A missing array is skipped, so with neither present the list stays empty.
                if (m.uniform != null)
                {
                    for (int i = 0; i < m.uniform.Length; i++)
                    {
                        this.components.Add(new MemberLoad_uniform_temperature(m.uniform[i]));
                    }
                }
                if (m.variable != null)
                {
                    for (int i = 0; i < m.variable.Length; i++)
                    {
                        this.components.Add(new MemberLoad_variable_temperature(m.variable[i]));
                    }
                }
            }
        }

        /// <summary>
        /// Temperature that is constant along the member, with an optional deltaT.
        /// </summary>
        [Serializable]
        public class MemberLoad_uniform_temperature : MemberLoad_Temperature_base
        {
            public direction? direction { get; private set; }
            public double value { get; private set; } = double.NaN;
            public double deltaT { get; private set; } = double.NaN;

            public MemberLoad_uniform_temperature(member_load_uniform_temperature m)
            {
                this.direction = ConvertDirection(m.direction);
                this.value = m.value;
                // deltaT stays NaN when the input does not specify it, so callers can detect its
                // absence with double.IsNaN.
                if (m.deltaTSpecified)
                {
                    this.deltaT = m.deltaT;
                }
            }
        }

        /// <summary>
        /// Temperature given at points along the member, with a value and a deltaT per point taken
        /// straight from the input arrays.
        /// </summary>
        [Serializable]
        public class MemberLoad_variable_temperature : MemberLoad_Temperature_base
        {
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] deltaTs { get; private set; }
            public double[] distances { get; private set; }
            public distance_type distance_type { get; private set; }

            public MemberLoad_variable_temperature(member_load_variable_temperature m)
            {
                this.direction = ConvertDirection(m.direction);
                this.values = m.values;
                this.deltaTs = m.deltaT;

                this.distances = m.distances;
                this.distance_type = ConvertDistanceType(m.type);
            }
        }




        /// <summary>
        /// Empty marker base type for imperfection entries.
        /// </summary>
        [Serializable]
        public class MemberLoad_Imperfection_base
        {

        };

        [Serializable]
        public partial class MemberLoad_Imperfection : MemberLoad_base
        {
            /// <summary>
            /// Both properties start as null and have private setters, so only code of this class
            /// can assign them; elem_values maps an int key to a pair of float arrays.
            /// </summary>
            public int? limit_force_analysis { get; private set; } = null;
            public Dictionary<int, (float[],
                                              float[])> elem_values { get; private set; } = null;
        }
    }
}
