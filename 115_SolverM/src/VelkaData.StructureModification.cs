/*
 * Builds and inspects StructureModification objects, which hold sets of changes to the model
 * stored in VelkaData. TryCreateStructureModification converts an XML structure_modification_type
 * into one. It sends each parsed entry either into its regular list or, when the entry is flagged
 * for deactivation, into one shared DeactivationModification, and then strips deactivated ids from
 * the regular lists. CreateAgingModification derives a modification for ageing viscoelastic
 * materials from an existing one. Modify appends surface modifications grouped by rheological time
 * keys. IsEmpty and GetCode read the lists that these methods fill.
 */
using static SolverM.InputBinaryFile;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

namespace SolverM{
    public partial class VelkaData
    {
        public partial class StructureModification
        {
            /// <summary>
            /// Returns either sm itself or an extended copy of it. A copy is made only when some
            /// ageing generalized Kelvin chain material id also appears among the viscosity ids
            /// used by members or surface sections. For example, ageing materials {3, 8} with
            /// section viscosity ids {8} produce a copy, while {5} returns sm unchanged, and that
            /// may be null. The copy gets one member modification covering every member not
            /// deactivated in it, and one surface modification covering every such surface. The
            /// timeDependent argument is not read here.
            /// </summary>
            public static StructureModification CreateAgingModification(ref VelkaData VD, StructureModification sm, TimeDependent timeDependent)
            {
                StructureModification result = sm;

                // prepare ids
                HashSet<int> idAgeingMaterial = VD.materials.materialViscoParameters?.material_visco_parameter.Where(x => x is Material_visco_isotropic_elastic_generalized_kelvin_chain e && e.aging).Select(x => x.id).ToHashSet();
                // Collects viscosity ids from member sections and from every kind of surface
                // section. These are later compared directly with the ageing material ids.
                HashSet<int> idAgeingSection = new HashSet<int>();

                if (VD.members != null)
                {
                    // Member viscosity ids are added first; the surface section ids below are
                    // merged into the same set, and duplicates collapse because it is a HashSet.
                    idAgeingSection.UnionWith(VD.members.GetViscosityIds());
                }

                if (VD.sections?.surface_sections?.Count > 0)
                {


                    // Each surface section subtype exposes physical_properties separately, so
                    // every case repeats the same lookup. Any subtype not listed falls to default
                    // and adds nothing.
                    for (int i = 0; i < VD.sections.surface_sections.Count; i++)
                    {
                        SurfaceSection item = VD.sections.surface_sections[i];
                        switch (item)
                        {
                            case SurfaceSection_uniform ssu:
                                {
                                    // GetViscosityId returns null when the properties carry no
                                    // viscosity id; only non-null values are added.
                                    int? viscosityId = ssu.physical_properties.GetViscosityId();
                                    if (viscosityId.HasValue)
                                    {
                                        idAgeingSection.Add(viscosityId.Value);
                                    }
                                    break;
                                }
                            case SurfaceSection_variable ssv:
                                {
                                    int? viscosityId = ssv.physical_properties.GetViscosityId();
                                    if (viscosityId.HasValue)
                                    {
                                        idAgeingSection.Add(viscosityId.Value);
                                    }
                                    break;
                                }
                            case SurfaceSection_circle ssc:
                                {
                                    int? viscosityId = ssc.physical_properties.GetViscosityId();
                                    if (viscosityId.HasValue)
                                    {
                                        idAgeingSection.Add(viscosityId.Value);
                                    }
                                    break;
                                }
                            case SurfaceSection_matrix ssm:
                                {
                                    int? viscosityId = ssm.physical_properties.GetViscosityId();
                                    if (viscosityId.HasValue)
                                    {
                                        idAgeingSection.Add(viscosityId.Value);
                                    }
                                    break;
                                }
                            case SurfaceSection_laminated ssl:
                                {
                                    // A laminated section contributes the viscosity id of every
                                    // layer that has one. For example, layers with ids 4, null and
                                    // 9 add 4 and 9.
                                    for (int j = 0; j < ssl.layers.Count; j++)
                                    {
                                        int? viscosityId = ssl.layers[j].physical_properties.GetViscosityId();
                                        if (viscosityId.HasValue)
                                        {
                                            idAgeingSection.Add(viscosityId.Value);
                                        }
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }

                // Both conditions must hold: at least one ageing material exists, and at least one
                // viscosity id in use matches it. Otherwise result is still the same reference as
                // sm and is returned untouched.
                if (idAgeingMaterial?.Count > 0 && idAgeingSection.Overlaps(idAgeingMaterial))
                {
                    // time dependent model exists on elements whose material or wall properties must be modified
                    if (result == null)
                    {
                        // With no starting modification, a fresh one with id 0 is used.
                        result = new StructureModification();
                        result.id = 0;
                    }
                    else
                    {
                        // The input is cloned before changes, so the caller's sm is never altered
                        // by the additions below.
                        result = VelkaData.DeepClone(result, false);
                        if (result.id > 0)
                        {
                            // A positive id is negated, for example 7 becomes -7, so the derived
                            // modification does not carry the same positive id as its source. An
                            // id of 0 or below is left as is.
                            result.id = -result.id;
                        }
                    }

                    // create unused (unused on members in ct, or unused on surfaces in ct) on each envelope and case

                    List<int> unusedMembersId = VD.members?.memberIds.Keys.Except(result.deactivation?.Members ?? Enumerable.Empty<int>()).ToList() ?? new List<int>();
                    // Surfaces not listed in the clone's deactivation are selected the same way as
                    // the members above. If deactivation is null, every surface id is taken.
                    List<int> unusedSurfacesId = VD.surfaces.surfaceIds.Keys.Except(result.deactivation?.Surfaces ?? Enumerable.Empty<int>()).ToList();

                    // An entry is added only when at least one id remains, so a fully deactivated
                    // structure gets no empty member entry.
                    if (unusedMembersId.Count > 0)
                    {
                        // The entry is built from the member id list, two false flags, nine
                        // arguments of 1, and null or 0 for the remaining parameters.
                        result.members.Add(new MemberModification(unusedMembersId, false, false, 1, 1, 1, 1, 1, 1, 1, 1, 1, null, 0, null, null));
                    }
                    if (unusedSurfacesId.Count > 0)
                    {
                        // The surface entry is built from the surface id list, three false flags,
                        // five nulls, twenty-three arguments of 1 and a final 0.
                        result.surfaces.Add(new SurfaceModification(unusedSurfacesId, false, false, false, null, null, null, null, null,
                            1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                            1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                            1, 1, 1,
                            0));
                    }
                }

                // Returns sm itself when no ageing overlap was found. Otherwise it returns the new
                // or cloned modification.
                return result;
            }

            /// <summary>
            /// Returns a modification whose lists and fields all hold their default initial values.
            /// </summary>
            public static StructureModification CreateModification()
            {
                return new StructureModification();
            }

            /// <summary>
            /// Replaces all material modifications with a single factor modification of 0.001 that
            /// covers every material id in VD. The diagram modification mode is set to whole for
            /// both tuple parts. It also makes sure a deactivation object exists.
            /// </summary>
            private void ChangeMaterialsToCloud(ref VelkaData VD)
            {
                if (deactivation == null)
                {
                    deactivation = new DeactivationModification();
                }

                // Clearing first guarantees the 0.001 factor is the only material modification
                // left.
                materials.Clear();
                List<int> ids = new List<int>(VD.materials.materialIds.Keys);
                materials.Add(new MaterialModification.MaterialModificationFactor(ids, 0.001, (MaterialModification.MaterialModificationFactor.e_diagram_modification.whole, MaterialModification.MaterialModificationFactor.e_diagram_modification.whole)));
            }

            /// <summary>
            /// Converts one XML structure modification into a StructureModification and always
            /// returns true. An entry whose own TryCreate call fails is skipped without error.
            /// Entries flagged deactivate are moved into the deactivation lists. Once everything
            /// has been collected, deactivated member and surface ids are removed from the regular
            /// member, member subsoil and surface lists.
            /// </summary>
            public static bool TryCreateStructureModification(SolverMi.XML.structure_modification_type sm, ref VelkaData vd, out StructureModification modification)
            {
                modification = new StructureModification();
                // The deactivation object must exist before parsing, because every category below
                // may append ids to it. It is set to null at the end if nothing was added.
                modification.deactivation = new DeactivationModification();
                modification.id = VelkaData.ConvertUint(sm.id);

                // Relative humidity and curing time are copied only when their XML Specified flags
                // are set; otherwise the defaults of the new object remain.
                if (sm.global_properties?.relative_humiditySpecified ?? false)
                {
                    modification.relativeHumidity = sm.global_properties.relative_humidity;
                }

                if (sm.global_properties?.curing_timeSpecified ?? false)
                {
                    modification.curingTime = Convert.ToInt64(sm.global_properties.curing_time);
                }

                if (sm.materials != null)
                {
                    int count = sm.materials.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (MaterialModification.TryCreateMaterialModification(sm.materials[j], out MaterialModification material))
                        {
                            modification.materials.Add(material);
                        }
                    }
                }
                if (sm.member_sections != null)
                {
                    int count = sm.member_sections.Length;
                    for (int j = 0; j < count; j++)
                    {
                        // Member section modifications have no deactivate form and always go to
                        // memberSections when parsing succeeds.
                        if (MemberSectionModification.TryCreateMemberSectionModification(sm.member_sections[j], out MemberSectionModification memberSection))
                        {
                            modification.memberSections.Add(memberSection);
                        }
                    }
                }

                if (sm.nodes != null)
                {
                    int count = sm.nodes.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (NodeModification.TryCreateNodeModification(sm.nodes[j], out NodeModification node))
                        {
                            // A deactivating node entry contributes only its node ids; the entry
                            // itself is not kept in nodes.
                            if (node.deactivate)
                            {
                                modification.deactivation.Nodes.AddRange(node.nodes);
                            }
                            else
                            {
                                modification.nodes.Add(node);
                            }
                        }
                    }
                }

                if (sm.members != null)
                {
                    int count = sm.members.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (MemberModification_base.TryCreateMemberModification(sm.members[j], out MemberModification_base member))
                        {
                            // Only a plain MemberModification can deactivate. Section swaps and
                            // tendons are always kept as regular modifications. Any other subtype
                            // throws, which aborts the whole conversion.
                            switch (member)
                            {
                                case MemberModification e:
                                {
                                    if (e.deactivate)
                                    {
                                        modification.deactivation.Members.AddRange(member.members);
                                    }
                                    else
                                    {
                                        modification.members.Add(member);
                                    }
                                    break;
                                }
                                case MemberModificationSectionSwap:
                                case MemberModificationTendon:
                                {
                                    modification.members.Add(member);
                                    break;
                                }
                                default: throw new Exception($"Unknown member modification {member.GetType()}");
                            }
                        }
                    }
                }

                if (sm.member_hinges != null)
                {
                    int count = sm.member_hinges.Length;
                    for (int j = 0; j < count; j++)
                    {
                        // Member hinges and contact node releases are parsed by different creators
                        // but land in the same nodalReleases list.
                        if (NodeReleaseModification.TryCreateMemberHingeModification(sm.member_hinges[j], out NodeReleaseModification member))
                        {
                            modification.nodalReleases.Add(member);
                        }
                    }
                }
                if (sm.contacts?.node_releases?.Length > 0)
                {
                    int count = sm.contacts.node_releases.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (NodeReleaseModification.TryCreateNodeReleaseModification(sm.contacts.node_releases[j], out NodeReleaseModification member))
                        {
                            modification.nodalReleases.Add(member);
                        }
                    }
                }
                if (sm.line_hinges?.Length > 0)
                {
                    int count = sm.line_hinges.Length;
                    for (int j = 0; j < count; j++)
                    {
                        // The named argument chooses which XML source the creator reads.
                        // line_hinge is used here, and m is used for contact line releases and
                        // line connections.
                        if (LineReleaseModification.TryCreateLineReleaseModification(out LineReleaseModification member, line_hinge: sm.line_hinges[j]))
                        {
                            modification.lineReleases.Add(member);
                        }
                    }
                }
                if (sm.contacts?.line_releases?.Length > 0)
                {
                    int count = sm.contacts.line_releases.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (LineReleaseModification.TryCreateLineReleaseModification(out LineReleaseModification member, m: sm.contacts.line_releases[j]))
                        {
                            modification.lineReleases.Add(member);
                        }
                    }
                }
                if (sm.contacts?.surface_releases?.Length > 0)
                {
                    int count = sm.contacts.surface_releases.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (SurfaceReleaseModification.TryCreateSurfaceReleaseModification(out SurfaceReleaseModification member, sm.contacts.surface_releases[j]))
                        {
                            modification.surfaceReleases.Add(member);
                        }
                    }
                }
                if (sm.contacts?.line_connections?.Length > 0)
                {
                    int count = sm.contacts.line_connections.Length;
                    for (int j = 0; j < count; j++)
                    {
                        // Line connections use the same creator as contact line releases but are
                        // kept in the separate lineConnections list.
                        if (LineReleaseModification.TryCreateLineReleaseModification(out LineReleaseModification member, m: sm.contacts.line_connections[j]))
                        {
                            modification.lineConnections.Add(member);
                        }
                    }
                }

                if (sm.surfaces != null)
                {
                    int count = sm.surfaces.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (SurfaceModification.TryCreateSurfaceModification(sm.surfaces[j], out SurfaceModification surface))
                        {
                            if (surface.deactivate)
                            {
                                modification.deactivation.Surfaces.AddRange(surface.surfaces);
                            }
                            else
                            {
                                modification.surfaces.Add(surface);
                            }
                        }
                    }
                }

                if (sm.solids != null)
                {
                    int count = sm.solids.Length;
                    for (int j = 0; j < count; j++)
                    {
                        // Solid entries follow the same split as surfaces: deactivating ones add
                        // their solid ids to deactivation.Solids, the rest are kept.
                        if (SolidModification.TryCreateSolidModification(sm.solids[j], out SolidModification surface))
                        {
                            if (surface.deactivate)
                            {
                                modification.deactivation.Solids.AddRange(surface.solids);
                            }
                            else
                            {
                                modification.solids.Add(surface);
                            }
                        }
                    }
                }

                if (sm.nodal_supports != null)
                {
                    if (sm.nodal_supports.support != null)
                    {
                        int count = sm.nodal_supports.support.Length;
                        for (int j = 0; j < count; j++)
                        {
                            if (NodalSupportModification.TryCreateNodalSupportModification(sm.nodal_supports.support[j], out NodalSupportModification support))
                            {
                                if (support.deactivate)
                                {
                                    // Nodal support deactivation keeps the entry's deactivateList.
                                    // The line and surface support deactivations below pass null
                                    // in that position.
                                    modification.deactivation.Nodal_supports.Add(new DeactivationNodalSupportModification(support.supports, support.nodes, support.deactivateList));
                                }
                                else
                                {
                                    modification.nodalSupports.Add(support);
                                }
                            }
                        }
                    }

                    if (sm.nodal_supports.support_reactivation != null)
                    {
                        int count = sm.nodal_supports.support_reactivation.Length;
                        if (count > 0)
                        {
                            for (int j = 0; j < count; j++)
                            {
                                if (SupportReactivationNodal.TryCreateSupportReactivation(sm.nodal_supports.support_reactivation[j], out SupportReactivationNodal support))
                                {
                                    // Nodal, line and surface support reactivations all share the
                                    // single supportsReactivation list.
                                    modification.supportsReactivation.Add(support);
                                }
                            }
                        }
                    }
                }

                if (sm.line_supports != null)
                {
                    if (sm.line_supports.line_support_modification != null)
                    {
                        int count = sm.line_supports.line_support_modification.Length;
                        for (int j = 0; j < count; j++)
                        {
                            if (LineSupportModification.TryCreateLineSupportModification(sm.line_supports.line_support_modification[j], out LineSupportModification support))
                            {
                                if (support.deactivate)
                                {
                                    modification.deactivation.Line_supports.Add(new DeactivationLineSupportModification(support.supports, support.lines, null));
                                }
                                else
                                {
                                    modification.lineSupports.Add(support);
                                }
                            }
                        }
                    }

                    if (sm.line_supports.support_reactivation != null)
                    {
                        int count = sm.line_supports.support_reactivation.Length;
                        if (count > 0)
                        {
                            for (int j = 0; j < count; j++)
                            {
                                if (SupportReactivationLine.TryCreateSupportReactivation(sm.line_supports.support_reactivation[j], out SupportReactivationLine support))
                                {
                                    modification.supportsReactivation.Add(support);
                                }
                            }
                        }
                    }
                }

                if (sm.surface_supports != null)
                {
                    if (sm.surface_supports.surface_support_modification != null)
                    {
                        int count = sm.surface_supports.surface_support_modification.Length;
                        for (int j = 0; j < count; j++)
                        {
                            if (SurfaceSupportModification.TryCreateSurfaceSupportModification(sm.surface_supports.surface_support_modification[j], out SurfaceSupportModification support))
                            {
                                if (support.deactivate)
                                {
                                    modification.deactivation.Surface_supports.Add(new DeactivationSurfaceSupportModification(support.supports, support.surfaces, null));
                                }
                                else
                                {
                                    modification.surfaceSupports.Add(support);
                                }
                            }
                        }
                    }

                    if (sm.surface_supports.support_reactivation != null)
                    {
                        int count = sm.surface_supports.support_reactivation.Length;
                        if (count > 0)
                        {
                            for (int j = 0; j < count; j++)
                            {
                                if (SupportReactivationSurface.TryCreateSupportReactivation(sm.surface_supports.support_reactivation[j], out SupportReactivationSurface support))
                                {
                                    modification.supportsReactivation.Add(support);
                                }
                            }
                        }
                    }
                }

                if (sm.member_subsoils != null)
                {
                    int count = sm.member_subsoils.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (MemberSubsoilModification.TryCreateMemberSubsoilModification(sm.member_subsoils[j], out MemberSubsoilModification subsoil))
                        {
                            if (subsoil.deactivate)
                            {
                                modification.deactivation.Subsoil_on_members.AddRange(subsoil.members);
                            }
                            else
                            {
                                modification.memberSubsoil.Add(subsoil);
                            }
                        }
                    }
                }

                if (sm.surface_subsoils != null)
                {
                    int count = sm.surface_subsoils.Length;
                    for (int j = 0; j < count; j++)
                    {
                        if (SurfaceSubsoilModification.TryCreateSurfaceSubsoilModification(sm.surface_subsoils[j], out SurfaceSubsoilModification subsoil))
                        {
                            if (subsoil.deactivate)
                            {
                                modification.deactivation.Subsoil_on_surfaces.AddRange(subsoil.surfaces);
                            }
                            else
                            {
                                modification.surfaceSubsoil.Add(subsoil);
                            }
                        }
                    }
                }

                if (sm.assign_temperature_from_load != null)
                {
                    // The temperature assignment is the one category that needs the model itself,
                    // passed by reference. It is stored only when creation succeeds.
                    if (TemperatureLoadModification.TryCreateTemperatureLoadModification(sm.assign_temperature_from_load, ref vd, out TemperatureLoadModification temperatureLoad))
                    {
                        modification.temperatureLoad = temperatureLoad;
                    }
                }

                if (sm.deactivation != null)
                {
                    // modification.surfaces is passed in its already-parsed state, so the surfaces
                    // must be processed before this call for the deactivation to see them.
                    modification.deactivation.TryAddDeactivationModification(sm.deactivation, vd.set, modification.surfaces, ref vd);
                }
                if (sm.deactivate_nonlinearities != null)
                {
                    modification.deactivation.TryAddDeactivationModification(sm.deactivate_nonlinearities);
                }

                // The pruning below must run after every deactivation source, including the two
                // calls just above, has been merged. IsEmpty(true) decides whether anything was
                // deactivated at all.
                if (modification.deactivation.IsEmpty(true))
                {
                    modification.deactivation = null;
                }
                // improve speed by deactivation models.
                // remove all deactivated elements from all ids
                else
                {
                    if (modification.deactivation.Members.Count>0)
                    {
                        // lines
                        for (int i = modification.members.Count - 1; i > -1; i--)
                        {
                            List<int> keep = modification.members[i].members.Except(modification.deactivation.Members).ToList();
                            if (keep.Count == 0)
                            {
                                modification.members.RemoveAt(i);
                            }
                            else
                            {
                                modification.members[i].members = keep;
                            }
                        }
                        // Member subsoil modifications are trimmed against the same deactivated
                        // member ids, so deactivation of members also drops their subsoil changes.
                        for (int i = modification.memberSubsoil.Count - 1; i > -1; i--)
                        {
                            List<int> keep = modification.memberSubsoil[i].members.Except(modification.deactivation.Members).ToList();
                            if (keep.Count == 0)
                            {
                                modification.memberSubsoil.RemoveAt(i);
                            }
                            else
                            {
                                modification.memberSubsoil[i].members = keep;
                            }
                        }
                    }

                    if (modification.deactivation.Surfaces.Count > 0)
                    {
                        // surfaces
                        for (int i = modification.surfaces.Count - 1; i > -1; i--)
                        {
                            // Surface modifications are trimmed the same way; an entry left with
                            // no surfaces is removed entirely.
                            List<int> keep = modification.surfaces[i].surfaces.Except(modification.deactivation.Surfaces).ToList();
                            if (keep.Count == 0)
                            {
                                modification.surfaces.RemoveAt(i);
                            }
                            else
                            {
                                modification.surfaces[i].surfaces = keep;
                            }
                        }
                    }
                }

                return true; 
            }

            /// <summary>
            /// Returns false as soon as the first populated part is found in the order of the
            /// checks. A non-null deactivation counts only when its own IsEmpty(true) is false, so
            /// an empty deactivation object still leaves the modification empty.
            /// </summary>
            public bool IsEmpty()
            {
                bool result = true;
                if (imperfectionSupportModification)
                {
                    result = false;
                }
                else if (materials.Count > 0)
                {
                    result = false;
                }
                else if (memberSections.Count > 0)
                {
                    result = false;
                }
                else if (nodes.Count > 0)
                {
                    result = false;
                }
                else if (members.Count > 0)
                {
                    result = false;
                }
                else if (nodalReleases.Count > 0)
                {
                    result = false;
                }
                else if (lineReleases.Count > 0)
                {
                    result = false;
                }
                else if (lineConnections.Count > 0)
                {
                    result = false;
                }
                else if (nodalSupports.Count > 0)
                {
                    result = false;
                }
                else if (lineSupports.Count > 0)
                {
                    result = false;
                }
                else if (surfaceSupports.Count > 0)
                {
                    result = false;
                }
                else if (memberSubsoil.Count > 0)
                {
                    result = false;
                }
                else if (surfaceSubsoil.Count > 0)
                {
                    result = false;
                }
                else if (temperatureLoad != null)
                {
                    result = false;
                }
                else if (deactivation != null)
                {
                    if (!deactivation.IsEmpty(true))
                    {
                        result = false;
                    }
                }
                return result;
            }

            /// <summary>
            /// Finds the single design code set on the plain member modifications and returns null
            /// when none sets one. Section swaps, tendons and entries without a code are ignored.
            /// For example, the codes A, none, A give A, but A followed by B throws, because two
            /// codes cannot be combined in one analysis.
            /// </summary>
            public MemberModification.Code.e_code? GetCode()
            {
                MemberModification.Code.e_code? result = null;
                for (int i = 0; i < members.Count; i++)
                {
                    if (members[i] is MemberModification e)
                    {
                        if (e.code != null)
                        {
                            if (result != null)
                            {
                                if (result.Value != e.code.code)
                                {
                                    throw new Exception($"Multiple member codes ({result.Value} and {e.code.code}) cannot by combined in one analysis");
                                }
                            }
                            else
                            {
                                result = e.code.code;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Appends one surface modification for each group of surfaces that share a rheological
            /// time key from ert. Existing surface modifications are kept. Nothing is added when
            /// the model has no surfaces, or when no surface's looked-up element has an entry in
            /// ert.e2d.
            /// </summary>
            public void Modify(BinaryFile.EntitiesRheologicalTime ert, VelkaData vd)
            {
                if (vd.surfaces.surface.Count > 0)
                {
                    // SurfKeyComparer decides key equality, so surfaces whose key lists compare
                    // equal under it are collected into one id list.
                    Dictionary<List<(int, long)>, List<int>> change = new Dictionary<List<(int, long)>, List<int>>(new BinaryFile.EntitiesRheologicalTime.SurfKeyComparer());
                    for (int i = 0; i < vd.surfaces.surface.Count; i++)
                    {
                        Surface item = vd.surfaces.surface[i];
                        Mesh.Mto.Macro2d m2d = vd.mesh.mto.GetMacro2d(item.id);
                        (int firstElem, int elemCount) = (m2d.firstElem, m2d.lastElem-m2d.firstElem+1);
                        for (int j = 0; j < 1; j++)
                        {
                            int id_elem = firstElem + j;
                            // Only elements with an entry in ert.e2d are grouped. The element
                            // looked up is firstElem plus the loop index.
                            if (ert.e2d.TryGetValue(id_elem, out List<(int start, long order)> key))
                            {
                                if (change.TryGetValue(key, out List<int> list))
                                {
                                    list.Add(item.id);
                                }
                                else
                                {
                                    change.Add(key, new List<int>() { item.id });
                                }
                            }
                        }
                    }

                    List<KeyValuePair<List<(int, long)>, List<int>>> t = change.ToList();
                    foreach (KeyValuePair<List<(int, long)>, List<int>> item in change)
                    {
                        // pokud je ve stejny case, nemuzu ziskat ani asi pouzit jen pevny start_time.
                        // je to jiny case, kde se na elementu hraje deformace.
                        // nepotrebuju. start_time.
                        List<(int start, long order)> key = ert.typ == 0 ? item.Key.Select(x => (x.Item1, x.Item2 + ert.analysis_time)).ToList() : item.Key;
                        List<int> surfaceIds = item.Value;
                        bool delete = false;
                        bool swap = false;
                        bool elast = false;
                        // Each group becomes one modification over its surface ids, with all three
                        // flags false, ert.analysis_start_time, and the possibly shifted key.
                        surfaces.Add(new SurfaceModification(surfaceIds, delete, swap, elast, null, ert.analysis_start_time, key));
                    }
                }
            }
        }
    }
}
