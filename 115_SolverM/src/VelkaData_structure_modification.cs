/*
 * Holds the modification records that scale or deactivate releases at nodes and member ends, along
 * lines and over surfaces, plus the coefficient, switch and time changes for surfaces, all nested
 * under VelkaData.StructureModification. Each release record keeps lists of targets and
 * per-direction factors that default to 1.0, and its static TryCreate methods build it from a
 * schema object reached through the static import of SolverMi.XML. Most of these builders accept
 * only the factor-carrying subtype of their input, while member hinges also accept a deactivation
 * subtype. Once a record is built, CalcModifiedC multiplies a given value by the factor for one
 * direction and GetCoef returns that factor alone. SurfaceModification carries a larger set of
 * multipliers and time data, and its Merge folds a second record into the first by multiplying
 * factors and checking that time and diaphragm data agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static SolverMi.XML;

namespace SolverM
{
	public partial class VelkaData
    {
        public partial class StructureModification
        {
            public partial class MemberModification : MemberModification_base
            {
                public partial class Code
                {
                    /// <summary>
                    /// Members take the default ordinals 0 to 5 in the order listed, so inserting
                    /// or reordering names shifts the integer value of every later one.
                    /// </summary>
                    public enum e_code
                    {
                        Aisc,
                        Csa,
                        Gb,
                        Ec,
                        Din,
                        Nen,
                    }
                }
            }

            [Serializable]
            public class NodeReleaseModification
            {
                /// <summary>
                /// Tells which member end a release applies to; ConvertHingeLocation maps the
                /// schema side onto it, and the full constructor defaults to both.
                /// </summary>
                public enum e_location
                {
                    start,
                    end,
                    both
                }

                /// <summary>
                /// Set from the hinge's member side for member hinges; node releases built by
                /// TryCreateNodeReleaseModification keep the constructor default of both.
                /// </summary>
                public e_location location;

                /// <summary>
                /// Starts at -1, and none of the methods in this class change it.
                /// </summary>
                public int ix = -1;

                // member refs
                public List<int> members = new List<int>();

                // node ids
                public List<int> ids = new List<int>();

                // node types
                public List<int> types = new List<int>();

                // deactivate dofs
                public DeactivationContacts.e_type? deactivate;

                // contact directions for deactivation
                public List<direction> deactivateList;

                // releases
                public double factor_x = 1.0;

                /// <summary>
                /// Like factor_x, each factor starts at 1.0, so CalcModifiedC leaves the value
                /// unchanged for any direction the source did not specify.
                /// </summary>
                public double factor_y = 1.0;

                public double factor_z = 1.0;

                public double factor_phi_x = 1.0;

                public double factor_phi_y = 1.0;

                public double factor_phi_z = 1.0;

                /// <summary>
                /// The builders fill it from the schema's warping_factor, and direction.dof_7
                /// selects it in CalcModifiedC and GetCoef.
                /// </summary>
                public double factor_dof_7 = 1.0;

                /// <summary>
                /// Leaves every list empty, deactivate null, all factors at 1.0 and location at
                /// start, the first enum value, which differs from the other constructor's default
                /// of both.
                /// </summary>
                public NodeReleaseModification() { }

                /// <summary>
                /// A null list argument keeps the empty list created by the field initialiser, so
                /// members, ids and types are not null right after this constructor; every other
                /// argument is copied as given.
                /// </summary>
                public NodeReleaseModification(List<int> members, List<int> ids, List<int> types,
                                               DeactivationContacts.e_type? deactivate = null, /* free of projects loading -> deactivation */
                                               double factor_x = 1.0, double factor_y = 1.0, double factor_z = 1.0,
                                               double factor_phi_x = 1.0, double factor_phi_y = 1.0, double factor_phi_z = 1.0,
                                               double factor_dof_7 = 1.0, e_location location = e_location.both)
                {
                    if (members != null)
                        this.members = members;
                    if (ids != null)
                        this.ids = ids;
                    if (types != null)
                        this.types = types;
                    this.deactivate = deactivate;
                    this.factor_x = factor_x;
                    this.factor_y = factor_y;
                    this.factor_z = factor_z;
                    this.factor_phi_x = factor_phi_x;
                    this.factor_phi_y = factor_phi_y;
                    this.factor_phi_z = factor_phi_z;
                    this.factor_dof_7 = factor_dof_7;
                    this.location = location;
                }

                /// <summary>
                /// START gives start, END gives end, and every other value of member_sides falls
                /// through to both.
                /// </summary>
                private static e_location ConvertHingeLocation(member_sides side)
                {
                    switch (side)
                    {
                        case member_sides.START:
                            return e_location.start;
                        case member_sides.END:
                            return e_location.end;
                        default:
                            return e_location.both;
                    }
                }

                /// <summary>
                /// for CRSC5X
                /// </summary>
                public static bool TryCreateMemberHingeModification(member_hinge_modification_base m, out NodeReleaseModification modification)
                {
                    // Builds a release for the members listed in m.refs, and with no refs it
                    // returns false and leaves modification null. A member_hinge_deactivate copies
                    // its deactivation type and optional direction list, a
                    // member_hinge_modification_factor copies each factor flagged as specified,
                    // and any other subtype returns false.
                    bool ret = false;
                    modification = null;

                    var refs = ConvertUintArrayToList(m.refs);
                    if (refs.Count > 0)
                    {
                        modification = new NodeReleaseModification(members: refs,
                                                                   ids: null,
                                                                   types: null,
                                                                   location: ConvertHingeLocation(m.member_side));
                        if (m is member_hinge_deactivate deactivate)
                        {
                            modification.deactivate = ConvertContactDeactivation(deactivate.deactivation_type);

                            // Specific directions are read only when the array is present and
                            // non-empty, and together with TURN_OFF they raise an exception
                            // instead of being stored.
                            if (deactivate.specific_directions is not null &&
                                deactivate.specific_directions.Length > 0)
                            {
                                if (modification.deactivate == DeactivationContacts.e_type.TURN_OFF)
                                    throw new Exception("member_hinge_deactivate cannot be set to TURN_OFF together with the specific_directions!");

                                modification.deactivateList = ConvertDirection(deactivate.specific_directions);
                            }
                        }
                        else if (m is member_hinge_modification_factor releaseFactor)
                        {
                            // Only factors whose Specified flag is set overwrite the 1.0 default.
                            // For example, with only rotation_phi_y_factor = 0.5 specified,
                            // factor_phi_y becomes 0.5 and the other six stay 1.0.
                            if (releaseFactor.translation_x_factorSpecified) modification.factor_x = releaseFactor.translation_x_factor;
                            if (releaseFactor.translation_y_factorSpecified) modification.factor_y = releaseFactor.translation_y_factor;
                            if (releaseFactor.translation_z_factorSpecified) modification.factor_z = releaseFactor.translation_z_factor;
                            if (releaseFactor.rotation_phi_x_factorSpecified) modification.factor_phi_x = releaseFactor.rotation_phi_x_factor;
                            if (releaseFactor.rotation_phi_y_factorSpecified) modification.factor_phi_y = releaseFactor.rotation_phi_y_factor;
                            if (releaseFactor.rotation_phi_z_factorSpecified) modification.factor_phi_z = releaseFactor.rotation_phi_z_factor;
                            if (releaseFactor.warping_factorSpecified) modification.factor_dof_7 = releaseFactor.warping_factor;
                        }
                        else
                            return false;

                        ret = true;
                    }

                    return ret;
                }

                /// <summary>
                /// for CRSC5X
                /// </summary>
                public static bool TryCreateNodeReleaseModification(node_release_modification_base m, out NodeReleaseModification modification)
                {
                    // Targets come from node ids and node types, and at least one of the two lists
                    // must be non-empty. Only a node_release_modification_factor sets ret, so
                    // every other subtype yields false.
                    bool ret = false;
                    modification = null;

                    var ids = ConvertUintArrayToList(m.ids);
                    var types = ConvertUintArrayToList(m.types);

                    if (ids.Count + types.Count > 0)
                    {
                        // Node releases have no member refs and keep location at the constructor
                        // default, both.
                        modification = new NodeReleaseModification(members: null, ids: ids, types: types);
                        if (m is node_release_modification_factor nodeReleaseFactor)
                        {
                            if (nodeReleaseFactor.translation_x_factorSpecified) modification.factor_x = nodeReleaseFactor.translation_x_factor;
                            if (nodeReleaseFactor.translation_y_factorSpecified) modification.factor_y = nodeReleaseFactor.translation_y_factor;
                            if (nodeReleaseFactor.translation_z_factorSpecified) modification.factor_z = nodeReleaseFactor.translation_z_factor;
                            if (nodeReleaseFactor.rotation_phi_x_factorSpecified) modification.factor_phi_x = nodeReleaseFactor.rotation_phi_x_factor;
                            if (nodeReleaseFactor.rotation_phi_y_factorSpecified) modification.factor_phi_y = nodeReleaseFactor.rotation_phi_y_factor;
                            if (nodeReleaseFactor.rotation_phi_z_factorSpecified) modification.factor_phi_z = nodeReleaseFactor.rotation_phi_z_factor;
                            if (nodeReleaseFactor.warping_factorSpecified) modification.factor_dof_7 = nodeReleaseFactor.warping_factor;
                            ret = true;
                        }
                    }
                    return ret;
                }

                /// <summary>
                /// Scales the given value by the factor for dir. For example, with factor_z = 0.25,
                /// CalcModifiedC(800, direction.z) returns 200. Any direction outside the seven
                /// handled here throws.
                /// </summary>
                public double CalcModifiedC(double c, direction dir)
                {
                    double calcCoef = c;
                    switch (dir)
                    {
                        case direction.x:
                            calcCoef *= this.factor_x;
                            break;
                        case direction.y:
                            calcCoef *= this.factor_y;
                            break;
                        case direction.z:
                            calcCoef *= this.factor_z;
                            break;
                        case direction.phi_x:
                            calcCoef *= this.factor_phi_x;
                            break;
                        case direction.phi_y:
                            calcCoef *= this.factor_phi_y;
                            break;
                        case direction.phi_z:
                            calcCoef *= this.factor_phi_z;
                            break;
                        case direction.dof_7:
                            calcCoef *= this.factor_dof_7;
                            break;
                        default:
                            throw new Exception("Unsupported MemberHinge direction \"" + dir.ToString() + "\".");
                    }
                    return calcCoef;
                }

                /// <summary>
                /// Returns the stored factor without scaling anything, so CalcModifiedC(c, dir)
                /// equals c times GetCoef(dir) for every direction both accept; an unknown
                /// direction throws here too.
                /// </summary>
                public double GetCoef(direction dir)
                {
                    double calcCoef = 1.0;
                    switch (dir)
                    {
                        case direction.x:
                            calcCoef = this.factor_x;
                            break;
                        case direction.y:
                            calcCoef = this.factor_y;
                            break;
                        case direction.z:
                            calcCoef = this.factor_z;
                            break;
                        case direction.phi_x:
                            calcCoef = this.factor_phi_x;
                            break;
                        case direction.phi_y:
                            calcCoef = this.factor_phi_y;
                            break;
                        case direction.phi_z:
                            calcCoef = this.factor_phi_z;
                            break;
                        case direction.dof_7:
                            calcCoef = this.factor_dof_7;
                            break;
                        default:
                            throw new Exception("Unsupported LineRelease direction \"" + dir.ToString() + "\".");
                    }
                    return calcCoef;
                }
            }

            /// <summary>
            /// Release changes along lines, targeted by line ids, line types or surface/line pairs,
            /// with factors for x, y, z and phi_x only.
            /// </summary>
            [Serializable]
            public class LineReleaseModification
            {
                public int ix = -1;

                public List<int> ids = new List<int>();

                public List<int> types = new List<int>();

                /// <summary>
                /// Each entry pairs the converted surface of one line hinge with the list built
                /// from its specific_lines; TryCreateLineReleaseModification appends one entry per
                /// hinge from both of its sources.
                /// </summary>
                public List<(int, List<int>)> surface_hinges = new List<(int, List<int>)>();

                // deactivate dofs
                public DeactivationContacts.e_type? deactivate;

                // contact directions for deactivation
                public List<direction> deactivateList;

                // releases
                public double factor_x = 1.0;

                public double factor_y = 1.0;

                public double factor_z = 1.0;

                public double factor_phi_x = 1.0;

                /// <summary>
                /// Lists are assigned as given, unlike in NodeReleaseModification, so a null
                /// argument leaves the field null.
                /// </summary>
                public LineReleaseModification(List<int> ids, List<int> types,
                                               List<(int, List<int>)> surface_hinges,
                                               DeactivationContacts.e_type? deactivate = null, /* free of projects loading -> deactivation */
                                               double factor_x = 1.0, double factor_y = 1.0, double factor_z = 1.0, double factor_phi_x = 1.0)
                {
                    this.ids = ids;
                    this.types = types;
                    this.surface_hinges = surface_hinges;
                    this.deactivate = deactivate;
                    this.factor_x = factor_x;
                    this.factor_y = factor_y;
                    this.factor_z = factor_z;
                    this.factor_phi_x = factor_phi_x;
                }

                /// <summary>
                /// for CRSC5X
                /// </summary>
                public static bool TryCreateLineReleaseModification(out LineReleaseModification modification, /* std version */
                                                                    line_release_modification_base m = null, line_hinge_modification_base line_hinge = null)
                {
                    // Collects targets from both optional sources: ids, types and hinge pairs from
                    // m, plus one more hinge pair from line_hinge. If neither source yields any
                    // target, it returns false and modification stays null.
                    bool ret = false;
                    modification = null;

                    List<int> ids = new List<int>();
                    List<int> types = new List<int>();
                    List<(int, List<int>)> surface_hinges = new List<(int, List<int>)>();

                    if (m is not null)
                    {
                        ids = ConvertUintArrayToList(m.ids);
                        types = ConvertUintArrayToList(m.types);
                        // When m.line_hinge is null, comparing i with the lifted null length gives
                        // false, so the loop body never runs.
                        for (int i = 0; i < m.line_hinge?.Length; i++)
                            surface_hinges.Add((ConvertUint(m.line_hinge[i].surface), ConvertUintArrayToList(m.line_hinge[i].specific_lines, true)));
                    }

                    if (line_hinge is not null)
                        surface_hinges.Add((ConvertUint(line_hinge.surface), ConvertUintArrayToList(line_hinge.specific_lines, true)));

                    if (ids.Count + types.Count + surface_hinges.Count > 0)
                    {
                        modification = new LineReleaseModification(ids: ids, types: types, surface_hinges: surface_hinges);

                        bool modif_is_created = false; // to know that it is not OTHER derivation => stop if 2 derivations are defined

                        // A non-null m must be the release factor subtype and a non-null
                        // line_hinge must be the hinge factor subtype; a mismatch on either
                        // returns false.
                        if (m is line_release_modification_factor lineReleaseFactor)
                        {
                            modif_is_created = true;
                            if (lineReleaseFactor.translation_x_factorSpecified) modification.factor_x = lineReleaseFactor.translation_x_factor;
                            if (lineReleaseFactor.translation_y_factorSpecified) modification.factor_y = lineReleaseFactor.translation_y_factor;
                            if (lineReleaseFactor.translation_z_factorSpecified) modification.factor_z = lineReleaseFactor.translation_z_factor;
                            if (lineReleaseFactor.rotation_phi_x_factorSpecified) modification.factor_phi_x = lineReleaseFactor.rotation_phi_x_factor;
                        }
                        else if (m is not null)
                            return false;

                        // Applied after m's factors, so a value specified on line_hinge wins. If m
                        // sets factor_x to 0.5 and line_hinge sets it to 0.2, factor_x ends at
                        // 0.2, and factors that neither source specifies stay 1.0.
                        if (line_hinge is line_hinge_modification_factor lineHingeFactor)
                        {
                            modif_is_created = true;
                            if (lineHingeFactor.translation_x_factorSpecified) modification.factor_x = lineHingeFactor.translation_x_factor;
                            if (lineHingeFactor.translation_y_factorSpecified) modification.factor_y = lineHingeFactor.translation_y_factor;
                            if (lineHingeFactor.translation_z_factorSpecified) modification.factor_z = lineHingeFactor.translation_z_factor;
                            if (lineHingeFactor.rotation_phi_x_factorSpecified) modification.factor_phi_x = lineHingeFactor.rotation_phi_x_factor;
                        }
                        else if (line_hinge is not null)
                            return false;

                        // True whenever a factor branch ran, and both branches can run in the same
                        // call.
                        ret = modif_is_created;
                    }

                    return ret;
                }

                /// <summary>
                /// for SASSI
                /// </summary>
                public static bool TryCreateLineReleaseModification(out LineReleaseModification modification, line_connection_modification_factor m)
                {
                    // Builds a line release from ids alone, with types and surface hinges always
                    // empty here. Any non-empty ids list gives true, and each factor is copied
                    // only if its Specified flag is set.
                    modification = null;

                    var ids = ConvertUintArrayToList(m?.ids);
                    if (ids.Count == 0)
                        return false;

                    modification = new LineReleaseModification(ids: ids,
                                                                types: new List<int>(),
                                                                surface_hinges: new List<(int, List<int>)>());

                    // releases
                    if (m.translation_x_factorSpecified) modification.factor_x = m.translation_x_factor;
                    if (m.translation_y_factorSpecified) modification.factor_y = m.translation_y_factor;
                    if (m.translation_z_factorSpecified) modification.factor_z = m.translation_z_factor;
                    if (m.rotation_phi_x_factorSpecified) modification.factor_phi_x = m.rotation_phi_x_factor;

                    return true;
                }

                /// <summary>
                /// Same scaling as NodeReleaseModification.CalcModifiedC but limited to x, y, z and
                /// phi_x; phi_y, phi_z, dof_7 and any other direction throw.
                /// </summary>
                public double CalcModifiedC(double c, direction dir)
                {
                    double calcCoef = c;
                    switch (dir)
                    {
                        case direction.x:
                            calcCoef *= this.factor_x;
                            break;
                        case direction.y:
                            calcCoef *= this.factor_y;
                            break;
                        case direction.z:
                            calcCoef *= this.factor_z;
                            break;
                        case direction.phi_x:
                            calcCoef *= this.factor_phi_x;
                            break;
                        default:
                            throw new Exception("Unsupported LineRelease direction \"" + dir.ToString() + "\".");
                    }
                    return calcCoef;
                }

                /// <summary>
                /// Unlike CalcModifiedC, a direction outside x, y, z and phi_x does not throw here.
                /// It falls through the switch and returns the initial 1.0.
                /// </summary>
                public double GetCoef(direction dir)
                {
                    double calcCoef = 1.0;
                    switch (dir)
                    {
                        case direction.x:
                            calcCoef = this.factor_x;
                            break;
                        case direction.y:
                            calcCoef = this.factor_y;
                            break;
                        case direction.z:
                            calcCoef = this.factor_z;
                            break;
                        case direction.phi_x:
                            calcCoef = this.factor_phi_x;
                            break;
                    }
                    return calcCoef;
                }
            }

            /// <summary>
            /// Release changes over surfaces, targeted by surface ids or types, with translation
            /// factors for x, y and z only.
            /// </summary>
            [Serializable]
            public class SurfaceReleaseModification
            {
                public int ix = -1;

                public List<int> ids = new List<int>();

                public List<int> types = new List<int>();

                // deactivate dofs
                public DeactivationContacts.e_type? deactivate;

                // contact directions for deactivation
                public List<direction> deactivateList;

                // releases
                public double factor_x = 1.0;

                public double factor_y = 1.0;

                public double factor_z = 1.0;

                /// <summary>
                /// Lists are assigned as given, so null arguments stay null.
                /// </summary>
                public SurfaceReleaseModification(List<int> ids, List<int> types,
                                                  DeactivationContacts.e_type? deactivate = null, /* free of projects loading -> deactivation */
                                                  double factor_x = 1.0, double factor_y = 1.0, double factor_z = 1.0)
                {
                    this.ids = ids;
                    this.types = types;
                    this.deactivate = deactivate;
                    this.factor_x = factor_x;
                    this.factor_y = factor_y;
                    this.factor_z = factor_z;
                }

                /// <summary>
                /// for CRSC5X
                /// </summary>
                public static bool TryCreateSurfaceReleaseModification(out SurfaceReleaseModification modification, /* std version */
                                                                       surface_release_modification_base m = null)
                {
                    // If m is null or both lists are empty, it returns false and modification
                    // stays null. Otherwise only a surface_release_modification_factor sets the
                    // result, and it copies the specified x, y and z factors.
                    bool ret = false;
                    modification = null;

                    List<int> ids = new List<int>();
                    List<int> types = new List<int>();

                    if (m is not null)
                    {
                        ids = ConvertUintArrayToList(m.ids);
                        types = ConvertUintArrayToList(m.types);
                    }
                    if (ids.Count + types.Count > 0)
                    {
                        modification = new SurfaceReleaseModification(ids: ids, types: types);

                        bool modif_is_created = false; // to know that it is not OTHER derivation => stop if 2 derivations are defined

                        if (m is surface_release_modification_factor surfaceReleaseFactor)
                        {
                            modif_is_created = true;
                            if (surfaceReleaseFactor.translation_x_factorSpecified) modification.factor_x = surfaceReleaseFactor.translation_x_factor;
                            if (surfaceReleaseFactor.translation_y_factorSpecified) modification.factor_y = surfaceReleaseFactor.translation_y_factor;
                            if (surfaceReleaseFactor.translation_z_factorSpecified) modification.factor_z = surfaceReleaseFactor.translation_z_factor;
                        }

                        ret = modif_is_created;
                    }

                    return ret;
                }

                /// <summary>
                /// Multiplies the given value by factor_x, factor_y or factor_z. Any rotational or
                /// other direction, such as direction.phi_x, throws.
                /// </summary>
                public double CalcModifiedC(double c, direction dir)
                {
                    double calcCoef = c;
                    switch (dir)
                    {
                        case direction.x:
                            calcCoef *= this.factor_x;
                            break;
                        case direction.y:
                            calcCoef *= this.factor_y;
                            break;
                        case direction.z:
                            calcCoef *= this.factor_z;
                            break;
                        default:
                            throw new Exception("Unsupported LineRelease direction \"" + dir.ToString() + "\".");
                    }
                    return calcCoef;
                }

                /// <summary>
                /// Returns the matching translation factor, and any other direction returns 1.0
                /// instead of throwing.
                /// </summary>
                public double GetCoef(direction dir)
                {
                    double calcCoef = 1.0;
                    switch (dir)
                    {
                        case direction.x:
                            calcCoef = this.factor_x;
                            break;
                        case direction.y:
                            calcCoef = this.factor_y;
                            break;
                        case direction.z:
                            calcCoef = this.factor_z;
                            break;
                    }
                    return calcCoef;
                }
            }

            [Serializable]
            public partial class SurfaceModification
            {
                /// <summary>
                /// Starts at -1, and none of the methods in this class change it.
                /// </summary>
                public int ix = -1;

                /// <summary>
                /// Target surface ids. Merge replaces this list with the union of both records'
                /// ids.
                /// </summary>
                public List<int> surfaces = new List<int>();

                /// <summary>
                /// The k fields act as multipliers: Merge multiplies them pairwise, and HasKMod
                /// reports whether any of them differs from 1.0.
                /// </summary>
                public double k11 = 1.0;

                public double k12 = 1.0;

                public double k13 = 1.0;

                public double k22 = 1.0;

                public double k23 = 1.0;

                public double k33 = 1.0;

                public double k44 = 1.0;

                public double k45 = 1.0;

                public double k55 = 1.0;

                public double k66 = 1.0;

                public double k67 = 1.0;

                public double k68 = 1.0;

                public double k77 = 1.0;

                public double k78 = 1.0;

                public double k88 = 1.0;

                // to advanced users
                public double k16 = 1.0;

                public double k17 = 1.0;

                public double k18 = 1.0;

                public double k27 = 1.0;

                public double k28 = 1.0;

                public double k38 = 1.0;

                /// <summary>
                /// Merge ORs this flag and the two shear-coupling flags, so once a flag is set on
                /// either record it stays set.
                /// </summary>
                public bool deactivate = false;

                public bool shear_coupling_switch = false;

                public bool shear_coupling_deactivation = false;

                /// <summary>
                /// Pairs a diaphragm type with a list of line releases. It can be changed only
                /// through Set_semirigid_diaph_type or Merge, and Merge compares the list by
                /// reference.
                /// </summary>
                public (semirigid_diaphragm_type semirigid_diaph_type, List<LineRelease> lineslist)? semirigid_diaph_type { get; private set; }

                /// <summary>
                /// Null means no creep value. Merge multiplies two present values and otherwise
                /// keeps whichever one is set.
                /// </summary>
                public double? creep;

                // time since
                public long? aging_dll;

                /// <summary>
                /// per layer, -1 means all layers
                /// </summary>
                public List<(int layer_ix, long aging_dll)> aging_layers_dll;

                /// <summary>
                /// Merge always clears this, whatever either record held.
                /// </summary>
                public int? new_section;

                /// <summary>
                /// time of all layers
                /// </summary>
                public long? global_rheological_time;

                /// <summary>
                /// reologcal per layer, -1 means all layers
                /// </summary>
                public List<(int physicalPropertyId, long mp)> rheological_time;

                /// <summary>
                /// Holds the current lambda first and the previous one second. The constructor
                /// seeds the second value with 1.0, and SetLambda shifts the old first value into
                /// it.
                /// </summary>
                public (double, double)? factor_bisection;

                /// <summary>
                /// material to change, new section, new aging_dll
                /// </summary>
                public List<(List<int> layers, int material, int? viscosity, int? shrinkage, long? curing_time)> material_change;

                /// <summary>
                /// mass calculation factor
                /// </summary>
                public double factor_mass = 1.0;

                /// <summary>
                /// weight calculation factor
                /// </summary>
                public double factor_weight = 1.0;

                /// <summary>
                /// Leaves surfaces as an empty list, every multiplier at 1.0, the flags false and
                /// all nullable data null.
                /// </summary>
                public SurfaceModification() { }

                /// <summary>
                /// surfaces is assigned as given, so a null argument leaves the field null. A
                /// present bisection_lambda becomes factor_bisection = (bisection_lambda, 1.0), so
                /// 0.4 gives (0.4, 1.0); without it factor_bisection stays null. creep and
                /// aging_layers_dll are not set here.
                /// </summary>
                public SurfaceModification(List<int> surfaces,
                                           bool deactivate = false,
                                           bool shear_coupling_switch = false,
                                           bool shear_coupling_deactivation = false,
                                           int? new_section = null,
                                           long? global_rheological_time = null, List<(int, long)> rheological_time = null,
                                           double? bisection_lambda = null, List<(int, int, int, int, long?)> material_change = null,
                                           double k11 = 1, double k12 = 1, double k13 = 1,
                                           double k22 = 1, double k23 = 1, double k33 = 1,
                                           double k44 = 1, double k45 = 1, double k55 = 1, double k66 = 1, double k67 = 1, double k68 = 1,
                                           double k77 = 1, double k78 = 1, double k88 = 1, double k16 = 1, double k17 = 1, double k18 = 1,
                                           double k27 = 1, double k28 = 1, double k38 = 1, double factor_weight = 1, double factor_mass = 1,
                                           long? aging_dll = null)
                {
                    this.surfaces = surfaces;
                    this.deactivate = deactivate;
                    this.shear_coupling_switch = shear_coupling_switch;
                    this.shear_coupling_deactivation = shear_coupling_deactivation;
                    this.new_section = new_section;
                    this.global_rheological_time = global_rheological_time;
                    this.rheological_time = rheological_time;
                    if (bisection_lambda is not null)
                        this.factor_bisection = (bisection_lambda.Value, 1.0);
                    this.aging_dll = aging_dll;
                    this.k11 = k11; this.k12 = k12; this.k13 = k13;
                    this.k22 = k22; this.k23 = k23;
                    this.k33 = k33;
                    this.k44 = k44; this.k45 = k45;
                    this.k55 = k55;
                    this.k66 = k66; this.k67 = k67; this.k68 = k68;
                    this.k77 = k77; this.k78 = k78;
                    this.k88 = k88;
                    this.k16 = k16; this.k17 = k17; this.k18 = k18;
                    this.k27 = k27; this.k28 = k28;
                    this.k38 = k38;
                    this.factor_weight = factor_weight;
                    this.factor_mass = factor_mass;
                }

                /// <summary>
                /// This is the only public way to replace the diaphragm data, since the property's
                /// setter is private; a null argument clears it.
                /// </summary>
                public void Set_semirigid_diaph_type((semirigid_diaphragm_type, List<LineRelease>)? typ)
                {
                    this.semirigid_diaph_type = typ;
                }

                /// <summary>
                /// Pushes a new lambda onto the pair. From (0.5, 1.0), SetLambda(0.3) gives (0.3,
                /// 0.5), and with no pair yet SetLambda(0.3) gives (0.3, 1.0).
                /// </summary>
                public void SetLambda(double lambda)
                {
                    if (this.factor_bisection is not null)
                        this.factor_bisection = (lambda, this.factor_bisection.Value.Item1);
                    else
                        this.factor_bisection = (lambda, 1.0);
                }

                /// <summary>
                /// Folds m into this record in place. Flags are ORed, multipliers are multiplied,
                /// and time and diaphragm data must agree or an exception is thrown. Fields handled
                /// earlier in the method are already changed by the time a later check throws.
                /// </summary>
                private void Merge(SurfaceModification m)
                {
                    // Union keeps this record's ids first, drops duplicates and appends m's new
                    // ids in order, so [1, 2] merged with [2, 3] gives [1, 2, 3].
                    surfaces = surfaces.Union(m.surfaces).ToList();
                    deactivate = deactivate || m.deactivate;
                    shear_coupling_switch |= m.shear_coupling_switch;
                    shear_coupling_deactivation |= m.shear_coupling_deactivation;
                    new_section = null; // no merge
                    // A global time set on both records must be equal, or this throws. When this
                    // record has none, it takes m's value, which may also be null.
                    if (this.global_rheological_time is not null)
                    {
                        if (m.global_rheological_time is not null &&
                            this.global_rheological_time.Value != m.global_rheological_time.Value)
                            throw new Exception("Wrong rheological data \"global_rheological_time\"!");
                    }
                    else
                        this.global_rheological_time = m.global_rheological_time;

                    // Per-layer times are added, not replaced. If this record has none, it takes a
                    // new list copied from m's.
                    if (m.rheological_time is not null)
                    {
                        if (this.rheological_time is null)
                            this.rheological_time = m.rheological_time.Select(x => x).ToList();
                        else
                        {
                            // When both lists start with the -1 all-layers entry, only index 0 is
                            // summed, so (-1, 10) and (-1, 5) give (-1, 15). First() throws if
                            // either list is empty.
                            if (this.rheological_time.First().Item1 == -1 && m.rheological_time.First().Item1 == -1) // merge simple add for all
                                this.rheological_time[0] = (-1, this.rheological_time[0].Item2 + m.rheological_time[0].Item2); // dll: time
                            else
                            {
                                // Otherwise the lists must match in length and in layer id
                                // position by position, and times add pairwise, so [(1, 10), (2,
                                // 20)] with [(1, 3), (2, 4)] gives [(1, 13), (2, 24)].
                                if (this.rheological_time.Count != m.rheological_time.Count)
                                    throw new Exception("Wrong rheological data for layers modification #1!");

                                for (int i = 0; i < m.rheological_time.Count; i++)
                                {
                                    if (this.rheological_time[i].Item1 != m.rheological_time[i].Item1)
                                        throw new Exception("Wrong rheological data for layers modification #2!");
                                    this.rheological_time[i] = (this.rheological_time[i].Item1, this.rheological_time[i].Item2 + m.rheological_time[i].Item2); // dll: time
                                }
                            }
                        }
                    }

                    // Only one of the two merged modifications may carry a bisection factor. After
                    // this check, this side's value is replaced by m's when m has one.
                    if (factor_bisection is not null && m.factor_bisection is not null)
                        throw new Exception("Wrong factor_bisection data \"factor_bisection\"!");
                    // If this side had a bisection factor and m has none, it is kept.
                    if (m.factor_bisection is not null) factor_bisection = m.factor_bisection;

                    // Each coefficient multiplies, so merging k11 = 0.5 with k11 = 0.8 leaves 0.4,
                    // while a record at the 1.0 default changes nothing.
                    this.k11 *= m.k11; this.k12 *= m.k12; this.k13 *= m.k13;
                    this.k22 *= m.k22; this.k23 *= m.k23;
                    this.k33 *= m.k33;
                    this.k44 *= m.k44; this.k45 *= m.k45;
                    this.k55 *= m.k55;
                    this.k66 *= m.k66; this.k67 *= m.k67; this.k68 *= m.k68;
                    this.k77 *= m.k77; this.k78 *= m.k78;
                    this.k88 *= m.k88;
                    this.k16 *= m.k16; this.k17 *= m.k17; this.k18 *= m.k18;
                    this.k27 *= m.k27; this.k28 *= m.k28;
                    this.k38 *= m.k38;

                    // Creep multiplies when both values are set. aging_dll and aging_layers_dll
                    // are replaced by m's values when present, the layer list as a new list.
                    if (m.creep is not null) this.creep = this.creep is null ? m.creep : this.creep * m.creep;
                    if (m.aging_dll is not null) this.aging_dll = m.aging_dll; // no merge
                    if (m.aging_layers_dll is not null) this.aging_layers_dll = m.aging_layers_dll.Select(x => x).ToList();

                    // A diaphragm on both records must have the same type and the very same list
                    // instance, or this throws. When they agree, or this record has none, m's pair
                    // is taken.
                    if (m.semirigid_diaph_type is not null)
                    {
                        if (semirigid_diaph_type is not null &&
                            (semirigid_diaph_type.Value.semirigid_diaph_type != m.semirigid_diaph_type.Value.semirigid_diaph_type ||
                            !ReferenceEquals(semirigid_diaph_type.Value.lineslist, m.semirigid_diaph_type.Value.lineslist)))
                            throw new Exception("Multiple semirigid_diaph_type is used, this is not allowed!");
                        else
                            this.semirigid_diaph_type = m.semirigid_diaph_type; // set default
                    }

                    // Mass and weight factors multiply like the k coefficients, so 0.9 and 0.5
                    // give 0.45.
                    factor_weight *= m.factor_weight;
                    factor_mass *= m.factor_mass;
                }

                /// <summary>
                /// True as soon as any of the 21 k coefficients differs from 1.0 by more than eps.
                /// With the default 1e-12, k33 = 1.0000001 counts but 1.0 + 1e-13 does not. Mass,
                /// weight, creep and the flags are not checked.
                /// </summary>
                public bool HasKMod(double eps = 1e-12)
                {
                    return Math.Abs(k11 - 1.0) > eps || Math.Abs(k12 - 1.0) > eps || Math.Abs(k13 - 1.0) > eps ||
                           Math.Abs(k22 - 1.0) > eps || Math.Abs(k23 - 1.0) > eps || Math.Abs(k33 - 1.0) > eps ||
                           Math.Abs(k44 - 1.0) > eps || Math.Abs(k45 - 1.0) > eps || Math.Abs(k55 - 1.0) > eps ||
                           Math.Abs(k66 - 1.0) > eps || Math.Abs(k67 - 1.0) > eps || Math.Abs(k68 - 1.0) > eps ||
                           Math.Abs(k77 - 1.0) > eps || Math.Abs(k78 - 1.0) > eps || Math.Abs(k88 - 1.0) > eps ||
                           Math.Abs(k16 - 1.0) > eps || Math.Abs(k17 - 1.0) > eps || Math.Abs(k18 - 1.0) > eps ||
                           Math.Abs(k27 - 1.0) > eps || Math.Abs(k28 - 1.0) > eps ||
                           Math.Abs(k38 - 1.0) > eps;
                }
            }
        }
    }
}
