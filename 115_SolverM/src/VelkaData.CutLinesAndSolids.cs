/*
 * Nested types of VelkaData that turn parsed XML input records into solver objects for spline,
 * surface, trajectory, intersection and cut lines, solids, gas parameters, initial strains and
 * physical nodes. Each line subclass hands its record to the Line base constructor and then copies
 * its own extra fields, narrowing unsigned IDs with checked casts. CutLine maps the XML settings
 * classes and enums onto its own enums, and its two subclasses then resolve node or line IDs
 * through lookups on VelkaData. Solids builds the gas parameter list before any solid, because gas
 * solids look up their parameters in that list by ID. Solids also keeps a dictionary from solid ID
 * to list position, which AddSolid, AddContactSolid and DeleteSolids have to keep in step with the
 * solid list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static SolverMi.XML;
using Newtonsoft.Json;
using SolverMc;

namespace SolverM
{
    /// <summary>
    /// Velka data pro vypocet
    /// </summary>
    public partial class VelkaData
    {
        /// <summary>
        /// Cara tvora splinem
        /// </summary>
        [Serializable]
        public class Local_cubic_spline_line : Line
        {
            /// <summary>
            /// Řádka tvořená spojitou křivkou 
            /// </summary>
            public Local_cubic_spline_line(ref SolverMi.XML.local_cubic_spline_line RFL, Nodes nodes, int index, bool node_YZ = false)
                : base(RFL, nodes, index, node_YZ)
            { }
        }
                /// <summary>
        /// Cara tvora splinem
        /// </summary>
        [Serializable]
        public class Bezier_spline_line : Line
        {
            /// <summary>
            /// Řádka tvořená spojitou křivkou 
            /// </summary>
            public Bezier_spline_line(ref SolverMi.XML.bezier_spline_line RFL, Nodes nodes, int index, bool node_YZ = false)
                : base(RFL, nodes, index, node_YZ)
            { }
        }

        /// <summary>
        /// Cara tvora splinem
        /// </summary>
        [Serializable]
        public class B_spline_line : Line
        {
            public int degree { get; private set; }

            /// <summary>
            /// Řádka tvořená spojitou křivkou 
            /// </summary>
            public B_spline_line(ref SolverMi.XML.B_spline_line RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
                // The checked cast throws OverflowException when the input degree does not fit in
                // an int, so an oversized value never wraps to a negative degree.
                degree = checked((int)RFL.degree);
            }
        }

        /// <summary>
        /// Holds the ID of the surface the line lies on, plus start and end points given in that
        /// surface's parametric coordinates.
        /// </summary>
        [Serializable]
        /// <summary>
        /// Řádka na ploše
        /// </summary>
        public class On_surface_line : Line
        {
            public int surface { get; private set; }
            /// <summary>
            /// The empty-array defaults are replaced in the constructor by whatever
            /// ConvertDoubleArray returns.
            /// </summary>
            public double[] parametric_coordinate_start { get; private set; } = [];
            public double[] parametric_coordinate_end { get; private set; } = [];
        
          
            public On_surface_line(ref SolverMi.XML.on_surface_line RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
                // The surface reference is narrowed with a checked cast, so an ID above
                // int.MaxValue throws instead of wrapping.
                surface =  checked((int)RFL.on_surface);
                parametric_coordinate_start = ConvertDoubleArray(RFL.parametric_coordinate_start) ;
                parametric_coordinate_end = ConvertDoubleArray(RFL.parametric_coordinate_end);
            }
        }

        [Serializable]
        /// <summary>
        /// Projety řádek
        /// </summary>
        public class Traject_line : Line
        {
            /// <summary>
            /// Only the first entry of the input definition_trajectory is used. An empty input
            /// makes the [0] index throw before the line is finished.
            /// </summary>
            public int definition_trajectory { get; private set; }
            /// <summary>
            /// NaN is only a placeholder, because the constructor always overwrites it with the
            /// input angle.
            /// </summary>
            public double angle_rotation { get; private set; } = Double.NaN;

            /// <summary>
            /// Projety řádek
            /// </summary>
            public Traject_line(ref SolverMi.XML.traject_line RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
                angle_rotation = RFL.angle_rotation;
                definition_trajectory = checked((int)RFL.definition_trajectory[0]);
            }
        }

        [Serializable]
        /// <summary>
        /// Průnik ploch
        /// </summary>
        public class Inter_section_line : Line
        {
            /// <summary>
            /// The NaN default is always overwritten in the constructor with the input accuracy
            /// value.
            /// </summary>
            public double accuracy_penetration { get; private set; } = Double.NaN;

            /// <summary>
            /// IDs of the intersecting surfaces, converted from the unsigned input array by
            /// ConvertUintArray.
            /// </summary>
            public int[] surfaces { get; private set; } = [];

            /// <summary>
            /// Průnik ploch
            /// </summary>
            public Inter_section_line(ref SolverMi.XML.inter_section_line RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
                accuracy_penetration = RFL.accuracy_penetration;
                surfaces = ConvertUintArray(RFL.surfaces);
            }
        }

        [Serializable]
        /// <summary>
        /// Která reprezentuje řádku pro tvorbu obecné plochy
        /// </summary>
        public class CutLine : Line
        {

            /// <summary>
            /// Set from the XML cut_type. GEODESIC maps to geodesic and SECTION maps to section.
            /// </summary>
            public enum cut_line_types { geodesic, section }
            public cut_line_types type { get; private set; }

            /// <summary>
            /// The first three members come from the alignment type of a welding_line setting.
            /// boundary_line is chosen whenever the setting is a boundary_line object.
            /// </summary>
            public enum welding_line_types
            {
                half_of_weld_allowance_to_neigbourding_pattern,
                weld_allowance_to_left_pattern,
                weld_allowance_to_right_pattern,
                boundary_line
            }
            /// <summary>
            /// If cutting_line_settings matches neither case, or its alignment type matches no
            /// case, this keeps the enum default 0, which is
            /// half_of_weld_allowance_to_neigbourding_pattern.
            /// </summary>
            public welding_line_types welding_line { get; private set; }
            /// <summary>
            /// Stays NaN unless the matching XML Specified flag is set, so a NaN value means that
            /// no allowance was given.
            /// </summary>
            public double cutting_pattern_allowance_at_cutting_line { get; private set; } = Double.NaN;

            /// <summary>
            /// Holds one converted point per entry of the input definition_plane, in input order.
            /// </summary>
            public List<double[]> definiton_plane = new List<double[]>();
            /// <summary>
            /// Left empty by this constructor. Cut_via_section fills it from the definition_nodes
            /// IDs.
            /// </summary>
            public List<Node> node { get; private set; } = new List<Node>();
            /// <summary>
            /// Left empty by this constructor. Cut_via_two_lines fills it from the lines IDs.
            /// </summary>
            public List<Line> line { get; private set; } = new List<Line>();
            public List<int> surface { get; private set; } = new List<int>();
            public enum multi_cuts { none, parallel, rotated, according_guideline }
            /// <summary>
            /// Stays at multi_cuts.none, the enum default, when multicut_type is null or matches
            /// none of the three cases. In that case width stays NaN, tolerance stays null and the
            /// guideline ID stays 0.
            /// </summary>
            public multi_cuts multi_cut { get; private set; }
            public double multi_cut_width { get; private set; } = Double.NaN;
            public double? multi_cut_tolerance { get; private set; }
            /// <summary>
            /// Set only for the according_guideline multi-cut, where it holds the guideline's line
            /// ID.
            /// </summary>
            public int multi_cut_def_line { get; private set; }
            /// <summary>
            /// Set only for a rotated multi-cut. Every other kind leaves it false.
            /// </summary>
            public bool preserve_same_angle_between_cutting_lines { get; private set; }


            /// <summary>
            /// Která reprezentuje řádku pro tvorbu obecné plochy
            /// </summary>
            public CutLine(cut_line cl, Nodes vd, int index) : base(cl, vd, index)
            {
                // Surfaces are optional. A null array leaves the surface list empty.
                if (cl.surfaces != null)
                {
                    for (int a = 0; a < cl.surfaces.Length; a++)
                    {
                        surface.Add(ConvertUint(cl.surfaces[a]));
                    }
                }

                // Unlike surfaces, definition_plane is not null-checked, so the input must provide
                // it.
                for (int i = 0; i < cl.definition_plane.Length; i++)
                {
                    definiton_plane.Add(ConvertPoint(cl.definition_plane[i]));
                }

                // Branches on the runtime class of the settings object. Because each allowance is
                // copied only when its Specified flag is set, an unset allowance keeps the NaN
                // default.
                switch (cl.cutting_line_settings)
                {
                    case SolverMi.XML.welding_line CS1:
                        if (CS1.cutting_pattern_allowance_at_cutting_lineSpecified) cutting_pattern_allowance_at_cutting_line = CS1.cutting_pattern_allowance_at_cutting_line;
                        // An alignment value with no case here leaves welding_line at its enum
                        // default.
                        switch (CS1.alignment_type)
                        {
                            case SolverMi.XML.welding_line_types.HALF_OF_WELD_ALLOWANCE_TO_NEIGBOURDING_PATTERN:
                                welding_line = welding_line_types.half_of_weld_allowance_to_neigbourding_pattern;
                                break;
                            case SolverMi.XML.welding_line_types.WELD_ALLOWANCE_TO_LEFT_PATTERN:
                                welding_line = welding_line_types.weld_allowance_to_left_pattern;
                                break;
                            case SolverMi.XML.welding_line_types.WELD_ALLOWANCE_TO_RIGHT_PATTERN:
                                welding_line = welding_line_types.weld_allowance_to_right_pattern;
                                break;
                        }
                        break;
                    // A boundary_line setting fixes the kind to boundary_line. Its allowance comes
                    // from a field with a slightly different XML name,
                    // cutting_patterns_allowance_at_cutting_line.
                    case SolverMi.XML.boundary_line CS2:
                        welding_line = welding_line_types.boundary_line;
                        if (CS2.cutting_patterns_allowance_at_cutting_lineSpecified) cutting_pattern_allowance_at_cutting_line = CS2.cutting_patterns_allowance_at_cutting_line;
                        break;
                }

                // Any cut_type other than GEODESIC or SECTION throws, so a built CutLine always
                // has a known type.
                switch (cl.cut_type)
                {
                    case SolverMi.XML.cut_line_types.GEODESIC:
                        type = cut_line_types.geodesic;
                        break;
                    case SolverMi.XML.cut_line_types.SECTION:
                        type = cut_line_types.section;
                        break;
                    default:
                        throw new Exception("Unknow cut_line_types : \"" + cl.cut_type.GetType().ToString() + "\".");
                }
                // All three multi-cut kinds copy width and tolerance. Only rotated and
                // according_guideline then add their extra field.
                switch (cl.multicut_type)
                {
                    case SolverMi.XML.parallel PR:
                        multi_cut = multi_cuts.parallel;
                        multi_cut_width = PR.width;
                        multi_cut_tolerance = PR.tolerance;
                        break;
                    case SolverMi.XML.rotated RT:
                        multi_cut = multi_cuts.rotated;
                        multi_cut_width = RT.width;
                        multi_cut_tolerance = RT.tolerance;
                        preserve_same_angle_between_cutting_lines = RT.preserve_same_angle_between_cutting_lines;
                        break;
                    case SolverMi.XML.according_guideline AG:
                        multi_cut = multi_cuts.according_guideline;
                        multi_cut_width = AG.width;
                        multi_cut_tolerance = AG.tolerance;
                        // The guideline line ID is stored as a number only. It is not resolved to
                        // a Line object here.
                        multi_cut_def_line = ConvertUint(AG.line);
                        break;
                }
            }
        }

        [Serializable]
        /// <summary>
        /// Která reprezentuje řádku pro tvorbu obecné plochy
        /// </summary>
        public class Cut_via_section : CutLine
        {

            /// <summary>
            /// Která reprezentuje řádku pro tvorbu obecné plochy
            /// </summary>
            public Cut_via_section(ref cut_via_section RS, ref VelkaData VD, int index) : base(RS, VD.nodes, index)
            {
                // Reads the definition_nodes member by name through the reflection helper. The
                // cast succeeds only if the returned object is a uint[] or null; any other type
                // throws InvalidCastException.
                uint[]? uints = (uint[]?)SolverMc.Functions.GetObjectValueDyName(RS,"definition_nodes");
                if (uints != null)
                {
                    for (int a = 0; a < uints.Length; a++)
                    {
                        // Each ID is narrowed with a checked cast and resolved through
                        // VD.GetNodeById, so the nodes keep their input order.
                        node.Add(VD.GetNodeById(checked((int)uints[a])));
                    }
                }
            }
        }

        [Serializable]
        /// <summary>
        /// Která reprezentuje řádku pro tvorbu obecné plochy z
        /// </summary>
        public class Cut_via_two_lines : CutLine
        {

            /// <summary>
            /// Která reprezentuje řádku pro tvorbu obecné plochy z
            /// </summary>
            public Cut_via_two_lines(ref cut_via_two_lines RS, ref VelkaData VD, int index) : base(RS, VD.nodes, index)
            {
                // Reads the lines member by name in the same way as Cut_via_section, and the cast
                // has the same rule: the value must be a uint[] or null.
                uint[]? uints = (uint[]?)SolverMc.Functions.GetObjectValueDyName(RS,"lines");
                if (uints != null)
                {
                    for (int a = 0; a < uints.Length; a++)
                    {
                        // Each ID is resolved through VD.GetLineById in input order. Those lines
                        // must therefore already exist in VD when this constructor runs.
                        line.Add(VD.GetLineById(checked((int)uints[a])));
                    }
                }
            }
        }


        [Serializable]
        /// <summary>
        /// Telesa
        /// </summary>
        public class Solids
        {
            /// <summary>
            /// Backing field for Linear. It stays false unless without_rotation_dofs is specified
            /// in the solid settings.
            /// </summary>
            bool linear;
            public bool Linear { get { return linear; } private set { linear = value; } }
            /// <summary>
            /// Both stabilization values stay NaN unless their Specified flags are set in
            /// solid_settings.
            /// </summary>
            public double solid_PS_linear { get; private set; } = double.NaN;
            public double solid_PS_nonlinear { get; private set; } = double.NaN;
            
            public List<Solid> solid { get; private set; } = new List<Solid>(0);
            public List<Gas_parameters> gas_parameters { get; private set; } = new List<Gas_parameters>(0);
            /// <summary>
            /// Maps each solid ID to its position in the solid list. GetSolidById depends on these
            /// positions being correct.
            /// </summary>
            public Dictionary<int, int> solidIds { get; private set; } = new Dictionary<int, int>(0);
            /// <summary>
            /// Marks which solids are contact solids. Only the keys are read in this code
            /// (ContainsKey and Remove). CreateSolid stores ix as the value, while AddContactSolid
            /// stores the ID.
            /// </summary>
            public Dictionary<int, int> contactSolidIds { get; private set; } = new Dictionary<int, int>(0);

            /// <summary>
            /// Telesa
            /// </summary>
            public Solids(ref solver_input SI, ref VelkaData VD)
            {
                // Gas parameters are built first, so that gas solids created below can find theirs
                // by ID. Each one gets its array position as ix.
                if (SI.structure?.solid_gas_parameters != null && SI.structure.solid_gas_parameters.Length > 0)
                {
                    int count = SI.structure.solid_gas_parameters.Length;
                    for (int i = 0; i < count; i++)
                    {
                        gas_parameters.Add(new Gas_parameters(ref SI.structure.solid_gas_parameters[i], ref VD, i));
                    }
                }

                // Both the solids block and its settings are optional. When they are missing,
                // Linear stays false and the stabilization values stay NaN.
                if (SI.structure?.solids != null)
                {
                    if (SI.structure.solids.solid_settings != null)
                    {
                        if (SI.structure.solids.solid_settings.without_rotation_dofsSpecified) Linear = SI.structure.solids.solid_settings.without_rotation_dofs;
                        if (SI.structure.solids.solid_settings.stabilization_element_material_linearSpecified) solid_PS_linear = SI.structure.solids.solid_settings.stabilization_element_material_linear;
                        if (SI.structure.solids.solid_settings.stabilization_element_material_nonlinearSpecified) solid_PS_nonlinear = SI.structure.solids.solid_settings.stabilization_element_material_nonlinear;
                    }
                    if (SI.structure.solids.solid != null && SI.structure.solids.solid.Length > 0)
                    {
                        AddSolids(SI.structure.solids.solid, ref VD);
                    }
                }
            }

            /// <summary>
            /// Solids without contact solids.
            /// </summary>
            public List<Solid> SolidsWithoutContacts()
            {
                // With no contact solids this returns the solid list itself, not a copy, so a
                // caller who changes the result also changes Solids.
                if (contactSolidIds.Count == 0) return solid;
                return solid.FindAll(x => !contactSolidIds.ContainsKey(x.id));
            }

            /// <summary>
            /// Only contact solids.
            /// </summary>
            public List<Solid> SolidsOnlyContacts()
            {
                // Returns a new list in both branches. An empty list is returned when no contact
                // solids are registered.
                if (contactSolidIds.Count == 0) return new List<Solid>(0);
                return solid.FindAll(x => contactSolidIds.ContainsKey(x.id));
            }

             /// <summary>
             /// Each new solid gets its position in si as ix. That equals its position in the solid
             /// list only when the list was empty beforehand, as it is when the constructor calls
             /// this method.
             /// </summary>
             public void AddSolids(SolverMi.XML.solid_base[] si, ref VelkaData VD)
            {
                if (si != null)
                {
                    int count = si.Length;
                    for (int i = 0; i < count; i++)
                    {
                        AddSolid(CreateSolid(ref si[i], ref VD, gas_parameters, i));
                    }
                }
            }

            /// <summary>
            /// Create some solid.
            /// </summary>
            private Solid CreateSolid(ref solid_base RS, ref VelkaData VD, List<Gas_parameters> gas_parameters, int index)
            {
                // A null entry in the input array stops construction with an exception.
                if (RS == null) throw new Exception("Missing any surface!");
                Solid S2;
                switch (RS)
                {
                    // For standard solids the material is required. Viscosity and initial strain
                    // are passed only when their Specified flags are set, otherwise null, and the
                    // rotational-degree switch defaults to false.
                    case solid_type_standard S:
                        S2 = new Solid_standard(ConvertUint(S.id), ConvertUintArrayToList(S.definition_surfaces), ConvertUintArrayToList(S.integrated_nodes), ConvertUintArrayToList(S.integrated_lines),
                             ConvertUintArrayToList(S.integrated_surfaces), ConvertUintArrayToList(S.integrated_nodes_independent), ConvertUintArrayToList(S.integrated_lines_independent),
                              ConvertUintArrayToList(S.integrated_surfaces_independent), ConvertUintArrayToList(S.integrated_solids_independent), Rotation3d.ConvertRotation(S.axes_rotation),
                           ref VD, index, ConvertUint(S.material), S.deactivate_solid_rotational_degreesSpecified ? S.deactivate_solid_rotational_degrees : false,
                            S.material_visco_parameterSpecified ? ConvertUint(S.material_visco_parameter) : null, S.material_initial_strainSpecified ? ConvertUint(S.material_initial_strain)  : null
                            );
                        break;
                    // Contact solids from input are built as Solid_standard with an optional
                    // material and no viscosity or initial strain. They are also registered in
                    // contactSolidIds, where Dictionary.Add throws ArgumentException on a
                    // duplicate ID.
                    case solid_type_contact S:
                        S2 = new Solid_standard(ConvertUint(S.id), ConvertUintArrayToList(S.definition_surfaces), ConvertUintArrayToList(S.integrated_nodes), ConvertUintArrayToList(S.integrated_lines),
                             ConvertUintArrayToList(S.integrated_surfaces), ConvertUintArrayToList(S.integrated_nodes_independent), ConvertUintArrayToList(S.integrated_lines_independent),
                              ConvertUintArrayToList(S.integrated_surfaces_independent), ConvertUintArrayToList(S.integrated_solids_independent), Rotation3d.ConvertRotation(S.axes_rotation),
                           ref VD, index, S.materialSpecified ? ConvertUint(S.material) : null, S.deactivate_solid_rotational_degreesSpecified ? S.deactivate_solid_rotational_degrees : false, null, null);
                        contactSolidIds.Add(S2.id, S2.ix);
                        break;
                    // The gas solid's parameters are looked up by ID in the list passed in, which
                    // the constructor filled before any solid was created.
                    case solid_type_gas S:
                        S2 = new Solid_gas(ConvertUint(S.id), ConvertUintArrayToList(S.definition_surfaces), ConvertUintArrayToList(S.integrated_nodes), ConvertUintArrayToList(S.integrated_lines),
                             ConvertUintArrayToList(S.integrated_surfaces), ConvertUintArrayToList(S.integrated_nodes_independent), ConvertUintArrayToList(S.integrated_lines_independent),
                              ConvertUintArrayToList(S.integrated_surfaces_independent), ConvertUintArrayToList(S.integrated_solids_independent), Rotation3d.ConvertRotation(S.axes_rotation), ref VD,
                              GetGasParametersById(ConvertUint(S.gas_parameters), gas_parameters), index, ConvertUint(S.material), S.deactivate_solid_rotational_degreesSpecified ? S.deactivate_solid_rotational_degrees : false);
                        break;
                    default:
                        throw new Exception("Unknown surface \"" + RS.GetType().ToString() + "\".");
                }
                return S2;
            }
            /// <summary>
            /// Add some solid.
            /// </summary>
            public void AddSolid(Solid s)
            {
                // The stored position is s.ix, not the position at which s is appended. Callers
                // must set ix to solid.Count beforehand, and a duplicate ID makes solidIds.Add
                // throw.
                solid.Add(s);
                solidIds.Add(s.id, s.ix);
            }
            
            /// <summary>
            /// Add some contact solid with return.
            /// </summary>
            public Solid AddContactSolid(Rotation3d? rotation = null)
            {
                // The new ID is one above the largest existing ID, or 1 when there are no solids.
                // For example, with IDs 3 and 7 the new contact solid gets ID 8 and ix equal to
                // the current count.
                int id0 = 1;
                if (solid.Count > 0) id0 = solidIds.Keys.Max() + 1;
                Solid S = new Solid_contact(id0, solid.Count);
                S.SetRotation(rotation);
                AddSolid(S);
                // The value stored here is the ID, but only the key is ever looked up.
                contactSolidIds.Add(S.id, S.id);
                return S;
            }

            /// <summary>
            /// Return solid.
            /// </summary>
            public Solid GetSolidById(int i)
            {
                // Throws an Exception for an unknown ID. It relies on solidIds holding current
                // list positions.
                return solid[SolidIdToIx(i)];
            }
            
            private int SolidIdToIx(int i)
            {
                if (solidIds.TryGetValue(i, out int index)) return index;
                throw new Exception("Unable to find solid ID: \"" + i.ToString() + "\".");
            }

            /// <summary>
            /// Deleting solids.
            /// </summary>
            public void DeleteSolids(List<int> solidsIds)
            {
                // Removes the listed IDs from the solid list and from contactSolidIds, where a
                // missing key is ignored. It then rebuilds solidIds from the new positions. For
                // example, IDs [4, 9, 12] with 9 deleted leave {4:0, 12:1}. The ix stored on each
                // remaining Solid is not changed.
                solid = solid.Where(x => !solidsIds.Contains(x.id)).ToList();
                foreach (int deletedId in solidsIds) contactSolidIds.Remove(deletedId);
                solidIds = new Dictionary<int, int>();
                for (int i = 0, count = solid.Count; i < count; i++) solidIds.Add(solid[i].id, i);
            }

            /// <summary>
            /// Applies each modification to the solid IDs it lists. A null list does nothing, and
            /// IDs that are not present are skipped silently rather than throwing.
            /// </summary>
            public void Modify(List<StructureModification.SolidModification> mod, Materials materials)
            {
                if (mod != null)
                {
                    for (int i = 0; i < mod.Count; i++)
                    {
                        StructureModification.SolidModification M = mod[i];
                        // The ?. call skips solids that have no physical properties, such as
                        // contact solids created without a material.
                        if (M.material_change?.Count > 0)
                        {
                            foreach (int a in M.solids)
                            {
                                if (solidIds.ContainsKey(a))
                                {
                                    GetSolidById(a).physical_properties?.Modify(M.material_change);
                                }
                            }
                        }

                        // Replaces the solid's material with the one ModifyMaterialLambda returns
                        // for Item1 and the current material ID. There is no null check here, so
                        // each listed solid must have physical properties.
                        if (M.factor_bisection != null)
                        {
                            foreach (int a in M.solids)
                            {
                                if (solidIds.ContainsKey(a))
                                {
                                    Solid S = GetSolidById(a);
                                    S.physical_properties.SetMaterial(
                                      materials.ModifyMaterialLambda(M.factor_bisection.Value.Item1,
                                      S.physical_properties.GetMaterialId())
                                    );
                                }
                            }
                        }

                        // The gas parameters are looked up once for every listed ID, and the
                        // lookup happens before the ID check. Only Solid_gas instances take the
                        // new parameters; any other solid kind is left unchanged.
                        if (M.initial_gas_parameters != null)
                        {
                            foreach (int a in M.solids)
                            {
                                Gas_parameters GP = GetGasParametersById(M.initial_gas_parameters.Value, gas_parameters);
                                if (solidIds.ContainsKey(a))
                                {
                                    if (GetSolidById(a) is Solid_gas S) S.SetParameters(GP);
                                }
                            }
                        }
                    }
                }
            }
        }

        [Serializable]
        /// <summary>
        /// Solid.
        /// </summary>
        public class Solid
        {
            /// <summary>
            /// Input ID of the solid. ix is meant to be its position in Solids.solid, set by the
            /// creator or by SetIx.
            /// </summary>
            public int id { get; private set; }
            public int ix { get; private set; }
            /// <summary>
            /// Stays null when no material ID is given, and in solids built with the parameterless
            /// constructor.
            /// </summary>
            public Sections.PhysicalProperties physical_properties { get; private set; }

            /// <summary>
            /// ID lists copied from the input. The setters are public, so other code may replace
            /// them after construction.
            /// </summary>
            public List<int> integrated_nodes { get; set; } = new List<int>(0);
            public List<int> integrated_lines { get; set; } = new List<int>(0);
            public List<int> integrated_surfaces { get; set; } = new List<int>(0);
            public List<int> integrated_nodes_independent { get; set; } = new List<int>(0);
            public List<int> integrated_lines_independent { get; set; } = new List<int>(0);
            public List<int> integrated_surfaces_independent { get; set; } = new List<int>(0);
            public List<int> integrated_solids_independent { get; set; } = new List<int>(0);
            /// <summary>
            /// Holds whatever GetSurfaceById returns for each boundary ID. A null result is still
            /// added to this list, but because of ?. no solid ID is linked back onto it.
            /// </summary>
            public List<Surface> surface { get; private set; } = new List<Surface>();
            public Rotation3d? rotation { get; private set; }
            public bool layered_mesh { get; private set; }
            public bool deactivate_solid_rotational_degrees { get; private set; }

            public Solid(int id, List<int> surfaces, List<int> integrated_nodes, List<int> integrated_lines, List<int> integrated_surfaces,
            List<int> integrated_nodes_independent,
            List<int> integrated_lines_independent,
            List<int> integrated_surfaces_independent, List<int> integrated_solids_independent, Rotation3d? rotation,
            ref VelkaData VD, int index, int? material_id, int? viscosity_id, int? shrinkage_id, bool deactivate_solid_rotational_degrees)
            {
                this.id = id;
                this.ix = index;

                // Viscosity and shrinkage can only be attached once a material exists. Without a
                // material, both IDs are ignored.
                if (material_id != null) physical_properties = new Sections.PhysicalProperties(material_id.Value);
                if (physical_properties != null && viscosity_id != null) physical_properties.SetViscosity(viscosity_id);
                if (physical_properties != null && shrinkage_id != null) physical_properties.SetShrinkage(shrinkage_id);

                // The surfaces list must be non-null. Each boundary surface is told this solid's
                // ID, so surfaces and solids can find each other.
                for (int i = 0; i < surfaces.Count; i++)
                {
                    var boundary = VD.GetSurfaceById(surfaces[i]);
                    this.surface.Add(boundary);
                    boundary?.AddSolid(id);
                }
                // These three lists are assigned as given, even when null. The four independent
                // lists below keep their empty defaults when null is passed.
                this.integrated_nodes = integrated_nodes;
                this.integrated_lines = integrated_lines;
                this.integrated_surfaces = integrated_surfaces;
                if (integrated_nodes_independent != null) this.integrated_nodes_independent = integrated_nodes_independent;
                if (integrated_lines_independent != null) this.integrated_lines_independent = integrated_lines_independent;
                if (integrated_surfaces_independent != null) this.integrated_surfaces_independent = integrated_surfaces_independent;
                if (integrated_solids_independent != null) this.integrated_solids_independent = integrated_solids_independent;
                this.rotation = rotation;
                // Marks the solid for layered meshing when any layered-solid refinement entry
                // names this ID. This requires VD.meshSettings and its refinement settings to be
                // set.
                if (VD.meshSettings.refinement.solids_layered.Any(X => X.solid_id == id)) layered_mesh = true;
                this.deactivate_solid_rotational_degrees = deactivate_solid_rotational_degrees;
            }

            /// <summary>
            /// Leaves id and ix at 0, physical_properties null and every list empty. Solid_contact
            /// relies on this and then sets id and ix itself.
            /// </summary>
            public Solid()
            {
            }

            public void SetIx(int i)
            {
                ix = i;
            }

            public void SetId(int i)
            {
                id = i;
            }

            public void SetRotation(Rotation3d? rotation)
            {
                this.rotation = rotation;
            }
        }

        [Serializable]
        /// <summary>
        /// Some solid.
        /// </summary>
        public class Solid_standard : Solid
        {
            /// <summary>
            /// Stiffness kinds of a solid as written to the NONSTIFF field of the 3D stiffness
            /// table; reinforced is the FemPnLin kind (7) that FillData leaves untouched.
            /// </summary>
            public enum e_nonlinearity
            {
                none = 0,
                reinforced = 7
            }

            /// <summary>
            /// Takes viscosity_id and shrinkage_id as optional trailing parameters and reorders
            /// them into the base constructor's order, after material.
            /// </summary>
            public Solid_standard(int id, List<int> surfaces, List<int> integrated_nodes, List<int> integrated_lines, List<int> integrated_surfaces,
            List<int> integrated_nodes_independent,
            List<int> integrated_lines_independent,
            List<int> integrated_surfaces_independent, List<int> integrated_solids_independent, Rotation3d? rotation,
            ref VelkaData VD, int index, int? material, bool deactivate_solid_rotational_degrees, int? viscosity_id = null, int? shrinkage_id = null
            ) : base(id, surfaces, integrated_nodes, integrated_lines, integrated_surfaces,
            integrated_nodes_independent,
            integrated_lines_independent,
            integrated_surfaces_independent, integrated_solids_independent, rotation, ref VD, index, material, viscosity_id, shrinkage_id, deactivate_solid_rotational_degrees)
            { }
        }



        [Serializable]
        /// <summary>
        /// Some gas solid.
        /// </summary>
        public class Solid_gas : Solid
        {
            /// <summary>
            /// May be null when the caller passes no parameters. Modify can replace it later
            /// through SetParameters.
            /// </summary>
            public Gas_parameters parameters { get; private set; }

            /// <summary>
            /// Some gas solid.
            /// </summary>
            public Solid_gas(int id, List<int> surfaces, List<int> integrated_nodes, List<int> integrated_lines, List<int> integrated_surfaces,
            List<int>? integrated_nodes_independent,
            List<int>? integrated_lines_independent,
            List<int>? integrated_surfaces_independent, List<int>? integrated_solids_independent, Rotation3d? rotation,
            ref VelkaData VD, Gas_parameters? gas_parameters, int index, int? material, bool deactivate_solid_rotational_degrees) : base(id, surfaces,
            integrated_nodes,
            integrated_lines,
            integrated_surfaces,
            integrated_nodes_independent,
            integrated_lines_independent,
            integrated_surfaces_independent,
            integrated_solids_independent, rotation,
            ref VD, index, material, null, null, deactivate_solid_rotational_degrees)
            {
                this.parameters = gas_parameters;
            }

            public void SetParameters(Gas_parameters gas_parameters)
            {
                this.parameters = gas_parameters;
            }
        }

        [Serializable]
        /// <summary>
        /// Parametry.
        /// </summary>
        public class Gas_parameters
        {
            /// <summary>
            /// The checked cast throws OverflowException when the input ID does not fit in an int.
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// Position of this entry in the input solid_gas_parameters array.
            /// </summary>
            public int ix { get; private set; }
            /// <summary>
            /// Copied directly from the input pressure, with no unit conversion.
            /// </summary>
            public double presurre { get; private set; }
            public double temperature { get; private set; }

            /// <summary>
            /// Parametry.
            /// </summary>
            public Gas_parameters(ref solid_gas_parameter RS, ref VelkaData VD, int index)
            {
                id = checked((int)RS.id);
                ix = index;
                presurre = RS.pressure;
                temperature = RS.temperature;
            }
        }

        /// <summary>
        /// Contact solid created in code by Solids.AddContactSolid. It has no surfaces, material or
        /// integrated items, only an ID, a position and an optional rotation.
        /// </summary>
        [Serializable]
        /// <summary>
        /// Some contact solid.
        /// </summary>
        public class Solid_contact : Solid
        {
            /// <summary>
            /// Some contact solid.
            /// </summary>
            public Solid_contact(int id, int ix)
            {
                this.SetId(id);
                this.SetIx(ix);
            }
        }

        [Serializable]
        /// <summary>
        /// Pocatecni deformace (predepnuti).
        /// </summary>
        public class InitialStrain
        {
            public int id { get; private set; }
            public int ix { get; private set; }
            /// <summary>
            /// The constructor never assigns this, so it stays 0.
            /// </summary>
            public int function_id { get; private set; }
            /// <summary>
            /// The NaN defaults are always overwritten in the constructor with the input strain
            /// values.
            /// </summary>
            public double eps_x { get; private set; } = Double.NaN;
            public double kappa_y { get; private set; } = Double.NaN;
            public double kappa_z { get; private set; } = Double.NaN;

            public InitialStrain(ref initial_strain_base IS, int index, VelkaData VD)
            {
                id = checked((int)IS.id);
                ix = index;
                eps_x = IS.eps_x;
                kappa_y = IS.kappa_y;
                kappa_z = IS.kappa_z;
            }
        }

        [Serializable]
        /// <summary>
        /// Fyzikalni vlastnosti.
        /// </summary>
        public class PhysicalNode
        {
            public int id { get; private set; }
            public int ix { get; private set; }

            public Sections.PhysicalProperties physical_properties { get; private set; }

            public InitialStrain? initial_strain { get; private set; }
            public List<Node> nodes { get; private set; } = new List<Node>();
            /// <summary>
            /// Cross-section area of the node group, taken from a diameter or an area in the input.
            /// </summary>
            public double area { get; private set; } = Double.NaN;

            public PhysicalNode(ref SolverMi.XML.physical_node PN, Sections.PhysicalProperties physical_properties, Section_geometry VDGS, int index)
            {
                id = checked((int)PN.id);
                ix = index;
                this.physical_properties = physical_properties;
                // The initial strain is optional and is resolved by ID through the section
                // geometry.
                if (PN.initial_strainSpecified) initial_strain = VDGS.InitialStrainById(checked((int)PN.initial_strain));
                // Node IDs are resolved in input order through VDGS.NodeById. These lookups run
                // before the area check, so a lookup failure is reported first.
                for (int i = 0; i < PN.nodes.Length; i++)
                {
                    nodes.Add(VDGS.NodeById(checked((int)PN.nodes[i])));
                }
                // A diameter gives the area of a circle, d*d/4*pi. For example, a diameter of 2
                // gives 2*2/4*pi, which is about 3.1416.
                if (PN.diameterSpecified)
                {
                    area = PN.diameter * PN.diameter / 4.0 * Math.PI;
                }
                // An explicit area is applied after the diameter, so it wins when both are given.
                if (PN.areaSpecified)
                {
                    area = PN.area;
                }
                // Input that gives neither a diameter nor an area throws an exception.
                if (!PN.diameterSpecified && !PN.areaSpecified) throw new Exception("Wrong input for member_section_geometry in PhysicalNode area or diameter.");

            }

            /// <summary>
            /// Replaces the list reference itself, so later changes to the caller's list show
            /// through here.
            /// </summary>
            public void SetNodes(List<Node> nodes)
            {
                this.nodes = nodes;
            }
        }

        [Serializable]
        /// <summary>
        /// Fyzikalni vlastnosti.
        /// </summary>
        public partial class PhysicalLine
        {
            /// <summary>
            /// This part of the partial class declares only the ID and the position.
            /// </summary>
            public int id { get; private set; }
            public int ix { get; private set; }
        }

    }

}
