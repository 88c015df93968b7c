/*
 * Turns XML member-load records into solver objects and cuts force loads into pieces along a
 * member. Each container class (force, mass, rotary motion) fills a components list with one
 * component per XML record, grouped by record kind in a fixed order. Global force components
 * receive the VelkaData instance so their rotation and varying-load data can be resolved; local
 * ones get none. SplitMemberLoad walks a list of cut positions and calls CreateSplitMemberLoads on
 * the part that remains each time, which in turn calls each component's Split and gathers the left
 * and right pieces. Concentrated and variable components can also be mirrored along the member
 * with Rotate or shifted with Move. GetDirection and GetLenght read properties by name, so they
 * only see members called direction and distances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SolverM
{
    public partial class VelkaData
    {
    public partial class MemberLoad_base
    {
        /// <summary>
        /// Splits a force load at position split into a left part and a right part. Each part is a
        /// clone of this load whose components list holds only the pieces produced by the
        /// components' Split calls. Only MemberLoad_Force is accepted, and within it only global
        /// and local concentrated and variable forces. Either part may end up with no components,
        /// which is how SplitMemberLoad detects an empty side.
        /// </summary>
        public void CreateSplitMemberLoads(double split, out MemberLoad_Force left, out MemberLoad_Force right)
        {
            if (this is MemberLoad_Force mlf)
            {
                // The parent is cloned and its list cleared, so the pieces can be appended without
                // keeping the unsplit components.
                left = DeepClone(mlf, false);
                left.components.Clear();
                right = DeepClone(left, false);
                right.components.Clear();
                for (int i = 0; i < mlf.components.Count; i++)
                {
                    // Each Split returns lists that may be empty; AddRange appends them to the
                    // matching side in component order.
                    switch (mlf.components[i])
                    {
                        case MemberLoad_concentrated_force mlcf:
                            // Split is called on the component of the parent load, but it writes
                            // nothing back into that component's own arrays.
                            mlcf.Split(split, out var left_comp_lf, out var right_comp_lf);
                            left.components.AddRange(left_comp_lf);
                            right.components.AddRange(right_comp_lf);
                            break;
                        case MemberLoad_concentrated_local_force mlclf:
                            mlclf.Split(split, out var left_comp_lf2, out var right_comp_lf2);
                            left.components.AddRange(left_comp_lf2);
                            right.components.AddRange(right_comp_lf2);
                            break;
                        case MemberLoad_variable_force mlvf:
                            mlvf.Split(split, out var left_comp_lf3, out var right_comp_lf3);
                            left.components.AddRange(left_comp_lf3);
                            right.components.AddRange(right_comp_lf3);
                            break;
                        case MemberLoad_variable_local_force mlvlf:
                            mlvlf.Split(split, out var left_comp_lf4, out var right_comp_lf4);
                            left.components.AddRange(left_comp_lf4);
                            right.components.AddRange(right_comp_lf4);
                            break;
                        // Any other component kind ends here, such as uniform forces, moments,
                        // varying-in-z forces, initial prestress or delta_sigma_pr. A force load
                        // holding any of them cannot be split.
                        default:
                            throw new Exception("Unsupported member load force in moving_load split.");
                    }
                }
            }
            else
            {
                // Mass loads, rotary motion and any other MemberLoad_base subtype end here.
                throw new Exception("Unsupported member load in moving_load split.");
            }
        }

        /// <summary>
        /// Cuts ml at each position in distLines in turn and returns the left pieces, each paired
        /// with the index of the cut that bounds it on the right. The loop carries the right part
        /// forward: ml is cut at distLines[0], its right part at distLines[1], and so on. Trace for
        /// cuts {2, 5, 8} and one concentrated force at {3, 6}: the cut at 2 leaves the left empty;
        /// the cut at 5 yields (1, {3}) and carries {6}; the cut at 8 yields (2, {6}) with nothing
        /// left, so the loop stops.
        /// </summary>
        public static List<(int idx, MemberLoad_base ml)> SplitMemberLoad(in MemberLoad_base ml, List<double> distLines)
        {
            List<(int idx, MemberLoad_base ml)> output = new List<(int idx, MemberLoad_base ml)>();
            // When the first item from GetLenght lies beyond the last cut, no split is tried and
            // an empty list is returned. An empty distLines throws here, because Last() needs at
            // least one element.
            if (!(ml.GetLenght().Item1 > distLines.Last()))
            {
                // currentLoad starts as ml itself. After each cut it holds the right part just
                // produced, so earlier cuts are never applied again.
                MemberLoad_base currentLoad = ml;
                for (int i = 0; i < distLines.Count; i++)
                {
                    // CreateSplitMemberLoads throws for anything but a force load made of
                    // splittable components, so unsupported loads fail here rather than being
                    // skipped.
                    currentLoad.CreateSplitMemberLoads(distLines[i], out MemberLoad_Force left, out MemberLoad_Force right);
                    if (left.components.Count > 0)
                    {
                        // At the first cut, a non-empty left part is kept only when the first item
                        // of ml.GetLenght() is not before distLines[0]. At every later cut, each
                        // non-empty left part is kept.
                        if (i != 0 || !(ml.GetLenght().Item1 < distLines[i]))
                            output.Add((i, left));
                    }
                    // An empty right part means nothing of the load lies past this cut, so later
                    // cuts have nothing to split.
                    if (right.components.Count == 0)
                        break;
                    currentLoad = right;
                }
            }

            // A right part still left after the last cut is not added, so the output only covers
            // the stretch up to distLines.Last().
            return output;
        }
    }

    [Serializable]
    public class MemberLoad_rotary_motion : MemberLoad_base
    {
        /// <summary>
        /// One entry per rotary_motion record, in input order; the list stays empty when the XML
        /// array is null.
        /// </summary>
        public List<MemberLoad_rotary_motion_base> components { get; private set; } = new List<MemberLoad_rotary_motion_base>();
        public MemberLoad_rotary_motion(SolverMi.XML.member_rotary_motion mrm)
        {
            if(mrm.rotary_motion != null)
            {
                for (int i = 0; i < mrm.rotary_motion.Length; i++)
                {
                    components.Add(new MemberLoad_rotary_motion_base(mrm.rotary_motion[i]));
                }
            }
        }
    }

    [Serializable]
    public class MemberLoad_rotary_motion_base : MemberLoad_base
    {
        public double[] axisnode1 { get; private set; }
        public double[] axisnode2 { get; private set; }
        public double[] velocity { get; private set; }
        public double[] acceleration { get; private set; }

        public MemberLoad_rotary_motion_base(SolverMi.XML.member_load_rotary_motion m)
        {
            axisnode1 = ConvertPoint(m.axisnode1);
            axisnode2 = ConvertPoint(m.axisnode2);
            velocity = ConvertDoubleArray(m.velocity);
            acceleration = ConvertDoubleArray(m.acceleration);
        }
    }

    [Serializable]
    public class MemberLoad_Mass : MemberLoad_base
    {
        /// <summary>
        /// Filled in a fixed kind order: all uniform masses first, then concentrated, then
        /// variable, with each group kept in input order.
        /// </summary>
        public List<MemberLoad_Mass_base> components { get; private set; } = new List<MemberLoad_Mass_base>();
        public MemberLoad_Mass(SolverMi.XML.member_mass mf)
        {
            if (mf.uniform_mass != null)
            {
                for (int i = 0; i < mf.uniform_mass.Length; i++)
                {
                    components.Add(new MemberLoad_uniform_mass(mf.uniform_mass[i]));
                }
            }
            if (mf.concentrated_mass != null)
            {
                for (int i = 0; i < mf.concentrated_mass.Length; i++)
                {
                    components.Add(new MemberLoad_concentrated_mass(mf.concentrated_mass[i]));
                }
            }
            if (mf.variable_mass != null)
            {
                for (int i = 0; i < mf.variable_mass.Length; i++)
                {
                    components.Add(new MemberLoad_variable_mass(mf.variable_mass[i]));
                }
            }
        }
    }

    [Serializable]
    public class MemberLoad_Mass_base
    {
        /// <summary>
        /// Looks up a public property named direction on the runtime subclass by reflection and
        /// returns its value. It returns null when the subclass has no such property or its
        /// direction is null. Each mass kind here declares direction as direction?, so the boxed
        /// value casts back cleanly.
        /// </summary>
        public direction? GetDirection()
        {
            direction? dir = null;
            var prop = GetType().GetProperty("direction");
            if (prop != null)
            {
                dir = (direction?)(prop.GetValue(this));
            }
            return dir;
        }
    }

    [Serializable]
    public class MemberLoad_uniform_mass : MemberLoad_Mass_base
    {
        public direction? direction { get; private set; }
        /// <summary>
        /// NaN until the constructor assigns the XML value.
        /// </summary>
        public double value { get; private set; } = double.NaN;

        public MemberLoad_uniform_mass(SolverMi.XML.member_load_uniform_local_mass m)
        {
            this.direction = ConvertDirection(m.direction);
            this.value = m.value;
        }
    }

    [Serializable]
    public class MemberLoad_concentrated_mass : MemberLoad_Mass_base
    {
        public direction? direction { get; private set; }
        public double[] values { get; private set; }
        public double[] distances { get; private set; }
        public distance_type distance_type { get; private set; }

        public MemberLoad_concentrated_mass(SolverMi.XML.member_load_concentrated_local_mass m)
        {
            this.direction = ConvertDirection(m.direction);
            // values and distances go through ConvertDoubleArray, whereas the variable mass stores
            // the XML arrays directly.
            this.values = ConvertDoubleArray(m.values);
            this.distances = ConvertDoubleArray(m.distances);
            this.distance_type = ConvertDistanceType(m.type);
        }
    }

    [Serializable]
    public class MemberLoad_variable_mass : MemberLoad_Mass_base
    {
        public direction? direction { get; private set; }
        public double[] values { get; private set; }
        public double[] distances { get; private set; }
        public distance_type distance_type { get; private set; }

        public MemberLoad_variable_mass(SolverMi.XML.member_load_variable_local_mass m)
        {
            this.direction = ConvertDirection(m.direction);
            // The XML arrays are stored as they are, so this object and the XML record refer to
            // the same arrays.
            this.values = m.values;
            this.distances = m.distances;
            this.distance_type = ConvertDistanceType(m.type);
        }
    }

    [Serializable]
    public class MemberLoad_Force : MemberLoad_base
    {
        /// <summary>
        /// Stays Local unless an eccentricity element with a specified system sets it. AddEcc
        /// refuses offsets given in a different system.
        /// </summary>
        public coordinete_system coordinete_system { get; private set; } = coordinete_system.Local;
        /// <summary>
        /// Eccentricity at the start and end as {y, z}. Each stays null when the XML gives none and
        /// AddEcc has not been called.
        /// </summary>
        public double[] ecc_s { get; private set; }
        public double[] ecc_e { get; private set; }
        public List<MemberLoad_Force_base> components { get; private set; } = new List<MemberLoad_Force_base>();

        public (double y, double z)? infl_multiplier = null;

        /// <summary>
        /// Reads the eccentricities first, then appends components kind by kind: uniform,
        /// concentrated and variable forces, then the same three moment kinds, each global before
        /// local. After these come the varying-in-z forces, initial prestress and delta_sigma_pr.
        /// Global kinds receive vd for their rotation and varying-load data; the others are built
        /// from the XML record alone.
        /// </summary>
        public MemberLoad_Force(SolverMi.XML.member_force_moment mf, VelkaData vd)
        {
            if (mf.eccentricity_start != null)
            {
                ecc_s = new double[2];
                ecc_s[0] = mf.eccentricity_start.y;
                ecc_s[1] = mf.eccentricity_start.z;
            }
            if (mf.eccentricity_end != null)
            {
                ecc_e = new double[2];
                ecc_e[0] = mf.eccentricity_end.y;
                ecc_e[1] = mf.eccentricity_end.z;
            }
            // The combined eccentricity element takes precedence. Both arrays are replaced by
            // fresh zeroed ones, which discards anything read from eccentricity_start and
            // eccentricity_end. An end missing inside this element stays {0, 0}; for example, an
            // element with only end set leaves ecc_s at {0, 0}.
            if (mf.eccentricity != null)
            {
                ecc_s = new double[2];
                ecc_e = new double[2];
                // Without a specified system, or with a value other than LOCAL or GLOBAL, the
                // Local default is kept.
                if (mf.eccentricity.systemSpecified)
                {
                    switch (mf.eccentricity.system)
                    {
                        case SolverMi.XML.system_type.LOCAL:
                            coordinete_system = coordinete_system.Local;
                            break;
                        case SolverMi.XML.system_type.GLOBAL:
                            coordinete_system = coordinete_system.Global;
                            break;
                        default:
                            break;
                    }
                }
                if (mf.eccentricity.start != null)
                {
                    ecc_s[0] = mf.eccentricity.start.y;
                    ecc_s[1] = mf.eccentricity.start.z;
                }
                if (mf.eccentricity.end != null)
                {
                    ecc_e[0] = mf.eccentricity.end.y;
                    ecc_e[1] = mf.eccentricity.end.z;
                }
            }
            if (mf.uniform_force != null)
            {
                for (int i = 0; i < mf.uniform_force.Length; i++)
                {
                    components.Add(new MemberLoad_uniform_force(mf.uniform_force[i], vd));
                }
            }
            if (mf.uniform_local_force != null)
            {
                for (int i = 0; i < mf.uniform_local_force.Length; i++)
                {
                    components.Add(new MemberLoad_uniform_local_force(mf.uniform_local_force[i]));
                }
            }
            if (mf.concentrated_force != null)
            {
                for (int i = 0; i < mf.concentrated_force.Length; i++)
                {
                    components.Add(new MemberLoad_concentrated_force(mf.concentrated_force[i], vd));
                }
            }
            if (mf.concentrated_local_force != null)
            {
                for (int i = 0; i < mf.concentrated_local_force.Length; i++)
                {
                    components.Add(new MemberLoad_concentrated_local_force(mf.concentrated_local_force[i]));
                }
            }
            if (mf.variable_force != null)
            {
                for (int i = 0; i < mf.variable_force.Length; i++)
                {
                    components.Add(new MemberLoad_variable_force(mf.variable_force[i], vd));
                }
            }
            if (mf.variable_local_force != null)
            {
                for (int i = 0; i < mf.variable_local_force.Length; i++)
                {
                    components.Add(new MemberLoad_variable_local_force(mf.variable_local_force[i]));
                }
            }
            if (mf.uniform_moment != null)
            {
                for (int i = 0; i < mf.uniform_moment.Length; i++)
                {
                    components.Add(new MemberLoad_uniform_moment(mf.uniform_moment[i], vd));
                }
            }
            if (mf.uniform_local_moment != null)
            {
                for (int i = 0; i < mf.uniform_local_moment.Length; i++)
                {
                    components.Add(new MemberLoad_uniform_local_moment(mf.uniform_local_moment[i]));
                }
            }
            if (mf.concentrated_moment != null)
            {
                for (int i = 0; i < mf.concentrated_moment.Length; i++)
                {
                    components.Add(new MemberLoad_concentrated_moment(mf.concentrated_moment[i], vd));
                }
            }
            if (mf.concentrated_local_moment != null)
            {
                for (int i = 0; i < mf.concentrated_local_moment.Length; i++)
                {
                    components.Add(new MemberLoad_concentrated_local_moment(mf.concentrated_local_moment[i]));
                }
            }
            if (mf.variable_moment != null)
            {
                for (int i = 0; i < mf.variable_moment.Length; i++)
                {
                    components.Add(new MemberLoad_variable_moment(mf.variable_moment[i], vd));
                }
            }
            if (mf.variable_local_moment != null)
            {
                for (int i = 0; i < mf.variable_local_moment.Length; i++)
                {
                    components.Add(new MemberLoad_variable_local_moment(mf.variable_local_moment[i]));
                }
            }
            if (mf.varying_in_z_force != null)
            {
                for (int i = 0; i < mf.varying_in_z_force.Length; i++)
                {
                    components.Add(new MemberLoad_varying_in_z_force(mf.varying_in_z_force[i]));
                }
            }
            if (mf.varying_in_z_local_force != null)
            {
                for (int i = 0; i < mf.varying_in_z_local_force.Length; i++)
                {
                    components.Add(new MemberLoad_varying_in_z_local_force(mf.varying_in_z_local_force[i]));
                }
            }
            if (mf.initial_prestress != null)
            {
                for (int i = 0; i < mf.initial_prestress.Length; i++)
                {
                    components.Add(new MemberLoad_initial_prestress(mf.initial_prestress[i]));
                }
            }
            if (mf.delta_sigma_pr != null)
            {
                for (int i = 0; i < mf.delta_sigma_pr.Length; i++)
                {
                    components.Add(new MemberLoad_delta_sigma_pr(mf.delta_sigma_pr[i]));
                }
            }
        }

        /// <summary>
        /// Builds a load from existing components. The list is stored by reference, no eccentricity
        /// is set and the system stays Local.
        /// </summary>
        public MemberLoad_Force(List<MemberLoad_Force_base> components)
        {
            this.components = components;
        }

        /// <summary>
        /// Adds an extra eccentricity (y, z) to both ends of the load. The system must equal the
        /// load's current one; a Global offset on a Local load throws before anything is changed.
        /// </summary>
        public void AddEcc(coordinete_system coordinete_system, (double y, double z) ecc)
        {
            if (this.coordinete_system != coordinete_system)
            {
                throw new Exception($"Combination of eccentricity coordinate systems {this.coordinete_system} and  {coordinete_system} is not allowed!");
            }
            var dist = new double[] { ecc.y, ecc.z };
            // An end that has no eccentricity yet takes the offset array itself. When both ends
            // were null, ecc_s and ecc_e then refer to the same array, so an in-place change to
            // one also shows in the other.
            ecc_s = ecc_s != null ? SolverMc.Functions.SumTwoArrays(ecc_s, dist) : dist;
            ecc_e = ecc_e != null ? SolverMc.Functions.SumTwoArrays(ecc_e, dist) : dist;
        }
    }

    [Serializable]
    public class MemberLoad_Force_base
    {
        /// <summary>
        /// Same reflection lookup as the mass version: it returns the subclass's direction
        /// property, or null when the subclass declares none.
        /// </summary>
        public direction? GetDirection()
        {
            direction? dir = null;
            var prop = this.GetType().GetProperty("direction");
            if (prop != null)
            {
                dir = (direction?)(prop.GetValue(this));
            }
            return dir;
        }

        /// <summary>
        /// Returns the first and last entries of the component's distances array, read by name
        /// through GetObjectValueDyName; distances {1, 3, 5} give (1, 5). Null or empty distances
        /// give (0, 0). These are the array ends as stored, so they span the load only when the
        /// array ascends.
        /// </summary>
        public (double start, double end) GetLenght()
        {
            (double start, double end) lenght = (0, 0);

            var dists = (double[])SolverMc.Functions.GetObjectValueDyName(this, "distances");
            if (dists != null && dists.Length > 0)
            {
                lenght = (dists.First(), dists.Last());
            }
            return lenght;
        }
    }

    [Serializable]
    public class MemberLoad_uniform_force : MemberLoad_Force_base
    {
        public direction? direction { get; private set; }
        public double value { get; private set; } = double.NaN;
        public projection on { get; private set; }
        public Rotation rotation { get; private set; }
        public VaryingLoad_in_direction varying_load { get; private set; }

        /// <summary>
        /// on is always converted, while rotation and varying_load are only created when the XML
        /// has them, so both may stay null.
        /// </summary>
        public MemberLoad_uniform_force(SolverMi.XML.member_load_uniform_force m, VelkaData vd)
        {
            this.direction = ConvertDirection(m.direction);
            this.value = m.value;
            this.on = ConvertProjection(m.on);
            if (m.rotation != null)
            {
                rotation = Rotation.AssignRotation(m.rotation, vd);
            }
            if(m.varying_load_in_direction != null)
            {
                varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, vd);
            }
        }
    }

    [Serializable]
    public class MemberLoad_uniform_local_force : MemberLoad_Force_base
    {
        public direction? direction { get; private set; }
        public double value { get; private set; } = double.NaN;
        public VaryingLoad_in_direction varying_load { get; private set; }

        /// <summary>
        /// The local variant has no projection or rotation, and its varying load is built without
        /// VelkaData.
        /// </summary>
        public MemberLoad_uniform_local_force(SolverMi.XML.member_load_uniform_local_force m)
        {
            this.direction = ConvertDirection(m.direction);
            this.value = m.value;
            if (m.varying_load_in_direction != null)
            {
                varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, null);
            }
        }
    }

    [Serializable]
    public class MemberLoad_concentrated_force : MemberLoad_Force_base
    {
        public direction? direction { get; private set; }
        public double[] values { get; private set; }
        public double[] distances { get; private set; }
        /// <summary>
        /// Set only when the XML marks distance_on as specified; otherwise it stays null.
        /// </summary>
        public projection? distance_on { get; private set; }
        public distance_type distance_type { get; private set; }
        public Rotation rotation { get; private set; }
        public VaryingLoad_in_direction varying_load { get; private set; }

        public MemberLoad_concentrated_force(SolverMi.XML.member_load_concentrated_force m, VelkaData vd)
        {
            this.direction = ConvertDirection(m.direction);
            this.values = m.values;
            this.distances = m.distances;
            this.distance_type = ConvertDistanceType(m.type);
            if(m.distance_onSpecified)
            {
                this.distance_on = ConvertProjection(m.distance_on);
            }
            if(m.rotation != null)
            {
                rotation = Rotation.AssignRotation(m.rotation, vd);
            }
            if (m.varying_load_in_direction != null)
            {
                varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, vd);
            }
        }

        /// <summary>
        /// Builds a bare concentrated load from the given arrays, which are stored without copying.
        /// rotation, varying_load and distance_on stay null.
        /// </summary>
        public MemberLoad_concentrated_force(direction? direction, double[] values, double[] distances, distance_type distance_type)
        {
            this.direction = direction;
            this.values = values;
            this.distances = distances;
            this.distance_type = distance_type;
        }

        /// <summary>
        /// oproti originálnímu se nemění bod přítěže a směr ale jen jak je definován
        /// </summary>
        public void Rotate(double lineLenght)
        {
            // Mirrors the positions about the member midpoint: x becomes L - x. With length 10 and
            // distances {1, 2, 5}, the result is {5, 8, 9}, reversed so that it ascends again.
            // Values are reversed afterwards so that each value stays paired with its point in the
            // new order.
            this.distances = this.distances.Select(x => lineLenght - x).Reverse().ToArray();
            for (int i = 0; i < this.distances.Length; i++)
            {
                // A position that lands before the member start after the reflection is clamped to 0.
                // The load is kept rather than dropped.
                if (this.distances[i] < 0)
                    this.distances[i] = 0;
            }

            this.values = this.values.Reverse().ToArray();
        }

        /// <summary>
        /// Shifts every position by value; for example, {1, 2} moved by 3 gives {4, 5}. A new array
        /// is built and nothing is clamped, so a negative value can push positions below 0.
        /// </summary>
        public void Move(double value)
        {
            this.distances = this.distances.Select(x => x + value).ToArray();
        }

        /// <summary>
        /// Cuts this load at value into at most one left clone and one right clone; this load's own
        /// arrays are not written. An empty distances array throws at distances[0].
        /// </summary>
        public void Split(double value, out List<MemberLoad_concentrated_force> left, out List<MemberLoad_concentrated_force> right)
        {
            left = new List<MemberLoad_concentrated_force>();
            right = new List<MemberLoad_concentrated_force>();

            // Points that all lie beyond the split go wholly to the right. A single point at or
            // before the split falls into the next branch and goes to the left.
            if (this.distances[0] > value)
            {
                right.Add(DeepClone(this, false));
            }
            else if (this.distances.Last() <= value)
            {
                left.Add(DeepClone(this, false));
            }
            else
            {
                // This finds the first gap that contains the split. Points before index i go left
                // and the rest go right. For distances {1, 3, 5} with split 3, i = 1, so left gets
                // {1} and right gets {3, 5}. The values array must be as long as distances,
                // because it is cut by the same index. A split before the first point is handled
                // above and does not reach this loop.
                for (int i = 1; i < this.distances.Length; i++)
                {
                    if (this.distances[i - 1] <= value && this.distances[i] >= value)
                    {
                        var lf1 = DeepClone(this, false);
                        lf1.distances = this.distances.Take(i).ToArray();
                        lf1.values = this.values.Take(i).ToArray();
                        left.Add(lf1);
                        var lf2 = DeepClone(this, false);
                        // Skip(i).Take(Length - i) keeps the tail from index i. values is cut at
                        // the same index, so each value stays with its point.
                        lf2.distances = this.distances.Skip(i).Take(this.distances.Length - i).ToArray();
                        lf2.values = this.values.Skip(i).Take(this.values.Length - i).ToArray();
                        right.Add(lf2);
                        break;
                    }
                }
            }

            // doplnění rotation u zleva a zprava
            for (int i = 1; i < left.Count; i++)
            {
                if (left[i].rotation != null)
                {
                    left[i].rotation = rotation;
                }
                if (left[i].varying_load != null)
                {
                    left[i].varying_load = varying_load;
                }
            }
            for (int i = 1; i < right.Count; i++)
            {
                if (right[i].rotation != null)
                {
                    right[i].rotation = rotation;
                }
                if (right[i].varying_load != null)
                {
                    right[i].varying_load = varying_load;
                }
            }
        }
    }

    [Serializable]
    public class MemberLoad_concentrated_local_force : MemberLoad_Force_base
    {
        public direction? direction { get; private set; }
        public double[] values { get; private set; }
        public double[] distances { get; private set; }
        public distance_type distance_type { get; private set; }
        public VaryingLoad_in_direction varying_load { get; private set; }

        /// <summary>
        /// Local concentrated loads carry no rotation or projection, and the varying load is built
        /// without VelkaData.
        /// </summary>
        public MemberLoad_concentrated_local_force(SolverMi.XML.member_load_concentrated_local_force m)
        {
            this.direction = ConvertDirection(m.direction);
            this.values = m.values;
            this.distances = m.distances;
            this.distance_type = ConvertDistanceType(m.type);
            if (m.varying_load_in_direction != null)
            {
                varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, null);
            }
        }
        /// <summary>
        /// oproti originálnímu se nemění bod přítěže a směr ale jen jak je definován
        /// </summary>
        public void Rotate(double lineLenght)
        {
            // Same reflection as the global concentrated load: L - x. With L = 8 and distances
            // {1, 3}, this gives {5, 7}.
            this.distances = this.distances.Select(x => lineLenght - x).Reverse().ToArray();
            for (int i = 0; i < this.distances.Length; i++)
            {
                if (this.distances[i] < 0)
                    this.distances[i] = 0;
            }

            // For direction z the values are only reversed. For any other direction, including a
            // null one, they are also negated; with direction y, values {2, -1} become {1, -2}.
            this.values = this.direction == VelkaData.direction.z? this.values.Reverse().ToArray() : this.values.Select(x => -x).Reverse().ToArray();
        }

        /// <summary>
        /// Same shift as the global concentrated load, with no clamping.
        /// </summary>
        public void Move(double value)
        {
            this.distances = this.distances.Select(x => x + value).ToArray();
        }

        /// <summary>
        /// Cuts by the same rules as the global concentrated load. A single point at or before the
        /// split goes left, and points all beyond it go right; otherwise the first bracketing gap
        /// decides, and an interior point equal to the split goes right. Only varying_load is
        /// handled after the cut, since this kind has no rotation.
        /// </summary>
        public void Split(double value, out List<MemberLoad_concentrated_local_force> left, out List<MemberLoad_concentrated_local_force> right)
        {
            left = new List<MemberLoad_concentrated_local_force>();
            right = new List<MemberLoad_concentrated_local_force>();

            if (this.distances[0] > value)
            {
                right.Add(DeepClone(this, false));
            }
            else if (this.distances.Last() <= value)
            {
                left.Add(DeepClone(this, false));
            }
            else
            {
                for (int i = 1; i < this.distances.Length; i++)
                {
                    if (this.distances[i - 1] <= value && this.distances[i] >= value)
                    {
                        var lf1 = DeepClone(this, false);
                        lf1.distances = this.distances.Take(i).ToArray();
                        lf1.values = this.values.Take(i).ToArray();
                        left.Add(lf1);
                        var lf2 = DeepClone(this, false);
                        lf2.distances = this.distances.Skip(i).Take(this.distances.Length - i).ToArray();
                        lf2.values = this.values.Skip(i).Take(this.values.Length - i).ToArray();
                        right.Add(lf2);
                        break;
                    }
                }
            }

            // doplnění rotation u zleva a zprava
            for (int i = 1; i < left.Count; i++)
            {
                if (left[i].varying_load != null)
                {
                    left[i].varying_load = varying_load;
                }
            }
            for (int i = 1; i < right.Count; i++)
            {
                if (right[i].varying_load != null)
                {
                    right[i].varying_load = varying_load;
                }
            }
        }
    }

    [Serializable]
    public partial class MemberLoad_variable_force : MemberLoad_Force_base
    {
        public direction? direction { get; private set; }
        public double[] values { get; private set; }
        public projection on { get; private set; }
        public double[] distances { get; private set; }
        public distance_type distance_type { get; private set; }
        public projection? distance_on { get; private set; }
        public Rotation rotation { get; private set; }
        public VaryingLoad_in_direction varying_load { get; private set; }

        /// <summary>
        /// distances and values are the XML arrays themselves. Because Rotate writes into distances
        /// in place, it also changes the array held by the XML record.
        /// </summary>
        public MemberLoad_variable_force(SolverMi.XML.member_load_variable_force m, VelkaData vd)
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
                varying_load = new VaryingLoad_in_direction(m.varying_load_in_direction, vd);
            }
        }
        /// <summary>
        /// Builds a variable load from the given values, storing the arrays without copying.
        /// distance_on and varying_load stay null.
        /// </summary>
        public MemberLoad_variable_force(direction? direction, double[] values, projection on, double[] distances, distance_type distance_type, Rotation rotation)
        {
            this.direction = direction;
            this.values = values;
            this.on = on;
            this.distances = distances;
            this.distance_type = distance_type;
            this.rotation = rotation;
        }
        /// <summary>
        /// oproti originálnímu se nemění bod přítěže a směr ale jen jak je definován
        /// </summary>
        public void Rotate(double lineLenght)
        {
            // Mirrors each position as L - x directly in the current array, then clamps negatives
            // to 0. With L = 10 and distances {2, 6}, this gives {8, 4}, which is reversed below
            // to {4, 8}.
            for (int i = 0; i < this.distances.Length; i++)
            {
                this.distances[i] = lineLenght - this.distances[i];
            }
            for (int i = 0; i < this.distances.Length; i++)
            {
                if (this.distances[i] < 0)
                    this.distances[i] = 0;
            }

            // Reversing positions and values together restores ascending order while keeping each
            // value at its point. Unlike the local concentrated load, the values are never
            // negated.
            this.distances = this.distances.Reverse().ToArray();
            this.values = this.values.Reverse().ToArray();
        }
    }
    }
}
