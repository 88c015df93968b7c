/*
 * Turns parsed XML solver input into geotechnical settings objects, and writes and reads the data
 * derived from them. Each settings class takes one XML model node in its constructor and maps its
 * codes and optional values to properties, with defaults where values are missing.
 * Geotechnical_models collects the solid and surface groups from the input structure. It emits
 * solver text lines for the solid groups and computes per-element and per-node depth data from the
 * mesh. SaveGeotechSolidInfo stores that data in a binary .SDP file and LoadGeotechSolidInfo reads
 * it back, so the two must keep the same header and record layout.
 */
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Soil settings built from a soilin model node; the code-dependent strength coefficient
        /// keeps its NaN initializer unless the code is EC or DIN.
        /// </summary>
        [Serializable]
        public class GeotechnicalSoilinSettings : AnalysisGeotechnicalSettings
        {
            public GeotechnicalSoilinSettings() { }
            /// <summary>
            /// The same XML node goes to the base twice: through an as-cast as the subsoil model,
            /// and for its iteration limit and rigid factor. Only the code, coefficient and depth
            /// are set here.
            /// </summary>
            public GeotechnicalSoilinSettings(soilin_model_calculate t) :
                base(t as geotechnical_analysis_settings_subsoil_model, 
                    t.maximum_number_iteration, t.soil_rigid_factor)
            {
                code = ConvertSoilinCode(t.soilin_code);
                // EC takes the XML coefficient only when its Specified flag is set and otherwise
                // uses 0.2. DIN forces 0.0. CSN leaves the property at NaN, so readers can test
                // for NaN to see that no coefficient applies.
                switch (code)
                {
                    case FileISB.Settings.soilin_code.EC:
                        structural_strength_coefficient = t.structural_strength_coefficientSpecified
                            ? t.structural_strength_coefficient : 0.2;
                        break;
                    case FileISB.Settings.soilin_code.DIN:
                        structural_strength_coefficient = 0.0;
                        break;
                }
                depth_m = t.depth_m;
            }

            /// <summary>
            /// Maps the XML enum to the settings enum one to one. Any value other than CSN, DIN or
            /// EC throws, so a new XML member needs its own case here.
            /// </summary>
            private static FileISB.Settings.soilin_code ConvertSoilinCode(SolverMi.XML.soilin_code method)
            {
                switch (method)
                {
                    case SolverMi.XML.soilin_code.CSN:
                        return FileISB.Settings.soilin_code.CSN;
                    case SolverMi.XML.soilin_code.DIN:
                        return FileISB.Settings.soilin_code.DIN;
                    case SolverMi.XML.soilin_code.EC:
                        return FileISB.Settings.soilin_code.EC;
                    default:
                        throw new Exception("Unknown plate theory \"" + method.ToString() + "\"!");
                }
            }

            public FileISB.Settings.soilin_code code { get; private set; }
            public double depth_m { get; private set; }
            public double structural_strength_coefficient { get; private set; } = Double.NaN;

        }

        /// <summary>
        /// Pasternak settings; the iteration limit passed to the base is worked out by
        /// ResolveMaxIter before the instance exists.
        /// </summary>
        [Serializable]
        public class GeotechnicalPasternakSettings : AnalysisGeotechnicalSettings
        {
            public enum calc_C_type
            {
                Linear = 0,
                Iterative = 1
            };
            /// <summary>
            /// Initialised to 0, which is Linear, until the constructor's switch sets it.
            /// </summary>
            public calc_C_type calc_type { get; private set; } = 0;

            /// <summary>
            /// max_iter defaults to 10 and matters only for ITERATIVE input whose limit is not
            /// specified. For an unknown calculate_type, ResolveMaxIter returns max_iter, the base
            /// constructor still runs, and the exception comes from the switch afterwards.
            /// </summary>
            public GeotechnicalPasternakSettings(pasternak_model_calculate t, int max_iter = 10) :
                base(t, ResolveMaxIter(t, max_iter), 100.0) 
            {
                var method = t.calculate_type;
                switch (method)
                {
                    case pasternak_calculate_type.LINEAR:
                        calc_type = calc_C_type.Linear;
                        // Linear calculation always runs one iteration. The same limit is
                        // resolved before the base constructor runs.
                        max_iter = 1;
                        break;
                    case pasternak_calculate_type.ITERATIVE:
                        calc_type = calc_C_type.Iterative;
                        if (t.maximum_number_iterationSpecified)
                        {
                            max_iter = t.maximum_number_iteration;
                        }
                        break;
                    default:
                        throw new Exception("Unknown calc_type in pasternak: \""
                            + t.calculate_type.ToString() + "\".");
                }
            }

            /// <summary>
            /// Static because it runs inside the base-constructor call. Examples: LINEAR gives 1
            /// whatever the input; ITERATIVE with maximum_number_iteration 25 specified gives 25;
            /// ITERATIVE without it gives the caller's max_iter, which is 10 by default.
            /// </summary>
            private static int ResolveMaxIter(pasternak_model_calculate t, int max_iter)
            {
                if (t.calculate_type == pasternak_calculate_type.LINEAR)
                {
                    return 1;
                }
                if (t.calculate_type == pasternak_calculate_type.ITERATIVE && t.maximum_number_iterationSpecified)
                {
                    return t.maximum_number_iteration;
                }
                return max_iter;
            }
        }

        /// <summary>
        /// Holds the analysis number, the optional surface coefficients and the lift flag;
        /// surface_coeficients stays null when no coefficient node is given.
        /// </summary>
        [Serializable]
        public class GeotechnicalAssignStiffnessSettings : AnalysisGeotechnicalSettings
        {
            /// <summary>
            /// A public field rather than a property, so callers can overwrite it after
            /// construction.
            /// </summary>
            public int analysis;
            public GeotechnicalAssignStiffnessSurfaceCoeficients surface_coeficients
            {
                get; private set;
            }
            public bool surface_lift_condition { get; private set; }

            public GeotechnicalAssignStiffnessSettings(int analysis,
                assign_stiffnessSurface_models_coefficients surface_coefs, bool lift_condition)
            {
                this.analysis = analysis;
                if (surface_coefs != null)
                {
                    surface_coeficients = new GeotechnicalAssignStiffnessSurfaceCoeficients(surface_coefs);
                }
                this.surface_lift_condition = lift_condition;
            }

            /// <summary>
            /// The only way for outside code to change the lift condition after construction.
            /// </summary>
            public void SetSurfaceLift(bool lift)
            {
                this.surface_lift_condition = lift;
            }
        }

        /// <summary>
        /// Copy of the five surface coefficients taken from the XML node; the parameterless
        /// constructor leaves each one at 1.0.
        /// </summary>
        [Serializable]
        public class GeotechnicalAssignStiffnessSurfaceCoeficients
        {
            public GeotechnicalAssignStiffnessSurfaceCoeficients() { }
            public GeotechnicalAssignStiffnessSurfaceCoeficients(
                assign_stiffnessSurface_models_coefficients sc)
            {
                c1_x = sc.c1_x;
                c1_y = sc.c1_y;
                c1_z = sc.c1_z;
                c2_x = sc.c2_x;
                c2_y = sc.c2_y;
            }
            public double c1_x { get; private set; } = 1.0;
            public double c1_y { get; private set; } = 1.0;
            public double c1_z { get; private set; } = 1.0;
            public double c2_x { get; private set; } = 1.0;
            public double c2_y { get; private set; } = 1.0;
        }

        /// <summary>
        /// Reactivation parameters: CreateReactivation fills them from XML, and WriteReactivation
        /// and ContainsExcludeSoftening read them back.
        /// </summary>
        [Serializable]
        public class Reactivation_members
        {
            //parametry pro reactivation_of_failing_members
            public Reactivation_members() { }
            /// <summary>
            /// removed_invidually and reduced_stiffness are set in separate switch cases of
            /// CreateReactivation, so at most one of them is set on any instance.
            /// </summary>
            public bool removed_invidually { get; private set; }
            /// <summary>
            /// reactivation is based on this anoutn of previous not converged steps
            /// </summary>
            public double repeat_exclusion { get; private set; } = Double.NaN;
            /// <summary>
            /// NaN means no reduced stiffness was given; ContainsExcludeSoftening tests for exactly
            /// this.
            /// </summary>
            public double reduced_stiffness { get; private set; } = Double.NaN;

            /// <summary>
            /// Returns null for a null node, so callers must accept a null result. The reactivation
            /// limit is copied only when its Specified flag is set. The handling node is chosen by
            /// runtime type: reduced stiffness (rejected below 1e-15), individual removal, or any
            /// other type, which leaves both at their defaults.
            /// </summary>
            public static Reactivation_members CreateReactivation(reactivation_of_failing_members_base reactivation_of_failing_members)
            {
                Reactivation_members r = null;
                if (reactivation_of_failing_members != null)
                {
                    r = new Reactivation_members();
                    if (reactivation_of_failing_members.maximum_number_of_reactivationsSpecified)
                    {
                        r.repeat_exclusion = reactivation_of_failing_members.maximum_number_of_reactivations;
                    }
                    switch (reactivation_of_failing_members.reactivation_exceptional_handling)
                    {
                        case assign_reduced_stiffness_to_failing_members _assign:
                            // The floor keeps the reciprocal taken later in
                            // ContainsExcludeSoftening finite; a factor of 1e-15 gives 1e15.
                            if (_assign.reduction_factor_of_stiffness < 1.0E-15)
                            {
                                throw new Exception("XML.assign_reduced_stiffness_to_failing_members contains reduction_factor_of_stiffness that is not large enought =" +
                                    _assign.reduction_factor_of_stiffness.ToString() + ", limit is 1e-15.");
                            }
                            r.reduced_stiffness = _assign.reduction_factor_of_stiffness;
                            break;
                        case removed_failing_members_invidualy _removed:
                            r.removed_invidually = true;
                            break;
                        default:
                            break;
                    }
                }

                return r;
            }

            /// <summary>
            /// Builds a list holding zero or one "EXCLUDE = ..." line. With exclude true and rm
            /// null it gives YES. With individual removal and limit 3 it gives "OBO, REACTIVE[3]".
            /// Limit 3 alone gives "REACTIVE[3]", which replaces YES. Removal alone gives OBO. With
            /// exclude false and rm null the list stays empty.
            /// </summary>
            public static List<string> WriteReactivation(bool exclude, Reactivation_members rm)
            {
                var strings = new List<string>();
                string s = exclude ? "YES" : string.Empty;
                if (rm != null)
                {   //nastavení exclude když není obsaženo  v <reactivation_exceptional_handling exclude_failing_members="false">
                    bool r = rm.removed_invidually;
                    if (r)
                    {
                        s = "OBO";
                    }
                    if (!double.IsNaN(rm.repeat_exclusion))
                    {
                        // When OBO is set, the limit is appended after a comma; otherwise any
                        // earlier YES is dropped so the reactivation limit stands alone.
                        s = r ? s + ", " : string.Empty;
                        s = s + "REACTIVE[" + rm.repeat_exclusion.ToString() + "]";
                    }
                }
                if (!string.IsNullOrWhiteSpace(s))
                {
                    strings.Add("EXCLUDE = " + s + Environment.NewLine);
                }
                return strings;
            }

            /// <summary>
            /// Returns true only when the object exists and a reduced stiffness was set, and then d
            /// is its reciprocal; a factor of 0.01 gives d = 100. In every other case d is NaN.
            /// </summary>
            public static bool ContainsExcludeSoftening(Reactivation_members a, out double d)
            {
                var vr = a != null && !double.IsNaN(a.reduced_stiffness);
                d = vr ? 1.0 / a.reduced_stiffness : double.NaN;
                return vr;
            }
        }
        [Serializable]
        public partial class Geotechnical_models
        {
            /// <summary>
            /// Solid and surface groups keyed by their converted model id. The same objects also
            /// appear in solidGroups or surface_groups, which keep input order.
            /// </summary>
            public Dictionary<int, GeotechnicalMasive> geotechnical_masive { get; private set; }
                = new Dictionary<int, GeotechnicalMasive>(0);
            public List<SolidGroup> solidGroups { get; private set; } = new List<SolidGroup>(0);
            public List<SurfaceGroup> surface_groups { get; private set; } = new List<SurfaceGroup>(0);

            /// <summary>
            /// If the input, its structure or its model array is null, all three collections stay
            /// empty. Each model is dispatched by runtime type, and its array position i is passed
            /// on to the group factory. Dictionary.Add throws on a repeated id and an unknown model
            /// type throws, so either aborts construction.
            /// </summary>
            public Geotechnical_models(ref SolverMi.XML.solver_input SI, ref VelkaData VD)
            {
                if (SI == null || SI.structure == null || SI.structure.geotechnical_model == null)
                {
                    return;
                }

                if (SI.structure.geotechnical_model != null)
                {
                    int count = SI.structure.geotechnical_model.Length;
                    for (int i = 0; i < count; i++)
                    {
                        int id = VelkaData.ConvertUint(SI.structure.geotechnical_model[i].id);
                        switch (SI.structure.geotechnical_model[i])
                        {
                            case geotechnical_solids geotechnical_Solids:
                                var solidGroup = SolidGroup.CreateSolidGroup(geotechnical_Solids, VD, i);
                                solidGroups.Add(solidGroup);
                                geotechnical_masive.Add(id, solidGroup);
                                break;
                            case geotechnical_surfaces geotechnical_Surfaces:
                                var surfaceGroup = SurfaceGroup.CreateSurfaceGroup(geotechnical_Surfaces, VD, i);
                                surface_groups.Add(surfaceGroup);
                                geotechnical_masive.Add(id, surfaceGroup);
                                break;
                            default:
                                throw new Exception("Unknown Geotechnical_settings: " + SI.structure.geotechnical_model[i].ToString());
                        }
                    }
                }
            }

            public void LoadAutomaticSoilinSurfaces(Mesh.Sdc sdc)
            {
            }

            /// <summary>
            /// Appends solver text lines for the solid groups; nothing is added when there are
            /// none. It writes one SUPM_ORI line (-1 when the global axis points down, else 1).
            /// Each group with at least one solid then gets a SUPM line with its mesh_as_one flag
            /// and solid ids, followed by optional MAPREF, water and SOILIN_S lines.
            /// </summary>
            public void AddGeotechSolidsToDIV(List<string> list, VelkaData VD)
            {
                if (solidGroups.Count > 0)
                {
                    list.Add("SUPM_ORI    " + (VD.globalStructureSettings.globalAxisDown ? "-1" : "1") + Environment.NewLine);
                    for (int i = 0; i < solidGroups.Count; i++)
                    {
                        if (solidGroups[i].solids.Count >= 1)
                        {
                            string s = "SUPM    " + (solidGroups[i].mesh_as_one ? "1" : "0");
                            for (int j = 0; j < solidGroups[i].solids.Count; j++)
                            {
                                s = s + "    " + solidGroups[i].solids[j];
                            }
                            list.Add(s + Environment.NewLine);
                            if (solidGroups[i].map_mesh != null)
                            {
                                // The first three map fields are written through GetHashCode, and
                                // distance, element length and gradient as plain values;
                                // MAPREF_LIST then lists the map surfaces.
                                string mapLine = "MAPREF          " + solidGroups[i].map_mesh.connect_up.GetHashCode() + "     " + solidGroups[i].map_mesh.connect_down.GetHashCode() 
                                    + "     " + solidGroups[i].map_mesh.sphere.GetHashCode() + "     " + solidGroups[i].map_mesh.distance 
                                    + "     " + solidGroups[i].map_mesh.element_length + "     " + solidGroups[i].map_mesh.gradient;
                                list.Add(mapLine + Environment.NewLine);
                                mapLine = "MAPREF_LIST";
                                for (int m = 0; m < solidGroups[i].map_mesh.surfaces.Count; m++)
                                {
                                    mapLine = mapLine + "    " + solidGroups[i].map_mesh.surfaces[m];
                                }
                                list.Add(mapLine + Environment.NewLine);
                            }

                            bool hasWater = false;
                            // With undergroundWater null, the null-conditional comparison is
                            // false, so no water lines are written.
                            if (solidGroups[i].undergroundWater?.surfaces.Count > 0)
                            {
                                hasWater = true;
                                for (int w = 0; w < solidGroups[i].undergroundWater.surfaces.Count; w++)
                                {
                                    // Each WATER_S line lists the Item1 surface ids, a literal 0
                                    // separator, and then the Item2 ids.
                                    string waterLine = "WATER_S";
                                    foreach (int surfaceId in solidGroups[i].undergroundWater.surfaces[w].Item1)
                                    {
                                        waterLine = waterLine + "   " + surfaceId;
                                    }
                                    waterLine += "    0 ";
                                    foreach (int surfaceId in solidGroups[i].undergroundWater.surfaces[w].Item2)
                                    {
                                        waterLine = waterLine + "   " + surfaceId;
                                    }
                                    list.Add(waterLine + Environment.NewLine);
                                }
                            }
                            if (solidGroups[i].undergroundWater?.values.Count > 0)
                            {
                                hasWater = true;
                                for (int v = 0; v < solidGroups[i].undergroundWater.values.Count; v++)
                                {
                                    // Each water value pair becomes one WATER_Z line with its two
                                    // numbers.
                                    string waterLevel = "WATER_Z" + "    " + solidGroups[i].undergroundWater.values[v].Item1 + "    " + solidGroups[i].undergroundWater.values[v].Item2;
                                    list.Add(waterLevel + Environment.NewLine);
                                }
                            }
                            // CALCULATE_IN_NODES is written once per group when water surfaces or
                            // water levels were written.
                            if (hasWater)
                            {
                                list.Add("CALCULATE_IN_NODES" + Environment.NewLine);
                            }

                            // An explicit list is written as given. An empty but non-null list
                            // writes no SOILIN_S line and does not fall back to the automatic
                            // search below.
                            if (solidGroups[i].support_surfaces != null)
                            {
                                if (solidGroups[i].support_surfaces.Count > 0)
                                {
                                    string soilinLine = "SOILIN_S";
                                    for (int m = 0; m < solidGroups[i].support_surfaces.Count; m++)
                                    {
                                        soilinLine = soilinLine + "    " + solidGroups[i].support_surfaces[m];
                                    }
                                    list.Add(soilinLine + Environment.NewLine);
                                }
                            }
                            else
                            {// Doplnění povrchu do soilin_s
                                // The fallback scans every solid group, not just the current one.
                                // It collects each own or integrated surface of their solids for
                                // which MayHaveSubsoil holds, and the HashSet drops surfaces
                                // shared by several solids. Every group with a null list therefore
                                // writes the same SOILIN_S line.
                                string s_all = String.Empty;
                                HashSet<int>  s_all_list = new HashSet<int>();

                                for (int g = 0; g < solidGroups.Count; g++)
                                {
                                    for (int n = 0; n < solidGroups[g].solids.Count; n++)
                                    {
                                        Solid _s = VD.solids.GetSolidById(solidGroups[g].solids[n]);
                                        foreach (Surface _su in _s.surface)
                                        {
                                            if (_su.MayHaveSubsoil())
                                            {
                                                s_all_list.Add(_su.id);
                                            }
                                        }

                                        foreach (int _su in _s.integrated_surfaces)
                                        {
                                            if (VD.GetSurfaceById(_su).MayHaveSubsoil())
                                            {
                                                s_all_list.Add(_su);
                                            }
                                        }
                                    }
                                }

                                foreach (int _s in s_all_list)
                                {
                                    s_all = s_all + "  " + _s; 
                                }
                                // No line is written when no surface qualifies.
                                if (!string.IsNullOrEmpty(s_all))
                                {
                                    list.Add("SOILIN_S   " + s_all + Environment.NewLine);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Builds the .SDP file in memory and adds it to input only when at least one
            /// dictionary has entries; it returns true in every case. LoadGeotechSolidInfo expects
            /// this layout: eight Int64 header slots, then solid records of an Int32 key and two
            /// doubles, then an optional node block that starts with an Int32 count and an Int32
            /// record size.
            /// </summary>
            public static bool SaveGeotechSolidInfo(MinorTask.TaskInfo taskInfo,
                Dictionary<int, (double thickness, double clay_thickness)> geotechSolidInfo,
                Dictionary<int, (double thickness, double clay_thickness)> geotechNodesInfo,
                FilesMy input)
            {
                var name = taskInfo.name + ".SDP";
                if (geotechSolidInfo?.Count > 0 || geotechNodesInfo?.Count > 0)
                {
                    using (var ms = new MemoryStream())
                    {
                        var bw = new BinaryWriter(ms);

                        //hlavička, obsahuje offsety jednotlivých datových bloků
                        const int _hlavI_ = 8, _verze_ = 1, _typ_ = 20;
                        // Slot order: header length, version, solid record count, record size 20
                        // (Int32 key plus two doubles), node block offset, and three spare slots.
                        long[] hlavicka = new long[]
                        {
                            _hlavI_, _verze_, geotechSolidInfo?.Count ?? 0, _typ_,
                            /*offset pro geotechNodesInfo*/0, 0, 0, 0
                        };
                        // Written first as a placeholder so the solid records start right after
                        // the header. It is rewritten at the end, once the node offset is known.
                        Functions.Write(bw, hlavicka);

                        if (geotechSolidInfo?.Count > 0)
                        {
                            foreach (var helper in geotechSolidInfo)
                            {
                                bw.Write(helper.Key);
                                bw.Write(helper.Value.thickness);
                                bw.Write(helper.Value.clay_thickness);
                            }
                        }

                        if(geotechNodesInfo?.Count > 0)
                        {
                            // Index 4 is the node-offset slot; the current stream position, where
                            // the node block begins, becomes its value.
                            hlavicka[_hlavI_ - 4] = bw.BaseStream.Position;
                            bw.Write(geotechNodesInfo.Count);
                            bw.Write(_typ_);

                            foreach (var helper in geotechNodesInfo)
                            {
                                bw.Write(helper.Key);
                                bw.Write(helper.Value.thickness);
                                bw.Write(helper.Value.clay_thickness);
                            }
                        }
                        // Seeking back overwrites the placeholder with the filled-in header. The
                        // array keeps its length, so the rewrite cannot reach the records behind
                        // it.
                        bw.BaseStream.Seek(0, SeekOrigin.Begin);
                        Functions.Write(bw, hlavicka);
                        bw.Flush();
                        input.AddFile(new FilesMy.File(name, ms.ToArray()));
                    }
                }
                return true;
            }

            /// <summary>
            /// Finds the analysis folder through TryLoadAnInfo and reads the .SDP file from it.
            /// Both outputs stay null when the info or the file is missing, and each stays null
            /// when its block is absent. Returns true when a solid or node block was read.
            /// </summary>
            public static bool LoadGeotechSolidInfo(MinorTask.TaskInfo taskInfo,
                out Dictionary<int, (double thickness, double clay_thickness)> geotechSolidInfo,
                out Dictionary<int, (double thickness, double clay_thickness)> geotechNodesInfo)
            {
                bool r = false;
                geotechSolidInfo = null;
                geotechNodesInfo = null;

                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(taskInfo.RootWorkingFolder, SolverMc.AnalysesInfo.e_type.TransMatrices,
                    taskInfo.name, (int?)null, out var anInfo, false))
                {
                    var name = taskInfo.name + ".SDP";
                    var pathGS = Path.Combine(taskInfo.RootWorkingFolder, anInfo.folder, name);
                    if (File.Exists(pathGS))
                    {
                        using (BinaryReader reader = new BinaryReader(new FileStream(pathGS, FileMode.Open,
                             FileAccess.Read, FileShare.Read)))
                        {//pro jistotu délka v 64 bitové skupině
                            int pos_i = 0;
                            long hlav = reader.ReadInt64();
                            pos_i++;
                            long ver = reader.ReadInt64();
                            pos_i++;
                            long count = reader.ReadInt64();
                            pos_i++;
                            long lenK = reader.ReadInt64();
                            pos_i++;
                            long pos_Node = 0;
                            // Slot 0 gives the header length. The node offset is read only when
                            // there are more than four slots, and any further slots are skipped,
                            // so shorter or longer headers still parse.
                            if (hlav > pos_i)
                            {
                                pos_Node = reader.ReadInt64(); pos_i++;
                            }
                            while (pos_i < hlav)
                            {
                                reader.ReadInt64(); pos_i++;
                            }
                            // Padding after each record beyond the 20 bytes actually read. A
                            // stored size of 28 skips 8 bytes per record; a size of 20 skips none.
                            int data_pos_length = (int)lenK - 20;
                            if (count > 0)
                            {
                                // The solid records start right after the header; with 8 slots
                                // that is byte 64.
                                reader.BaseStream.Seek(hlav * 8, SeekOrigin.Begin);
                                geotechSolidInfo = new Dictionary<int, (double thickness, double clay_thickness)>((int)count);
                                for (int t = 0; t < (int)count; t++)
                                {
                                    var key = reader.ReadInt32();
                                    var value1 = reader.ReadDouble();
                                    var value2 = reader.ReadDouble();
                                    if (data_pos_length > 0) { reader.ReadBytes(data_pos_length); }
                                    geotechSolidInfo.Add(key, (value1, value2));
                                }
                                r = true;
                            }
                            // An offset of zero means no node block was written.
                            if (pos_Node > 0)
                            {
                                reader.BaseStream.Seek(pos_Node, SeekOrigin.Begin);
                                // The node block carries its own Int32 count and record size, and
                                // its records are padded the same way as the solid records.
                                count = reader.ReadInt32();
                                lenK = reader.ReadInt32();
                                data_pos_length = (int)lenK - 20;
                                geotechNodesInfo = new Dictionary<int, (double thickness, double clay_thickness)>((int)count);
                                for (int t = 0; t < (int)count; t++)
                                {
                                    var key = reader.ReadInt32();
                                    var value1 = reader.ReadDouble();
                                    var value2 = reader.ReadDouble();
                                    if (data_pos_length > 0) { reader.ReadBytes(data_pos_length); }
                                    geotechNodesInfo.Add(key, (value1, value2));
                                }
                                r = true;
                            }
                        }
                    }
                }
                return r;
            }
            /// <summary>
            /// vytvoření SolidGeotechInfo obsahují uloženi tloušťky prvků konečných objemů v rámci řešení geotechnické úlohy
            /// </summary>
            /// <param name="VD">data elementů pro získání č. těles, řešení tlouštěk pro těleso, generování info mesh.Element3d</param>
            /// <param name="ET">vlastnosti elementů pro tělesa za generování info mesh.Element3d</param>
            /// <param name="geotechSolidInfo">tloušťky v rámci KO k řešení úloh</param>
            /// <returns></returns>
            public bool TryCreateGeotechSolidInfo(VelkaData VD,  ElementsSpecialChar ET, 
                out Dictionary<int, (double thickness, double clay_thickness)> geotechSolidInfo,
                out Dictionary<int, (double thickness, double clay_thickness)> geotechNodesInfo)
            {
                // Solid data comes from the older centroid-based method when the mesh has no
                // soilDepth or its verze is -666; otherwise it comes from the soilDepth columns.
                // Node data from soilDepthNodes is computed in both cases. Returns true when
                // either output was filled.
                bool r = false;
                geotechSolidInfo = null;
                geotechNodesInfo = null;

                if (VD.mesh.soilDepth == null || VD.mesh.soilDepth.verze == -666)
                {
                    r = TryCreateGeotechSolidInfo_Old(VD, ET ,out geotechSolidInfo);
                }
                else
                {
                    if (solidGroups.Count > 0 && VD.mesh != null && VD.mesh.soilDepth != null)
                    {
                        var dictionarySolidDepth = new Dictionary<int, (double thickness, double clay_thickness)>();
                        // For each element, depth is the sum of its macro lengths and
                        // clay_thickness a sum of lengths times specific weights. A macro id that
                        // is not a known solid adds only its water length times 10.0. A solid adds
                        // its dry part times the dry weight and its water part times the weight
                        // for the second flag true. For example, length 3 with water 1 and weights
                        // 18 and 10 gives depth 3 and 2·18 + 1·10 = 46.
                        for (int i = 0; i < VD.mesh.soilDepth.elements.Count; i++)
                        {
                            double depth = 0;
                            double clay_thickness = 0;
                            int elem = VD.mesh.soilDepth.elements[i].id;
                            for (int j = 0; j < VD.mesh.soilDepth.elements[i].macros.Count; j++)
                            {
                                int solidId = VD.mesh.soilDepth.elements[i].macros[j].id;
                                bool isClay = VD.solids.solidIds.ContainsKey(solidId) == false;
                                double depth_solid = VD.mesh.soilDepth.elements[i].macros[j].lenght;
                                double depth_solid_water = VD.mesh.soilDepth.elements[i].macros[j].lenght_water;
                                if (isClay)
                                {
                                    clay_thickness += depth_solid_water * 10.0;
                                }
                                else
                                {
                                    var s = VD.solids.GetSolidById(solidId);

                                    Material mtrl = Material.TakeMaterial(3, elem, s.physical_properties.GetMaterial(VD.materials),
                                        VD.materials, ref ET, ET.solid_temperature_water);

                                    clay_thickness += (depth_solid - depth_solid_water) * mtrl.GetSpecificWeight(false, false) +
                                        depth_solid_water * mtrl.GetSpecificWeight(false, true);
                                }
                                depth += depth_solid;
                            }

                            // An element listed twice throws instead of overwriting its first
                            // value.
                            if (dictionarySolidDepth.ContainsKey(elem))
                            {
                                throw new Exception("3d element " + elem.ToString()
                                    + " is defined multiple times in different solid groups.");
                            }
                            dictionarySolidDepth.Add(elem, (depth, clay_thickness));
                        }

                        if (dictionarySolidDepth.Count > 0)
                        {
                            geotechSolidInfo = dictionarySolidDepth;
                            r = true;
                        }
                    }
                }

                // Node values are plain sums with no specific weights: depth adds the lengths and
                // clay_thickness adds only the water lengths. Macros of length 2 and 3 with water
                // 0 and 1 give (5, 1).
                if (solidGroups.Count > 0 && VD.mesh != null && VD.mesh.soilDepthNodes != null)
                {
                    var dictionaryNodesDepth = new Dictionary<int, (double thickness, double clay_thickness)>();
                    for (int i = 0; i < VD.mesh.soilDepthNodes.elements.Count; i++)
                    {
                        double depth = 0;
                        double clay_thickness = 0;
                        int elem = VD.mesh.soilDepthNodes.elements[i].id;
                        for (int j = 0; j < VD.mesh.soilDepthNodes.elements[i].macros.Count; j++)
                        {
                            int solidId = VD.mesh.soilDepthNodes.elements[i].macros[j].id;
                            double depth_solid = VD.mesh.soilDepthNodes.elements[i].macros[j].lenght;
                            double depth_solid_water = VD.mesh.soilDepthNodes.elements[i].macros[j].lenght_water;
                            clay_thickness += depth_solid_water;
                            depth += depth_solid;
                        }

                        // As with elements, a repeated node id throws.
                        if (dictionaryNodesDepth.ContainsKey(elem))
                        {
                            throw new Exception("Node " + elem.ToString()
                                + " is defined multiple times in different solid groups.");
                        }
                        dictionaryNodesDepth.Add(elem, (depth, clay_thickness));
                    }

                    if (dictionaryNodesDepth.Count > 0)
                    {
                        geotechNodesInfo = dictionaryNodesDepth;
                        r = true;
                    }
                }

                return r;
            }

            /// <summary>
            /// Older path. For each group, the water height is the sum of |Item2 − Item1| over its
            /// water values. Each solid's element range from firstElem to lastElem, inclusive, is
            /// then scanned, and elements without a center are skipped.
            /// </summary>
            private bool TryCreateGeotechSolidInfo_Old(VelkaData VD, ElementsSpecialChar ET,
                out Dictionary<int, (double thickness, double clay_thickness)> geotechSolidInfo)
            {
                bool r = false;
                geotechSolidInfo = null;
                if (solidGroups.Count > 0 && VD.mesh != null)
                {
                    var dictionary = new Dictionary<int, (double thickness, double clay_thickness)>();
                    for (int i = 0; i < solidGroups.Count; i++)
                    {
                        double waterHeight = 0.0;
                        if (solidGroups[i].undergroundWater != null && solidGroups[i].undergroundWater.values != null)
                        {
                            foreach (var value in solidGroups[i].undergroundWater.values)
                            {
                                waterHeight += Math.Abs(value.Item2 - value.Item1);
                            }
                        }
                        List<int> solids = solidGroups[i].solids;
                        for (int j = 0; j < solids.Count; j++)
                        {
                            VelkaData.Mesh.Mto.Macro3d macro3d = VD.mesh.mto.GetMacro3d(solids[j]);
                            VelkaData.Solid s = VD.solids.GetSolidById(macro3d.macro);
                            int elem = macro3d.firstElem;
                            while (elem <= macro3d.lastElem)
                            {
                                if (VD.mesh.TryGetElem3dCenterAndVolume(elem, out var center, out var _, true))
                                {
                                    if (dictionary.ContainsKey(elem))
                                    {
                                        throw new Exception("3d element " + elem.ToString() + " is defined multiple times in different solid groups.");
                                    }
                                    // depth is the center's third coordinate, negated when the
                                    // global axis does not point down, so it is always measured
                                    // downward.
                                    double depth = center[2];
                                    if (!VD.globalStructureSettings.globalAxisDown)
                                    {
                                        depth = 0.0 - depth;
                                    }

                                    Material mtrl = Material.TakeMaterial(3, elem, s.physical_properties.GetMaterial(VD.materials), VD.materials, ref ET
                                        , ET.solid_temperature_water);

                                    // For example, depth 5, dry specific weight 18 and a group
                                    // water height of 2 give 5·18 − 2·10 = 70. The same water term
                                    // is subtracted at every element of the group.
                                    var clay_thickness = depth * mtrl.GetSpecificWeight(false, false) - waterHeight * 10.0;
                                    dictionary.Add(elem, (depth, clay_thickness));//bezpecne pro pozdejsi soilin pasternak
                                }
                                elem++;
                            }
                        }
                    }
                    if (dictionary.Count > 0)
                    {
                        geotechSolidInfo = dictionary;
                        r = true;
                    }
                }
                return r;
            }

        }
    }
}
