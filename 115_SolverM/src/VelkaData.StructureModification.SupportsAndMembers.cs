/*
 * Turns parsed modification records for supports, sections, nodes and members into solver-side
 * objects, and combines member modifications. Each TryCreate method converts the record's
 * reference arrays to int lists. It builds an object only when at least one reference is present
 * and reports success through its return value, with the result in an out parameter. Member
 * records are dispatched on their runtime type into one of three MemberModification_base
 * subclasses. MergeMemberModificationsWithoutSwap then folds the plain MemberModification entries
 * of a list into one object, multiplying factors and accumulating material changes, while section
 * swaps and tendon settings are skipped.
 */
using Newtonsoft.Json;
using SolverM;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class StructureModification
        {
            public partial class SupportReactivationNodal : SupportReactivationBase
            {
                /// <summary>
                /// Builds a nodal support reactivation from the record. It returns true with a new
                /// object only when the reference list is non-empty; otherwise it returns false and
                /// leaves modification null.
                /// </summary>
                public static bool TryCreateSupportReactivation
                (
                    nodal_reactivation_type m,
                    out SupportReactivationNodal modification
                )
                {
                    bool oValidMod = false;
                    modification = null;

                    // specific_item is converted the same way and passed on even when it gives an
                    // empty list; only refs decides whether the result is valid.
                    List<int> refs = VelkaData.ConvertUintArrayToList(m.refs);
                    List<int> item = VelkaData.ConvertUintArrayToList(m.specific_item);

                    if (refs.Count > 0)
                    {
                        // Each shift axis becomes NaN when add_shift is absent or that axis is not
                        // marked as specified, which keeps an unspecified axis distinct from an
                        // explicit 0. For example, add_shift with only x = 0.01 specified gives
                        // (0.01, NaN, NaN).
                        modification = new SupportReactivationNodal(
                            refs,
                            item,
                            CreatePositionType(m.reference_geometry),
                            m.add_shift != null && m.add_shift.xSpecified ? m.add_shift.x : double.NaN,
                            m.add_shift != null && m.add_shift.ySpecified ? m.add_shift.y : double.NaN,
                            m.add_shift != null && m.add_shift.zSpecified ? m.add_shift.z : double.NaN
                        );

                        oValidMod = true;
                    }

                    return oValidMod;
                }
            }//SupportReactivationNodal
            /// <summary>
            /// Line support reactivation that stores one optional shift component per global axis,
            /// each with a start and an end value along the line.
            /// </summary>
            [Serializable]
            public class SupportReactivationLine : SupportReactivationBase
            {
                /// <summary>
                /// Null when the record had no shift for this axis; otherwise built with
                /// direction.x, and likewise y and z for the next two fields.
                /// </summary>
                public LineLoad_Deformation.Component shift_x;
                public LineLoad_Deformation.Component shift_y;
                public LineLoad_Deformation.Component shift_z;
                public SupportReactivationLine()
                {

                }
                public SupportReactivationLine(List<int> supports, List<int> item, e_position position, LineLoad_Deformation.Component shift_x, LineLoad_Deformation.Component shift_y, LineLoad_Deformation.Component shift_z)
                    : base(supports, item, position)
                {
                    this.shift_x = shift_x;
                    this.shift_y = shift_y;
                    this.shift_z = shift_z;
                }
                /// <summary>
                /// Same validity rule as the nodal version: true and a new object only when refs is
                /// non-empty, otherwise false with a null result.
                /// </summary>
                public static bool TryCreateSupportReactivation
                (
                    line_reactivation_type m,
                    out SupportReactivationLine modification
                )
                {
                    bool oValidMod = false;
                    modification = null;

                    List<int> refs = VelkaData.ConvertUintArrayToList(m.refs);
                    List<int> item = VelkaData.ConvertUintArrayToList(m.specific_item);

                    if (refs.Count > 0)
                    {
                        // Each axis whose add_shift_* entry is present becomes a Component built
                        // from its start and end values and tagged with the matching direction.
                        // Missing axes stay null rather than becoming zero shifts.
                        modification = new SupportReactivationLine(
                            refs,
                            item,
                            CreatePositionType(m.reference_geometry),
                            m.add_shift_x!=null ? new LineLoad_Deformation.Component(direction.x, m.add_shift_x.start, m.add_shift_x.end) : null,
                            m.add_shift_y != null ? new LineLoad_Deformation.Component(direction.y, m.add_shift_y.start, m.add_shift_y.end) : null,
                            m.add_shift_z != null ? new LineLoad_Deformation.Component(direction.z, m.add_shift_z.start, m.add_shift_z.end) : null
                        );

                        oValidMod = true;
                    }

                    return oValidMod;
                }
            }//SupportReactivationLine

            /// <summary>
            /// Surface support reactivation whose shifts are kept as a list of surface force load
            /// objects, with uniform and linear local loads mixed in one list.
            /// </summary>
            [Serializable]
            public class SupportReactivationSurface : SupportReactivationBase
            {
                /// <summary>
                /// Starts as an empty list, but the full constructor overwrites it with whatever it
                /// is given, which can be null.
                /// </summary>
                public List<SurfaceLoad_Force_base> components { get; private set; } = new List<SurfaceLoad_Force_base>();
                public SupportReactivationSurface()
                {

                }

                public SupportReactivationSurface(List<int> supports, List<int> item, e_position position, List<SurfaceLoad_Force_base> components)
                    : base(supports, item, position)
                {
                    this.components = components;
                }

                /// <summary>
                /// Collects the shift loads first and then, if refs is non-empty, wraps them into a
                /// new object and returns true. With no refs, the collected loads are discarded and
                /// false is returned with a null result.
                /// </summary>
                public static bool TryCreateSupportReactivation
                (
                    surface_reactivation_type m,
                    out SupportReactivationSurface modification
                )
                {
                    bool oValidMod = false;
                    modification = null;

                    List<int> refs = VelkaData.ConvertUintArrayToList(m.refs);
                    List<int> item = VelkaData.ConvertUintArrayToList(m.specific_item);

                    // Stays null when add_shift is null or has no entries. If entries exist but
                    // none carries uniform_local or linear_in_local items, it becomes an empty
                    // list instead of null.
                    List<SurfaceLoad_Force_base> surfaceLoad = null;
                    if(m.add_shift!=null && m.add_shift.Count()>0)
                    {
                        surfaceLoad = new List<SurfaceLoad_Force_base>();
                        // Flattens all entries in order, and within each entry its uniform_local
                        // items come before its linear_in_local items. For example, two entries
                        // that each hold one uniform and one linear item give uniform, linear,
                        // uniform, linear.
                        for (int i = 0; i < m.add_shift.Count(); i++)
                        {
                            if (m.add_shift[i].uniform_local != null)
                            {
                                for (int j = 0; j < m.add_shift[i].uniform_local.Length; j++)
                                {
                                    surfaceLoad.Add(new SurfaceLoad_uniform_force_local(m.add_shift[i].uniform_local[j]));
                                }
                            }
                            if (m.add_shift[i].linear_in_local != null)
                            {
                                for (int j = 0; j < m.add_shift[i].linear_in_local.Length; j++)
                                {
                                    surfaceLoad.Add(new SurfaceLoad_linear_force_local(m.add_shift[i].linear_in_local[j]));
                                }
                            }
                        }
                    }

                    if (refs.Count > 0)
                    {
                        modification = new SupportReactivationSurface(
                            refs,
                            item,
                            CreatePositionType(m.reference_geometry),
                            surfaceLoad
                        );

                        oValidMod = true;
                    }

                    return oValidMod;
                }

            }//SupportReactivationSurface

            /// <summary>
            /// Section property scale factors for a list of section ids; each factor defaults to
            /// 1.0, which leaves the property unchanged.
            /// </summary>
            [Serializable]
            public class MemberSectionModification
            {
                public List<int> sections = new List<int>();
                public double factor_Ax = 1.0;
                public double factor_Au = 1.0;
                public double factor_Av = 1.0;
                public double factor_Ix = 1.0;
                public double factor_Iu = 1.0;
                public double factor_Iv = 1.0;
                public MemberSectionModification()
                {

                }

                /// <summary>
                /// Factor arguments default to 1, so any factor left out of a call leaves its
                /// property unchanged.
                /// </summary>
                public MemberSectionModification(List<int> sections, double factor_Ax = 1, double factor_Au = 1, double factor_Av = 1, double factor_Ix = 1, double factor_Iu = 1, double factor_Iv = 1)
                {
                    this.sections = sections;
                    this.factor_Ax = factor_Ax;
                    this.factor_Au = factor_Au;
                    this.factor_Av = factor_Av;
                    this.factor_Ix = factor_Ix;
                    this.factor_Iu = factor_Iu;
                    this.factor_Iv = factor_Iv;
                }
                /// <summary>
                /// Returns true with a new object only when refs gives at least one section id;
                /// otherwise it returns false with a null result.
                /// </summary>
                public static bool TryCreateMemberSectionModification
                (
                    section_modification_type m,
                    out MemberSectionModification modification
                )
                {
                    bool oValidMod = false;
                    modification = null;
                    List<int> sections = VelkaData.ConvertUintArrayToList(m.refs);

                    if (sections.Count > 0)
                    {
                        // All six factors start at 1 and each is replaced only when the record
                        // marks it as specified. For example, a record with only axial_area_factor
                        // = 0.5 specified gives Ax 0.5 and the other five at 1.
                        modification = new MemberSectionModification(sections, 1, 1, 1, 1, 1, 1);

                        if (m.axial_area_factorSpecified)
                        {
                            modification.factor_Ax = m.axial_area_factor;
                        }

                        if (m.area_shear_u_factorSpecified)
                        {
                            modification.factor_Au = m.area_shear_u_factor;
                        }

                        if (m.area_shear_v_factorSpecified)
                        {
                            modification.factor_Av = m.area_shear_v_factor;
                        }
                        if (m.moment_of_inertia_torsion_factorSpecified)
                        {
                            modification.factor_Ix = m.moment_of_inertia_torsion_factor;
                        }
                        if (m.moment_of_bending_u_factorSpecified)
                        {
                            modification.factor_Iu = m.moment_of_bending_u_factor;
                        }
                        if (m.moment_of_bending_v_factorSpecified)
                        {
                            modification.factor_Iv = m.moment_of_bending_v_factor;
                        }


                        oValidMod = true;
                    }

                    return oValidMod;
                }
            }//MemberSectionModification

            /// <summary>
            /// Node modification that either deactivates the listed nodes or moves them as another
            /// node; the two cases come from separate record types.
            /// </summary>
            [Serializable]
            public class NodeModification
            {
                public bool deactivate = false;
                /// <summary>
                /// Null unless the record was a move; it then holds the target node converted from
                /// as_node.
                /// </summary>
                public int? move_as_node = null;
                public List<int> nodes = new List<int>();
                public NodeModification()
                {

                }

                public NodeModification(List<int> nodes, bool deactivate = false, int? move_as_node = null)
                {
                    this.nodes = nodes;
                    this.deactivate = deactivate;
                    this.move_as_node = move_as_node;

                }
                /// <summary>
                /// Checks first that refs is non-empty, then dispatches on the runtime type of the
                /// record to set either the deactivate flag or the move target.
                /// </summary>
                public static bool TryCreateNodeModification
                (
                    node_modification_base m,
                    out NodeModification modification
                )
                {
                    bool oValidMod = false;
                    modification = null;

                    List<int> nodes = VelkaData.ConvertUintArrayToList(m.refs);

                    if (nodes.Count > 0)
                    {
                        // The object is created before the type check, so it is already in the out
                        // parameter when an unsupported record type leads to the early false
                        // return. Callers must rely on the return value, not on a non-null result.
                        modification = new NodeModification(nodes);

                        if (m is node_modification_deactivate)
                        {
                            modification.deactivate = true;
                        }
                        else if (m is node_modification_move)
                        {
                            modification.move_as_node = VelkaData.ConvertUint(((node_modification_move)m).as_node);
                        }
                        else
                        {
                            return oValidMod;
                        }
                        oValidMod = true;
                    }

                    return oValidMod;
                }
            }//NodeModification

            /// <summary>
            /// Common base for member modifications, holding the target member ids;
            /// TryCreateMemberModification picks the concrete subclass from the record type.
            /// </summary>
            [Serializable]
            public class MemberModification_base
            {
                /// <summary>
                /// Starts at -1 and is not set by any constructor in this class or its subclasses.
                /// </summary>
                public int ix = -1;
                public List<int> members = new List<int>();
                public MemberModification_base()
                {

                }

                /// <summary>
                /// Returns true and a non-null result only when refs is non-empty and the record
                /// type is one of the handled ones. An unhandled type, or a properties record that
                /// carries neither tendon setting, returns false with a null result.
                /// </summary>
                public static bool TryCreateMemberModification
                (
                    member_modification_base m,
                    out MemberModification_base modificationVen
                )
                {
                    bool oValidMod = false;
                    modificationVen = null;
                    List<int> members = VelkaData.ConvertUintArrayToList(m.refs);

                    if (members.Count > 0)
                    {

                        // A properties record becomes a tendon modification only when prestressing
                        // is specified as true or act_in_compression is specified at all.
                        // Prestressing specified as false with no compression setting gives false.
                        if (m is member_properties_modification)
                        {
                            var mm = ((member_properties_modification)m);
                            if ((mm.tendon_prestressingSpecified && mm.tendon_prestressing) 
                                ||
                                mm.act_in_compressionSpecified)
                            {
                                // An unspecified act_in_compression is passed as null, so "not
                                // given" stays distinct from an explicit false.
                                modificationVen =
                                new MemberModificationTendon(
                                    members,
                                    mm.tendon_prestressingSpecified ? mm.tendon_prestressing : false,
                                    mm.act_in_compressionSpecified ? mm.act_in_compression : null
                                    );
                                oValidMod = true;
                            }
                        }
                        else if (m is member_modification_material)
                        {
                            member_modification_material mm = ((member_modification_material)m);

                            MemberModification mod = new MemberModification(members);

                            // Pairs each referenced item with a dimension tag, 0 for nodes and 2
                            // for surfaces, with nodes listed first. For example, nodes [4] and
                            // surfaces [7, 8] give (0, 4), (2, 7), (2, 8).
                            List<(int, int)> casted = new List<(int, int)>();
                            casted.AddRange(VelkaData.ConvertUintArrayToList(mm.nodes).Select(x => (0, x)));
                            casted.AddRange(VelkaData.ConvertUintArrayToList(mm.surfaces).Select(x => (2, x)));

                            // Each record yields exactly one entry here; Merge later appends
                            // entries that come from other modifications.
                            mod.material_change = new List<(List<(int type, int item)> items, int mat, int? visco, int? strain, long? time)>(1);
                            // items is null when neither nodes nor surfaces were given, and mat
                            // falls back to 0 when unspecified. visco and strain are null when
                            // their deactivation flag is set, the converted id when specified, and
                            // 0 otherwise; the deactivation flag wins even if a value is also
                            // specified. time is null when curing_time is unspecified.
                            mod.material_change.Add(
                                (
                                  items: casted.Count > 0 ? casted : null,
                                  mat: mm.materialSpecified ? VelkaData.ConvertUint(mm.material) : 0,
                                  visco: mm.material_visco_parameter_deactivation ? null : mm.material_visco_parameterSpecified ? (int?)VelkaData.ConvertUint(mm.material_visco_parameter) : 0,
                                  strain: mm.material_initial_strain_deactivation ? null : mm.material_initial_strainSpecified ? (int?)VelkaData.ConvertUint(mm.material_initial_strain) : 0,
                                  time: mm.curing_timeSpecified ? (long?)Convert.ToInt64(mm.curing_time) : null
                            ));

                            modificationVen = mod;
                            oValidMod = true;
                        }
                        else if (m is member_modification_deactivate)
                        {
                            // A deactivation record carries no other settings, so every factor
                            // stays 1 and only the flag is set.
                            MemberModification mod =
                                new MemberModification(
                                    members
                                );
                            mod.deactivate = true;
                            modificationVen = mod;
                            oValidMod = true;
                        }
                        else if (m is member_stiffness_modification_total_stiffness_factor)
                        {
                            MemberModification mod =
                                new MemberModification(
                                    members
                                );
                            // One total factor overwrites all seven stiffness factors, Ax through
                            // Iw, but leaves weight and mass at 1.
                            mod.factor_Ax = mod.factor_Au = mod.factor_Av = mod.factor_Ix = mod.factor_Iu = mod.factor_Iv = mod.factor_Iw = ((member_stiffness_modification_total_stiffness_factor)m).total_stiffness_factor;
                            modificationVen = mod;
                            oValidMod = true;
                        }
                        else if (m is member_modification_creep)
                        {
                            var mm = ((member_modification_creep)m);
                            double creepFactor;
                            // The coefficient must be greater than -1, since otherwise 1 +
                            // coefficient would be zero or negative. The exception message
                            // includes the record serialized as JSON.
                            if (mm.creep_coefficient <= -1.0)
                            {
                                throw new Exception("Creep_coefficient at " + JsonConvert.SerializeObject(mm, Formatting.None) + " is out of its bounderies (-1;∞)!");
                            }
                            else
                            {
                                // Stores a stiffness multiplier rather than the coefficient
                                // itself. A coefficient of 2.0 gives 1/3, 0 gives 1, and -0.5
                                // gives 2.
                                creepFactor = 1.0 / (1.0 + mm.creep_coefficient);
                            }
                            MemberModification mod =
                                new MemberModification(
                                    members
                                );
                            mod.creep = creepFactor;
                            modificationVen = mod;
                            oValidMod = true;
                        }
                        else if (m is member_stiffness_modification_partial_factors)
                        {
                            var mm = ((member_stiffness_modification_partial_factors)m);
                            // Every factor starts at 1 and only the specified ones are
                            // overwritten. Unlike the total-factor path, weight and mass can also
                            // be set here, along with an optional code.
                            MemberModification mod =
                                new MemberModification(
                                    members
                                );
                            if (mm.axial_stiffness_factorSpecified)
                            {
                                mod.factor_Ax = mm.axial_stiffness_factor;
                            }
                            if (mm.shear_stiffness_factor_uSpecified)
                            {
                                mod.factor_Au = mm.shear_stiffness_factor_u;
                            }
                            if (mm.shear_stiffness_factor_vSpecified)
                            {
                                mod.factor_Av = mm.shear_stiffness_factor_v;
                            }
                            if (mm.torsional_stiffness_factorSpecified)
                            {
                                mod.factor_Ix = mm.torsional_stiffness_factor;
                            }
                            if (mm.bending_stiffness_factor_uSpecified)
                            {
                                mod.factor_Iu = mm.bending_stiffness_factor_u;
                            }
                            if (mm.bending_stiffness_factor_vSpecified)
                            {
                                mod.factor_Iv = mm.bending_stiffness_factor_v;
                            }
                            if (mm.warping_factorSpecified)
                            {
                                mod.factor_Iw = mm.warping_factor;
                            }
                            if (mm.weight_factorSpecified)
                            {
                                mod.factor_weight = mm.weight_factor;
                            }
                            if (mm.mass_factorSpecified)
                            {
                                mod.factor_mass = mm.mass_factor;
                            }
                            if (mm.code != null)
                            {
                                // The code object comes from Code.CreateCode, which throws for
                                // record types other than the AISC and CSA ones.
                                mod.code = SolverM.VelkaData.StructureModification.MemberModification.Code.CreateCode(mm.code);
                            }
                            modificationVen = mod;
                            oValidMod = true;
                        }
                        else if (m is member_section_swap_modification)
                        {
                            var mm = ((member_section_swap_modification)m);
                            // Only the target section id is taken from the record, converted from
                            // its unsigned value.
                            modificationVen = 
                                new MemberModificationSectionSwap(
                                    members,
                                    VelkaData.ConvertUint(mm.new_section)
                                    );
                            oValidMod = true;
                        }
                    }

                    return oValidMod;
                }
            }//MemberModification_base


            /// <summary>
            /// Assigns new_section to the listed members. MergeMemberModificationsWithoutSwap skips
            /// this type.
            /// </summary>
            [Serializable]
            public class MemberModificationSectionSwap : MemberModification_base
            {
                public int new_section;

                /// <summary>
                /// The base parameterless constructor runs first, so ix stays -1 and the initial
                /// members list is replaced here.
                /// </summary>
                public MemberModificationSectionSwap(List<int> members, int new_section)
                {
                    this.members = members;
                    this.new_section = new_section;
                }
            }
            /// <summary>
            /// Tendon settings for members: a prestressing flag and an optional compression
            /// setting, where null means it was not given.
            /// </summary>
            [Serializable]
            public class MemberModificationTendon : MemberModification_base
            {
                public bool prestressing;
                public bool? act_in_compresion;
                public MemberModificationTendon(List<int> members, bool prestressing = false, bool? act_in_compresion = null)
                {
                    this.members = members;
                    this.prestressing = prestressing;
                    this.act_in_compresion = act_in_compresion;
                }
            }
            [Serializable]
            public partial class MemberModification : MemberModification_base
            {

                /// <summary>
                /// Stiffness, weight and mass multipliers are all 1.0 by default, so a fresh
                /// instance is neutral when used as the start of a merge.
                /// </summary>
                public double factor_Ax = 1.0;
                public double factor_Au = 1.0;
                public double factor_Av = 1.0;
                public double factor_Ix = 1.0;
                public double factor_Iu = 1.0;
                public double factor_Iv = 1.0;
                public double factor_Iw = 1.0;
                public double factor_weight = 1.0;
                public double factor_mass = 1.0;
                public bool warping_deactivate = false;
                public bool deactivate = false;
                public long? aging_dll = null;
                /// <summary>
                /// Not set by TryCreateMemberModification. Merge copies it over, and each entry
                /// holds a dimension, an id and an age.
                /// </summary>
                public List<(int dim, int id, long age)> aging_parts_dll = null;
                public double? creep = null;
                public Code code = null;
                /// <summary>
                /// Each entry holds (type, item) pairs or null, a material id, optional visco and
                /// initial strain ids, and an optional time, as built in
                /// TryCreateMemberModification.
                /// </summary>
                public List<(List<(int type, int item)> items, int mat, int? visco, int? strain, long? time)> material_change = null;

                /// <summary>
                /// The merge starts from this instance: factors 1, flags false, an empty member
                /// list and all optional values null.
                /// </summary>
                public MemberModification()
                {

                }

                public MemberModification(List<int> members,
                    bool warping_deactivate = false,
                    bool deactivate = false,
                    double factor_Ax = 1, double factor_Au = 1, double factor_Av = 1, double factor_Ix = 1, double factor_Iu = 1, double factor_Iv = 1, double factor_Iw = 1, double factor_weight = 1, double factor_mass = 1,
                    double? creep = null,
                    long? aging_dll = null,
                    Code code = null,
                    List<(List<(int type, int item)> items, int mat, int? visco, int? strain, long? time)> material_change = null)
                {
                    this.members = members;
                    this.warping_deactivate = warping_deactivate;
                    this.deactivate = deactivate;
                    this.factor_Ax = factor_Ax;
                    this.factor_Au = factor_Au;
                    this.factor_Av = factor_Av;
                    this.factor_Ix = factor_Ix;
                    this.factor_Iu = factor_Iu;
                    this.factor_Iv = factor_Iv;
                    this.factor_Iw = factor_Iw;
                    this.factor_weight = factor_weight;
                    this.factor_mass = factor_mass;
                    this.creep = creep;
                    this.aging_dll = aging_dll;
                    this.code = code;
                    this.material_change = material_change;
                }

                /// <summary>
                /// Folds m into this instance. The order of calls matters only for the fields where
                /// the last non-null value wins and for the order of appended material changes.
                /// </summary>
                private void Merge(MemberModification m)
                {
                    // Union keeps each member id once, in first-seen order; for example, [1, 2]
                    // merged with [2, 3] gives [1, 2, 3].
                    members = members.Union(m.members).ToList();
                    // Flags combine with OR, so once any merged modification deactivates members
                    // or warping, the result does too.
                    warping_deactivate = warping_deactivate || m.warping_deactivate;
                    deactivate = deactivate || m.deactivate;
                    // Factors multiply, so 0.5 followed by 0.8 on Ax gives 0.4. The neutral start
                    // value of 1 leaves the first merged factor unchanged.
                    factor_Ax *= m.factor_Ax;
                    factor_Au *= m.factor_Au;
                    factor_Av *= m.factor_Av;
                    factor_Ix *= m.factor_Ix;
                    factor_Iu *= m.factor_Iu;
                    factor_Iv *= m.factor_Iv;
                    factor_Iw *= m.factor_Iw;
                    factor_weight *= m.factor_weight;
                    factor_mass *= m.factor_mass;
                    // creep also multiplies, but only over non-null values: a null creep is
                    // ignored, and the first non-null value is taken as it is.
                    if (m.creep != null)
                    {
                        creep = creep == null ? m.creep : creep * m.creep;
                    }
                    // aging_dll, aging_parts_dll and code all follow a last-non-null-wins rule; a
                    // later null never clears an earlier value.
                    if (m.aging_dll != null)
                    {
                        aging_dll = m.aging_dll;
                    }
                    if(m.aging_parts_dll != null)
                    {
                        // Select followed by ToList gives this instance its own list, so later
                        // changes to m's list do not reach it.
                        aging_parts_dll = m.aging_parts_dll.Select(x => x).ToList();
                    }
                    if (m.code != null)
                    {
                        code = VelkaData.DeepClone(m.code, false);
                    }
                    // Material changes are appended, not replaced. Merging two records that each
                    // hold one entry gives two entries in list order, and the entries appended are
                    // copies of m's.
                    if (m.material_change?.Count > 0)
                    {
                        var copyM = VelkaData.DeepClone(m.material_change, false);
                        if (material_change?.Count > 0)
                        {
                            material_change.AddRange(copyM);
                        }
                        else
                        {
                            material_change = copyM;
                        }
                    }
                }

                /// <summary>
                /// Folds all plain MemberModification entries of the list into one new object, in
                /// list order. It returns null for a null or empty list. A list holding only swaps
                /// or tendons gives a neutral instance with no members rather than null.
                /// </summary>
                public static MemberModification MergeMemberModificationsWithoutSwap(List<MemberModification_base> modifications)
                {
                    MemberModification modification = null;
                    if (modifications != null && modifications.Count > 0)
                    {
                        modification = new MemberModification();
                        for (int i = 0; i < modifications.Count; i++)
                        {
                            if (modifications[i] is MemberModification)
                            {
                                modification.Merge((MemberModification)modifications[i]);
                            }
                            else
                            {
                                // Section swaps and tendon settings are skipped. Any other
                                // subclass of MemberModification_base throws, with the entry
                                // serialized as JSON in the message.
                                if (modifications[i] is MemberModificationSectionSwap || modifications[i] is MemberModificationTendon)
                                {
                                    continue;
                                }
                                else
                                {
                                    throw new Exception("Unknown MemberModification " + JsonConvert.SerializeObject(modifications[i], Formatting.None));
                                }
                            }
                        }
                    }
                    return modification;
                }
                [Serializable]
                public partial class Code
                {
                    /// <summary>
                    /// Design code for a member stiffness modification, with an optional reduction
                    /// factor and a comma-joined list of reduced stiffness terms.
                    /// </summary>
                    public e_code code;
                    public double? reduction_factor;
                    /// <summary>
                    /// Stays null when no reduction flag was set; otherwise it holds the tokens
                    /// joined by commas.
                    /// </summary>
                    public string red_code;

                    /// <summary>
                    /// Builds red_code from the flags in a fixed order, whatever order the caller
                    /// thinks of them in. For example, red_EAx and red_EIy set to true give
                    /// "EAX,EIY".
                    /// </summary>
                    public Code(e_code code, double? reduction_factor = null, bool red_EAx = false, bool red_GAy = false, bool red_GAz = false, bool red_GIx = false, bool red_EIy = false, bool red_EIz = false, bool red_EIw = false)
                    {
                        this.code = code;
                        this.reduction_factor = reduction_factor;
                        List<string> red = new List<string>();
                        if (red_EAx)
                        {
                            red.Add("EAX");
                        }
                        if (red_GAy)
                        {
                            red.Add("GAY");
                        }
                        if (red_GAz)
                        {
                            red.Add("GAZ");
                        }
                        if (red_GIx)
                        {
                            red.Add("GIX");
                        }
                        if (red_EIy)
                        {
                            red.Add("EIY");
                        }
                        if (red_EIz)
                        {
                            red.Add("EIZ");
                        }
                        if (red_EIw)
                        {
                            red.Add("GIW");
                        }

                        if (red.Count > 0)
                        {
                            red_code = string.Join(",", red);
                        }
                    }

                    /// <summary>
                    /// Returns null for a null record. AISC takes only the reduction factor, while
                    /// CSA also passes six flags and leaves the warping flag at its default of
                    /// false.
                    /// </summary>
                    public static Code CreateCode(member_stiffness_modification_code_base m)
                    {
                        Code code = null;
                        if (m != null)
                        {
                            if (m is member_stiffness_modification_code_aisc)
                            {
                                var mm = ((member_stiffness_modification_code_aisc)m);
                                code = new Code(e_code.Aisc, mm.reduction_factor);
                            }
                            else if (m is member_stiffness_modification_code_csa)
                            {
                                var mm = ((member_stiffness_modification_code_csa)m);
                                code = new Code(
                                    e_code.Csa,
                                    mm.reduction_factor,
                                    mm.axial_stiffness_factor,
                                    mm.shear_stiffness_factor_u,
                                    mm.shear_stiffness_factor_v,
                                    mm.torsional_stiffness_factor,
                                    mm.bending_stiffness_factor_u,
                                    mm.bending_stiffness_factor_v
                                );
                            }
                            else if (m is member_stiffness_modification_code_base)
                            {
                                // Any other record type ends here, including the base type itself,
                                // because every non-null m is a
                                // member_stiffness_modification_code_base.
                                throw new Exception("Can not use base class " + m.ToString() + "!");
                            }
                            else
                            {
                                throw new Exception("Unknown code " + m.ToString() + "!");
                            }

                        }
                        return code;

                    }
                    /// <summary>
                    /// Produces the code line followed by any reductions. For example, Csa with
                    /// red_code "EAX,EIY" gives "CODE = CSA,EAX,EIY", and with no reductions it
                    /// gives just "CODE = CSA".
                    /// </summary>
                    public string GetProString()
                    {
                        string codeStr = GetProString(this.code);
                        if (!string.IsNullOrWhiteSpace(this.red_code))
                        {
                            codeStr += "," + this.red_code;
                        }
                        return codeStr;
                    }
                    /// <summary>
                    /// Maps each of the six supported enum values to its label after "CODE = "; any
                    /// other value throws.
                    /// </summary>
                    private static string GetProString(e_code iCode)
                    {
                        string codeStr = "CODE = ";
                        switch (iCode)
                        {
                            case e_code.Din:
                                codeStr += "DIN";
                                break;
                            case e_code.Ec:
                                codeStr += "EC";
                                break;
                            case e_code.Nen:
                                codeStr += "NEN";
                                break;
                            case e_code.Aisc:
                                codeStr += "AISC";
                                break;
                            case e_code.Csa:
                                codeStr += "CSA";
                                break;
                            case e_code.Gb:
                                codeStr += "GB";
                                break;
                            default:
                                throw new System.Exception("Unsupported national code " + iCode.ToString());
                        }
                        return codeStr;

                    }
                    /// <summary>
                    /// Returns true for Aisc, Csa and Gb and false for Din, Ec and Nen. Any other
                    /// value throws, so the accepted set matches the one GetProString handles.
                    /// </summary>
                    public bool PlasticHinges()
                    {
                        bool oAddPlasticHinges = false;
                        switch (this.code)
                        {
                            case e_code.Din:
                            case e_code.Ec:
                            case e_code.Nen:
                                break;
                            case e_code.Aisc:
                            case e_code.Csa:
                            case e_code.Gb:
                                oAddPlasticHinges = true;
                                break;
                            default:
                                throw new System.Exception("Unsupported national code " + this.code.ToString());
                        }
                        return oAddPlasticHinges;
                    }

                }
            }//MemberModification

        }//StructureModification


    }//VelkaData
}//SolverM
