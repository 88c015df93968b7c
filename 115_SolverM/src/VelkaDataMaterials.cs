/*
 * Builds the solver's material tables from the parsed input and derives new material records on
 * demand. Relaxations, initial strains (shrinkage) and materials are each kept as a list plus a
 * dictionary from input id to list position, and lookups by an absent id throw. Materials.Load
 * creates the viscous, relaxation and shrinkage sets before filling the materials. Shrinkage
 * curves are registered into vd.functions, so those functions must already exist. The Modify-style
 * methods clone an existing record, append it under the largest existing id plus one, and cache
 * the new id by its inputs so that a repeated request returns the same record.
 */
using Newtonsoft.Json;
using SolverMc;
using SolverMi;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;
using static SolverM.VelkaData.Function;
using static SolverM.VelkaData.Material;
using static SolverM.VelkaData.Material_initial_strain;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Material_relaxation
        {
            /// <summary>
            /// Chosen by the concrete type of the input record in the constructor, not read from a
            /// field.
            /// </summary>
            public enum e_method
            {
                formula,
                table
            }
            /// <summary>
            /// Stays -1 only until the constructor copies the input id.
            /// </summary>
            public int id { get; private set; } = -1;
            public int ix { get; private set; } = -1;

            /// <summary>
            /// ix is the position this record gets in MaterialRelaxations.material_relaxation, so
            /// the owner's id-to-index map can point straight into the list.
            /// </summary>
            public Material_relaxation(material_relaxation_base RM, int ix)
            {
                this.id = (int)RM.id;
                this.ix = ix;

                // RHE is picked only when use_dll is explicitly specified and equal to 0; an
                // unspecified use_dll gives ICE.
                this.type_library = RM.use_dllSpecified && (int)RM.use_dll == 0 ? TypeMaterialFunction.RHE : TypeMaterialFunction.ICE;

                switch (RM)
                {
                    case material_relaxation_formula rm:
                        method = e_method.formula;
                        ro1000 = rm.ro1000;
                        // When the input omits kp, 0.16 is used.
                        kp = rm.kpSpecified ? rm.kp : 0.16;
                        break;
                    case material_relaxation_table rm:
                        method = e_method.table;
                        fp = rm.fp;
                        fpk = rm.fpk;
                        // A missing diagram becomes an empty list rather than null, so later
                        // readers can iterate without a null check.
                        relaxation_loss_diagram = ReadDiagram(rm.relaxation_loss_diagram);
                        relative_decrease_of_stress_diagram = ReadDiagram(rm.relative_decrease_of_stress_diagram);
                        break;
                    default:
                        // Any other subclass of material_relaxation_base stops loading here.
                        throw new Exception("Unknown relaxation type \"" + RM.GetType().ToString() + "\"!");
                }
            }
            /// <summary>
            /// Copies the diagram nodes as (x, y) pairs in input order. A null diagram or a null
            /// node array gives an empty list.
            /// </summary>
            private static List<(double, double)> ReadDiagram(diagram_xy d)
            {
                List<(double, double)> values = new();
                if (d?.node != null)
                {

                    for (int i = 0; i < d.node.Length; i++)
                        values.Add((d.node[i].x, d.node[i].y));

                }
                return values;
            }
        }
        [Serializable]
        public class MaterialRelaxations
        {
            /// <summary>
            /// Kept in step with materialrelaxationIds: each entry's ix equals its position in this
            /// list.
            /// </summary>
            public List<Material_relaxation> material_relaxation { get; private set; } = new List<Material_relaxation>();
            public Dictionary<int, int> materialrelaxationIds { get; private set; } = new Dictionary<int, int>();
            public MaterialRelaxations()
            {
            }
            /// <summary>
            /// With no relaxations in the input, both collections stay empty, and every lookup by
            /// id throws.
            /// </summary>
            public MaterialRelaxations(ref solver_input si)
            {
                material_relaxation_base[] ms = si.structure?.material_relaxations;
                if (ms != null && ms.Length > 0)
                {
                    material_relaxation = new List<Material_relaxation>(ms.Length);
                    for (int i = 0; i < ms.Length; i++)
                    {
                        material_relaxation.Add(new Material_relaxation(ms[i], i));

                        // Dictionary.Add throws on a repeated key, so two relaxations with the
                        // same input id abort loading.
                        materialrelaxationIds.Add(material_relaxation.Last().id, material_relaxation.Last().ix);
                    }
                }
            }
            /// <summary>
            /// Maps an input id to a list position. An unknown id throws instead of returning a
            /// sentinel.
            /// </summary>
            private int IdToIxMaterialRelaxation(int id)
            {

                if (!materialrelaxationIds.TryGetValue(id, out var v))
                    throw new Exception("Material Relaxation with ID=\"" + id.ToString() + "\" was not found!");

                return v;
            }

            public Material_relaxation GetMaterialRelaxationById(int id)
            {
                return material_relaxation[IdToIxMaterialRelaxation(id)];
            }
        }
        [Serializable]
        public class MaterialShrinkageParameters
        {
            /// <summary>
            /// Holds both the records read from input and those derived by Modify; shrinkageIds
            /// maps each record's id to its position here.
            /// </summary>
            public List<Material_initial_strain> shrinkage { get; private set; } = new List<Material_initial_strain>();
            public Dictionary<int, int> shrinkageIds { get; private set; } = new Dictionary<int, int>();
            /// <summary>
            /// Cache for Modify: the key tuple of inputs maps to the id of the shrinkage record
            /// already derived from them.
            /// </summary>
            public Dictionary<(int, long, double?, double?, int?, double?, double?, (double?, bool?, bool, double?, long?)), int> rheo_mod_shrinkageIds { get; private set; } = new Dictionary<(int, long, double?, double?, int?, double?, double?, (double?, bool?, bool, double?, long?)), int>();

            public long rheo_time { get; private set; }

            /// <summary>
            /// Same object as vd.functions, assigned only when the input contains initial strains;
            /// Modify clones curves from it and registers new ones into it.
            /// </summary>
            private Functions functions { get; set; }
            public MaterialShrinkageParameters(ref solver_input si, ref VelkaData vd)
            {
                if (si.structure?.material_initial_strains != null && si.structure.material_initial_strains.Length > 0)
                {
                    functions = vd.functions;
                    this.shrinkage = new List<Material_initial_strain>(si.structure.material_initial_strains.Length);
                    for (int i = 0; i < si.structure.material_initial_strains.Length; i++)
                    {
                        this.shrinkage.Add(FillMaterialShrinkage(si.structure.material_initial_strains[i], i, vd));
                        // A repeated input id throws here because Dictionary.Add rejects duplicate
                        // keys.
                        shrinkageIds.Add(this.shrinkage.Last().id, this.shrinkage.Last().ix);
                    }
                }
            }

            public void SetRheoTime(long time)
            {
                this.rheo_time = time;
            }

            /// <summary>
            /// Returns the id of the shrinkage record to use for one section and analysis step.
            /// This is a cached derived id, a newly derived id, the original id when no curve is
            /// built, or null when the shrinkage data is a reference or is only calculated at its
            /// start time. Only derived records enter the cache, so null results and unchanged ids
            /// are worked out again on each call.
            /// </summary>
            public int? Modify(long global_start_time, long Itime, int id, bool members_1d, (
                TimeDependent shrinkage_data, long curing_time, double rel_humidity, double area, double perimeter,
                (Material.e_cementClass cementClass, double fck, double fcm, double t_ref, bool dry_cross_sections_disabled) shrinkage_diffusion) ? shr_data, bool dll_modif = false)
            {
                // TryGetValue below overwrites newid with 0 on a cache miss, so this initial value
                // only survives a cache hit.
                int newid = id;
                // The cache key covers every input that changes the produced curve: source id,
                // analysis time, section geometry, cement class, strengths, reference time, the
                // member kind, relative humidity and curing time, so equal requests reuse one
                // modified material instead of adding duplicates.
                var rheo_key = (id, Itime, shr_data?.perimeter, shr_data?.area, (int?)shr_data?.shrinkage_diffusion.cementClass, shr_data?.shrinkage_diffusion.fck, shr_data?.shrinkage_diffusion.fcm, (shr_data?.shrinkage_diffusion.t_ref, shr_data?.shrinkage_diffusion.dry_cross_sections_disabled, members_1d, shr_data?.rel_humidity, shr_data?.curing_time));
                // On a hit, the stored derived id is returned without touching the function list.
                if (!this.rheo_mod_shrinkageIds.TryGetValue(rheo_key, out newid))
                {
                    Material_initial_strain m = GetMaterialShrinkageParameterById(id);
                    Function func = null;
                    double? mult_factor = null, abs_factor = null;

                    if (m.typ == Material_initial_strain.e_typ.curve)
                    {
                        // nfunction is 1-based, hence the minus one. The curve is cloned so that
                        // shifting and trimming leave the source function unchanged.
                        func = DeepClone(this.functions.function[m.nfunction - 1], false);
                        // For curves the shift, not the x axis, is scaled: a shift of -864000
                        // becomes -10.
                        abs_factor = (1 / 86400d);
                    }
                    else if (m.typ == Material_initial_strain.e_typ.dormerio_function)
                    {
                        // Restores the caller's id after the failed TryGetValue set newid to 0.
                        // This id is returned when no curve is built, for example when dll_modif
                        // is false.
                        newid = id;
                        // Reference shrinkage data yields no material at all; the caller gets null
                        // and nothing is cached.
                        if (shr_data.HasValue && shr_data.Value.shrinkage_data.IsReference()) return null;

                        if (dll_modif)
                        {
                            // Building the curve needs section data, so a null shr_data is an
                            // error only on this path.
                            if (shr_data.HasValue == false) throw new Exception("Missing shrinkage data for some section!");
                            var num = shr_data.Value.shrinkage_data.increments;
                            // Capacity assumes increments has a value; Nullable.Value throws when
                            // it does not.
                            List<GraphNode> nodes = new List<GraphNode>(num.Value + 1);
                            List<GraphNode> nodes_data = shr_data.Value.shrinkage_data.function.nodes;
                            var shrinkage_log_dir = @"c:\DevUser\_Working\Log\";
                            // Debug logs are collected only when debug files are enabled and the
                            // log directory already exists; otherwise both lists stay null and
                            // every logging branch is skipped.
                            bool isdebuf = GData.IsDebugFiles() && Directory.Exists(shrinkage_log_dir);
                            var log_lines1 = isdebuf ? new List<string>() : null;
                            var log_lines2 = isdebuf ? new List<string>() : null;
                            if (isdebuf)
                            {

                                log_lines1.Add("=== VSTUPY ===");
                                log_lines1.Add($"CuringTime: {shr_data.Value.curing_time}");
                                log_lines1.Add($"Perimeter: {shr_data.Value.perimeter}");
                                log_lines1.Add($"Area: {shr_data.Value.area}");
                                log_lines1.Add($"RelativeHumidity: {((shr_data.Value.rel_humidity))}");
                                log_lines1.Add($"Concrete class: {shr_data.Value.shrinkage_diffusion.cementClass}");
                                log_lines1.Add($"fck: {shr_data.Value.shrinkage_diffusion.fck}");
                                log_lines1.Add($"fcm: {shr_data.Value.shrinkage_diffusion.fcm}");
                                log_lines1.Add($"t_ref: {shr_data.Value.shrinkage_diffusion.t_ref}");

                                log_lines2.Add("=== VSTUPY ===");
                                log_lines2.Add($"CuringTime: {shr_data.Value.curing_time}");
                                log_lines2.Add($"Perimeter: {shr_data.Value.perimeter}");
                                log_lines2.Add($"Area: {shr_data.Value.area}");
                                log_lines2.Add($"RelativeHumidity: {((shr_data.Value.rel_humidity))}");
                                log_lines2.Add($"Concrete class: {shr_data.Value.shrinkage_diffusion.cementClass}");
                                log_lines2.Add($"fck: {shr_data.Value.shrinkage_diffusion.fck}");
                                log_lines2.Add($"fcm: {shr_data.Value.shrinkage_diffusion.fcm}");
                                log_lines2.Add($"t_ref: {shr_data.Value.shrinkage_diffusion.t_ref}");
                                log_lines1.Add($"function data:");
                                log_lines2.Add($"function data:"); 

                            }
                            for (int i = 0; i < nodes_data.Count; i++)
                            {
                                // When the analysis time is effectively zero, only the first and
                                // last nodes are evaluated, so the curve collapses to its two end
                                // points.
                                if (shr_data.Value.shrinkage_data.GetAnalysisTime() < 1e-16 && i != 0 && i != nodes_data.Count - 1) continue;
                                // Node y values are used as times here, moved from the global
                                // start to the current analysis time. For example, y = 100,
                                // global_start_time = 40 and Itime = 10 give 70.
                                double val_rheo_time = nodes_data[i].y - global_start_time + Itime;
                                double val = FortranFunctions.DCERheology_CalculateShrinkage(val_rheo_time, shr_data.Value.curing_time, shr_data.Value.perimeter, shr_data.Value.area, shr_data.Value.rel_humidity, (int)shr_data.Value.shrinkage_diffusion.cementClass, shr_data.Value.shrinkage_diffusion.fck, shr_data.Value.shrinkage_diffusion.t_ref, shr_data.Value.shrinkage_diffusion.fcm);


                                if (isdebuf)
                                {
                                    // The second log evaluates at the unshifted node time, so the
                                    // two files can be compared line by line.
                                    var val_org = FortranFunctions.DCERheology_CalculateShrinkage(nodes_data[i].y, shr_data.Value.curing_time, shr_data.Value.perimeter, shr_data.Value.area, shr_data.Value.rel_humidity, (int)shr_data.Value.shrinkage_diffusion.cementClass, shr_data.Value.shrinkage_diffusion.fck, shr_data.Value.shrinkage_diffusion.t_ref, shr_data.Value.shrinkage_diffusion.fcm);
                                    log_lines1.Add(val_rheo_time.ToString() + "  , " + val.ToString()); log_lines2.Add(nodes_data[i].y.ToString() + "  , " + val_org.ToString());
                                }

                                // The value computed at the shifted time is paired with the node's
                                // unshifted time.
                                nodes.Add(new(nodes_data[i].y, val));
                            }
                            if (isdebuf)
                            {
                                // File names carry time_start and time_end, so each time interval
                                // writes its own pair of files.
                                File.WriteAllLines(Path.Combine(shrinkage_log_dir, $"shrinkage_data_1_{shr_data.Value.shrinkage_data.time_start}_{shr_data.Value.shrinkage_data.time_end}.txt"), log_lines1);
                                File.WriteAllLines(Path.Combine(shrinkage_log_dir, $"shrinkage_data_2_{shr_data.Value.shrinkage_data.time_start}_{shr_data.Value.shrinkage_data.time_end}.txt"), log_lines2);
                            }
                            func = new Function(nodes, true);

                        }
                        // The curve built above is discarded when only the value at the start time
                        // is needed; the caller receives null.
                        if (shr_data.HasValue && shr_data.Value.shrinkage_data.only_calculation_at_t_start) return null;
                        // For this type the x axis is scaled after shifting and trimming, unlike
                        // the curve type, which scales the shift itself.
                        if (func != null) mult_factor = (1 / 86400d);
                    }
                    else
                        throw new Exception($"Unknown shrinkage type: {m.typ}!");

                    if (func != null)
                    {
                        // Default shift moves the curve back by the global start time; curve-type
                        // materials are shifted by the current analysis time instead. Example:
                        // Itime = 172800 gives shift -172800, then -2 after the factor.
                        long shift = (long)-global_start_time;
                        if (m.typ == Material_initial_strain.e_typ.curve) shift = -Itime;

                        if (abs_factor != null) shift = Convert.ToInt64(Convert.ToDouble(shift) * abs_factor);

                        // The shift is applied only to member (1D) sections or curve types; other
                        // curves are adjusted by trimming alone.
                        if (members_1d || m.typ == Material_initial_strain.e_typ.curve) func.ModifyByShift(shift, members_1d, 0, Itime != 0);
                        // Trimming happens only for a negative shift. Members and curves trim at
                        // 0; other sections trim at -shift, so global_start_time = 500 trims at
                        // 500.
                        if (shift < 0) func.ModifyByTrim(members_1d || m.typ == Material_initial_strain.e_typ.curve ? 0 : -shift);
                        if (mult_factor != null) func.ScaleX((double)mult_factor);

                        // The new id is the largest existing shrinkage id plus one and its ix is
                        // the current count. Keys.Max cannot see an empty set here because the
                        // source record was just found. m.Modify also registers func into the
                        // shared function list.
                        Material_initial_strain m_new = m.Modify(this.shrinkageIds.Keys.Max() + 1, this.shrinkage.Count, func, functions);
                        this.shrinkage.Add(m_new);
                        shrinkageIds.Add(m_new.id, m_new.ix);
                        // Only a record that was actually created is cached, so later calls with
                        // the same key reuse it.
                        this.rheo_mod_shrinkageIds.Add(rheo_key, m_new.id);
                        newid = m_new.id;
                    }
                }
                return newid;
            }
            public string GetMaxShrinkage()
            {
                return "";
            }
            /// <summary>
            /// Throws for an unknown id rather than returning a default index.
            /// </summary>
            private int IdToIxMaterialShrinkageParameter(int i)
            {
                if (shrinkageIds.TryGetValue(i, out var v)) return v;

                throw new Exception("Material Shrinkage Parameter with ID=\"" + i.ToString() + "\" was not found!");
            }

            public Material_initial_strain GetMaterialShrinkageParameterById(int i)
            {
                return this.shrinkage[IdToIxMaterialShrinkageParameter(i)];
            }
        }
        /// <summary>
        /// Base of member, surface and solid initial strains; typ says whether strains come from a
        /// time curve held in the shared function list.
        /// </summary>
        [Serializable]
        public class Material_initial_strain
        {
            public enum e_typ
            {
                curve, dormerio_function
            }
            public int id { get; private set; } = -1;
            public int ix { get; private set; } = -1;
            /// <summary>
            /// 1-based number of the registered curve; stays 0 when no curve was registered.
            /// </summary>
            public int nfunction { get; private set; }
            public e_typ typ { get; private set; }

            /// <summary>
            /// The checked cast throws OverflowException for ids above int.MaxValue. A curve is
            /// registered only when typ is curve and a diagram exists. AddFunction reports a
            /// 0-based index through num, stored here plus one.
            /// </summary>
            public Material_initial_strain(UInt32 id, int index, diagram_xy diagram, VelkaData VD, e_typ typ)
            {
                this.id = checked((int)id);
                this.ix = index;
                this.typ = typ;
                if (typ == e_typ.curve && diagram != null)
                {
                    int num = 0;
                    Function func = new Function(diagram, false, false, Function.function_type.InitialStrain, false, null, false, 1 / 86400d, Function.interpolate_type.Linear);
                    func.ControlFunctionIsFunction();
                    VD.functions.AddFunction(func, ref num);
                    nfunction = num + 1;
                }
            }

            /// <summary>
            /// Produces a copy under a new id and index that points to the newly registered
            /// function. Member and surface copies also take their strain values from the
            /// function's first node, and solid copies keep theirs. The default typ makes every
            /// derived record a curve type.
            /// </summary>
            public Material_initial_strain Modify(int id, int index, Function function, Functions functions, e_typ typ = e_typ.curve)
            {
                Material_initial_strain m = DeepClone(this, false);
                m.id = id;
                m.ix = index;
                m.typ = typ;
                int num = 0;
                functions.AddFunction(function, ref num);
                m.nfunction = num + 1;
                switch (m)
                {
                    // Dispatch by runtime type, since the base class has no strain fields of its
                    // own.
                    case Material_initial_strain_member m_1d: m_1d.Modify(function); break;
                    case Material_initial_strain_surface m_2d: m_2d.Modify(function); break;
                    case Material_initial_strain_solid m_3d: break;
                    default: break;
                }
                return m;
            }
            public int GetId()
            {
                return id;
            }
        }
        [Serializable]
        public class Material_initial_strain_member : Material_initial_strain
        {
            /// <summary>
            /// Set from the input values in the constructor, or from the curve's first node by
            /// Modify.
            /// </summary>
            public double eps_x { get; protected set; }
            public double eps_y { get; protected set; }
            public double kappa_y { get; protected set; }
            public double kappa_z { get; protected set; }

            /// <summary>An initial strain of members: a time curve of the axial strain, or the strain and curvatures themselves.</summary>
            public Material_initial_strain_member(material_initial_strain_base_member m, int index, VelkaData VD)
                : base(m.id, index, m.diagram, VD, m.diagram != null ? e_typ.curve : e_typ.dormerio_function)
            {
                // The curve type is chosen by the constructor's base call whenever the input
                // diagram is not null.
                eps_x = m.eps_x;
                kappa_y = m.kappa_y;
                kappa_z = m.kappa_z;
            }

            /// <summary>
            /// Takes the first node's y as the axial strain; Enumerable.First throws on a function
            /// with no nodes.
            /// </summary>
            public void Modify(Function function)
            {
                this.eps_x = function.nodes.First().y;
            }
        }
        /// <summary>An initial volumetric strain of solids: a time curve, or the strain itself.</summary>
        [Serializable]
        public class Material_initial_strain_solid : Material_initial_strain
        {
            /// <summary>
            /// Copied from the input; Modify leaves solids unchanged.
            /// </summary>
            public double eps_v { get; protected set; }

            public Material_initial_strain_solid(material_initial_strain_base_solid m, int index, VelkaData VD)
                : base(m.id, index, m.diagram, VD, m.diagram != null ? e_typ.curve : e_typ.dormerio_function)
            {
                eps_v = m.eps_v;
            }
        }
        [Serializable]
        public class Material_initial_strain_surface : Material_initial_strain
        {
            public double eps_x { get; protected set; }
            public double eps_y { get; protected set; }
            public double kappa_y { get; protected set; }
            public double kappa_z { get; protected set; }

            /// <summary>An initial strain of surfaces: a time curve of the in-plane strain, or the strains and curvatures themselves.</summary>
            public Material_initial_strain_surface(material_initial_strain_base_surface m, int index, VelkaData VD)
                : base(m.id, index, m.diagram, VD, m.diagram != null ? e_typ.curve : e_typ.dormerio_function)
            {
                eps_x = m.eps_x;
                eps_y = m.eps_y;
                kappa_y = m.kappa_y;
                kappa_z = m.kappa_z;
            }

            /// <summary>
            /// The first node's y goes into both in-plane strains, so a derived surface strain is
            /// equal in x and y.
            /// </summary>
            public void Modify(Function function)
            {
                this.eps_x = function.nodes.First().y;
                this.eps_y = function.nodes.First().y;
            }
        }
        [Serializable]
        public class TensionStiffening
        {
            /// <summary>
            /// WITHOUT_TENSION_STIFFENING is the first member, so an instance with no input data
            /// keeps this type by default.
            /// </summary>
            public enum type_stiffness_tension
            {
                WITHOUT_TENSION_STIFFENING,
                QUAST,
                MODIFIED_QUAST
            }
            public type_stiffness_tension type { get; private set; }
            public double calculational_axial_tensile_strength { get; private set; }
            public double calculational_crack_strain { get; private set; }
            public double exponent_parabola { get; private set; }
            public double exponent_tension_stiffening { get; private set; }


            public TensionStiffening()
            {
            }
            /// <summary>
            /// A null input leaves every field at its default. The modified variant reads no
            /// parabola exponent or crack strain, and an unrecognized subclass keeps type
            /// WITHOUT_TENSION_STIFFENING with strength and exponent still copied.
            /// </summary>
            public TensionStiffening(tension_stiffening_base ts)
            {
                if (ts != null)
                {
                    calculational_axial_tensile_strength = ts.calculational_axial_tensile_strength;
                    exponent_tension_stiffening = ts.exponent_tension_stiffening;
                    switch (ts)
                    {
                        case tension_stiffening_modified_quast tsmq:
                            this.type = type_stiffness_tension.MODIFIED_QUAST;
                            break;
                        case tension_stiffening_quast tsq:
                            this.type = type_stiffness_tension.QUAST;
                            exponent_parabola = tsq.exponent_parabola;
                            calculational_crack_strain = tsq.calculational_crack_strain;
                            break;
                        default:
                            break;
                    }
                }
            }
            /// <summary>
            /// Sets all fields directly, with no check that they fit the chosen type.
            /// </summary>
            public TensionStiffening(type_stiffness_tension type, double calculational_axial_tensile_strength, double calculational_crack_strain, double exponent_parabola, double exponent_tension_stiffening)
            {
                this.type = type;
                this.calculational_axial_tensile_strength = calculational_axial_tensile_strength;
                this.calculational_crack_strain = calculational_crack_strain;
                this.exponent_parabola = exponent_parabola;
                this.exponent_tension_stiffening = exponent_tension_stiffening;
            }
        }

        /// <summary>
        /// Common base for dynamic time-dependent data; it adds no members.
        /// </summary>
        [Serializable]
        public class Time_dependent_dynamic
        {

        }
        [Serializable]
        public class Diagram_dynamic_increase_factor_strain_rate : Time_dependent_dynamic
        {
            public Function diagram { get; private set; }
            public Material_visco_parameter material_visco_parameter;
            /// <summary>
            /// The diagram is wrapped with factor 1 and linear interpolation. A null visco
            /// parameter leaves the field null.
            /// </summary>
            public Diagram_dynamic_increase_factor_strain_rate(diagram_xy diagram, Material_visco_parameter material_visco_parameter)
            {
                this.diagram = new Function(diagram, false, false, Function.function_type.Default, false, null, false, 1, Function.interpolate_type.Linear);
                if (material_visco_parameter != null) this.material_visco_parameter = material_visco_parameter;
            }
        }

        [Serializable]
        public partial class Materials
        {
            /// <summary>
            /// Position in this list is each material's ix, and materialIds maps id to that
            /// position. Modify swaps records in place, so positions never move.
            /// </summary>
            public List<Material> material { get; private set; } = new List<Material>();
            public Dictionary<int, int> materialIds { get; private set; } = new Dictionary<int,int>();
            /// <summary>
            /// Cache keyed by a list of surface modifications, which needs the comparer below
            /// because List&lt;T&gt; compares by reference.
            /// </summary>
            private Dictionary<(int, List<StructureModification.SurfaceModification>, int), int> mod_created_surf_secs { get; set; } = new(new ModCreatedSurfSecsKeyComparer());
            private struct ModCreatedSurfSecsKeyComparer : IEqualityComparer<(int, List<StructureModification.SurfaceModification>, int)>
            {
                /// <summary>
                /// Lists are equal when they hold equal elements in the same order.
                /// </summary>
                public bool Equals((int, List<StructureModification.SurfaceModification>, int) x, (int, List<StructureModification.SurfaceModification>, int) y)
                {
                    // Porovnání samostatných prvků tuple
                    return x.Item1 == y.Item1 && x.Item2.SequenceEqual(y.Item2) == true && x.Item3 == y.Item3;
                }

                public int GetHashCode((int, List<StructureModification.SurfaceModification>, int) obj)
                {
                    // The element hashes are combined by XOR, which ignores order. Equal sequences
                    // still hash equally, so the hash stays consistent with Equals.
                    int hash1 = obj.Item1.GetHashCode();
                    int hash2 = 0;

                    if (obj.Item2 != null)
                        foreach (var element in obj.Item2)
                            hash2 ^= element.GetHashCode(); // Použijte XOR pro kombinaci hash kódů prvků seznamu

                    int hash3 = obj.Item3.GetHashCode();

                    // Kombinace hash kódů prvků tuple
                    return HashCode.Combine(hash1, hash2, hash3);
                }
            }

            private Dictionary<(int, float?, float?), int> mod_creep_created_mats { get; set; } = new();

            /// <summary>
            /// Lambda cache keyed by material id and the coefficient rounded to float, so doubles
            /// that differ only below float precision share one derived material.
            /// </summary>
            private Dictionary<(int, float), int> mod_lambda_created_mats { get; set; } = new();
            /// <summary>
            /// Set when any added material is thermal and never reset.
            /// </summary>
            public bool isThermalMaterial { get; private set; } = false;
            public bool isTensionStiffening_1D { get; private set; } = false;
            public bool isTensionStiffening_2D { get; private set; } = false;
            /// <summary>
            /// Ids of materials whose IsMaterialForFempnlin returns true; Modify keeps this set in
            /// step after a swap.
            /// </summary>
            public HashSet<int> material_FemPnLin { get; private set; } = new HashSet<int>();
            /// <summary>
            /// Maps an original material id to the ids of materials derived from or swapped in for
            /// it.
            /// </summary>
            public Dictionary<int, List<int>> material_children { get; set; } = new Dictionary<int, List<int>>();
            public MaterialViscoParameters materialViscoParameters { get; private set; }
            public MaterialRelaxations materialRelaxations { get; private set; }
            public MaterialShrinkageParameters materialShrinkageParameters { get; private set; }
            private e_section_method section_method { get; set; }
            public e_section_method Section_method
            {
                get => section_method;
                private set
                {
                    switch (value)
                    {
                        case e_section_method.PnLin:
                        case e_section_method.Linear:
                            break;
                        default:
                            new Exception("Unsupported member_section_method that is used in the section_geometry.");
                            break;
                    }
                    section_method = value;
                }
            }
            /// <summary>
            /// Private, so instances come only from Load and DeepCloneMaterials.
            /// </summary>
            private Materials()
            {
            }

            /// <summary>
            /// Replaces vd.materials with a new instance. The parameter sets are built before the
            /// materials, so FillMaterial can use them. With no materials in the input, the list
            /// stays empty.
            /// </summary>
            public static void Load(ref solver_input si, ref VelkaData vd)
            {
                vd.materials = new Materials();

                vd.materials.materialViscoParameters = new MaterialViscoParameters(ref si, ref vd);
                // The minimum age is copied into a static on FortranFunctions, so later rheology
                // calls use it.
                if (vd.materials.materialViscoParameters.min_age != null) FortranFunctions.min_age = vd.materials.materialViscoParameters.min_age;
                vd.materials.materialRelaxations = new MaterialRelaxations(ref si);
                vd.materials.materialShrinkageParameters = new MaterialShrinkageParameters(ref si, ref vd);

                if (si.structure?.materials != null && si.structure.materials.Length > 0)
                {
                    vd.materials.material = new List<Material>(si.structure.materials.Length);

                    for (int i = 0; i < si.structure.materials.Length; i++)
                    {
                        Material material = FillMaterial(si.structure.materials[i], i, vd);
                        vd.materials.AddMaterial(material);
                    }

                }
            }

            /// <summary>
            /// Throws for an unknown material id.
            /// </summary>
            private int IdToIxMaterial(int i)
            {
                if (materialIds.TryGetValue(i, out var v)) return v;

                throw new Exception("Material with ID=\"" + i.ToString() + "\" was not found!");
            }

            /// <summary>
            /// The caller must give m an ix equal to the current list count, since materialIds
            /// stores it as the position; a duplicate id throws in Dictionary.Add.
            /// </summary>
            public void AddMaterial(Material m)
            {
                // Flags only switch on, so a single thermal material marks the whole set.
                if (isThermalMaterial == false && m is Material_thermal) this.isThermalMaterial = true;
                this.material.Add(m);
                materialIds.Add(m.id, m.ix);
                if (m.id_org != null)
                {
                    if (material_children.ContainsKey((int)m.id_org))
                        material_children[(int)m.id_org].Add(m.id);
                    else
                        material_children.Add((int)m.id_org, new List<int>(1) { m.id });
                }

                if (m.IsMaterialForFempnlin()) this.material_FemPnLin.Add(m.id);

                // Once both tension stiffening flags are true, this check is skipped for the rest
                // of the materials.
                if (this.isTensionStiffening_1D == false || isTensionStiffening_2D == false)
                {
                    IsTensionStiffening(m, out bool is1d, out bool is2d);

                    if (is1d == true) isTensionStiffening_1D = is1d;
                    if (is2d == true) isTensionStiffening_2D = is2d;

                }

            }
            /// <summary>
            /// A null selection clones every material in key order. Ids are kept and ix is
            /// renumbered from 0 in list order, so the clone's lists are dense. Example: selecting
            /// ids 7 and 3 gives ix 0 and 1.
            /// </summary>
            public Materials DeepCloneMaterials(List<int> onlySelectedMaterials)
            {
                Materials materials = new();
                var list_mats = onlySelectedMaterials != null ? onlySelectedMaterials : this.materialIds.Keys.ToList();
                int ix=-1;
                foreach (var mat_id in list_mats) //klon rekneme jen u materialu ktere se pouzivaji (zjednoduseni a nejsou nutne vsechny)
                {
                    ix++;
                    Material m = DeepClone(this.GetMaterialById(mat_id), false);
                    m.SetIdIx(m.id_org, m.id, ix);
                    materials.AddMaterial(m);
                }
                return materials;
            }
            /// <summary>
            /// Each listed id that exists is replaced in place by a clone of the new material,
            /// which keeps the old id and index. References to the old id stay valid, and the
            /// clone's id_org records the new material's id. Ids not present are skipped without
            /// error.
            /// </summary>
            public void Modify(StructureModification.MaterialModification.MaterialModificationSwap mod)
            {
                foreach (int old_mat in mod.materials)
                    if (materialIds.ContainsKey(old_mat))
                    {
                        Material new_mat = DeepClone(this.GetMaterialById(mod.new_material), false);
                        int index = IdToIxMaterial(old_mat);

                        new_mat.SetIdIx(new_mat.id, old_mat, index);
                        this.material[index] = new_mat;

                        if (new_mat.id_org != null)
                        {
                            if (material_children.ContainsKey((int)new_mat.id_org))
                                material_children[(int)new_mat.id_org].Add(new_mat.id);
                            else
                                material_children.Add((int)new_mat.id_org, new List<int>(1) { new_mat.id });
                        }

                        // Keeps the FemPnLin set in step with the swapped-in material under the
                        // old id.
                        if (this.material_FemPnLin.Contains(old_mat))
                        {
                            if (new_mat.IsMaterialForFempnlin() == false)
                                this.material_FemPnLin.Remove(old_mat);
                        }
                        else
                        {
                            if (new_mat.IsMaterialForFempnlin()) this.material_FemPnLin.Add(old_mat);
                        }
                    }
            }

            /// <summary>
            /// A coefficient of exactly 1 returns matId unchanged. Otherwise a clone with the
            /// lambda factor is created once and cached. Example: lambda 0.8 on material 5, with
            /// largest id 12, creates id 13, and a second call with 0.8 returns 13.
            /// </summary>
            public int ModifyMaterialLambda(double lambda_coef, int matId)
            {
                int newmatId = matId;
                if (lambda_coef != 1d)
                {
                    var key = (matId, (float)lambda_coef);
                    if (mod_lambda_created_mats.TryGetValue(key, out var newmat))
                    {
                        newmatId = newmat;
                    }
                    else
                    {
                        Material drb_pB = GetMaterialById(matId);
                        Material drb_p = DeepClone(drb_pB, false);
                        // id_org points to the root original, so a clone of a clone is still
                        // listed under the first material in material_children.
                        drb_p.SetIdIx((drb_pB.id_org != null) ? drb_pB.id_org : drb_pB.id, materialIds.Keys.Max() + 1, material.Count);
                        // A factor modification whose only setting is the lambda coefficient.
                        StructureModification.MaterialModification.MaterialModificationFactor cov_mod = new StructureModification.MaterialModification.MaterialModificationFactor(null, 1, null);
                        cov_mod.SetLambda(lambda_coef);
                        drb_p.Modify(cov_mod);
                        AddMaterial(drb_p);
                        mod_lambda_created_mats.Add(key, drb_p.id);
                        newmatId = drb_p.id;
                    }
                }

                return newmatId;
            }
        }
    }
}
