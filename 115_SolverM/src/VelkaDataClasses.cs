/*
 * Applies deactivation and nonlinearity-removal modifications to the model's contacts, releases
 * and hinges, turns XML contact definitions into solid-contact objects, and creates shared hinge
 * and release types on demand. Each kind of object sits in a list on this class and also in an
 * id-keyed dictionary on `table`, and every method that adds an object adds it to both. A new
 * object's id is one above the highest existing key, or 1 when the collection is empty, and its ix
 * is the list count at the moment it is added. Caches on `table`, the nullable hinge ids and
 * `mod_created_member_hinges` make repeated requests return the object made the first time instead
 * of creating another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static SolverMi.XML;
using SolverM;
using XML = SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Contacts
        {
            /// <summary>
            /// Applies each deactivation record in turn: it removes nodal constraints, solid
            /// contacts and line connections by id, then turns off node and line releases or
            /// stiffens them. Stiffened releases either have their type edited in place or get a
            /// cloned, edited type. Records are processed in list order, so a later record acts on
            /// what earlier ones left behind.
            /// </summary>
            public void Modify(List<StructureModification.DeactivationContacts> deact)
            {
                foreach (var d in deact)
                {
                    if (d.nodal_constraints.Count > 0)
                    {
                        // Loops run backwards through the list so that RemoveAt does not shift
                        // elements that have not been checked yet. With ids {3, 5} and a list [3,
                        // 4, 5], index 2 and then index 0 are removed and element 4 is never
                        // skipped.
                        for (int i = nodalConstraints.Count - 1; i > -1 ; i--)
                        {
                            if (d.nodal_constraints.Contains(nodalConstraints[i].id))
                            {
                                nodalConstraints.RemoveAt(i);
                            }
                        }
                    }

                    if (d.surface_contacts.Count > 0)
                    {
                        for (int i = contact_solid.Count - 1; i > -1; i--)
                        {
                            if (d.surface_contacts.Contains(contact_solid[i].id))
                            {
                                contact_solid.RemoveAt(i);
                            }
                        }
                    }

                    if (d.line_connections.Count > 0)
                    {
                        for (int i = connection.Count - 1; i > -1; i--)
                        {
                            // Only LineConnection entries are removed; a connection of another
                            // kind that shares a listed id stays.
                            if (d.line_connections.Contains(connection[i].id) && connection[i] is LineConnection)
                            {
                                connection.RemoveAt(i);
                            }
                        }
                    }

                    // Type-wide actions in `types` run before per-release actions in `ids`. A
                    // release already removed by a TURN_OFF on its type is then not found by
                    // FindIndex, and its per-release action is skipped.
                    if (d.node_releases != null)
                    {
                        for (int i = 0; i < d.node_releases.types.Count; i++)
                        {
                            switch (d.node_releases.types[i].Item2)
                            {
                                case StructureModification.DeactivationContacts.e_type.STIFFEN:
                                    // A type-level STIFFEN edits the shared NodeReleaseType object
                                    // in place, so every release that uses that type changes. The
                                    // guard on `deact_created_node_release_type` makes sure a type
                                    // is modified at most once, even if several records name it.
                                    // An id missing from `table.node_release_type` is ignored
                                    // silently.
                                    if (!table.deact_created_node_release_type.ContainsKey(d.node_releases.types[i].Item1)
                                        && table.node_release_type.TryGetValue(d.node_releases.types[i].Item1, out NodeReleaseType rt1))
                                    {
                                        rt1.Modify(true, false, d.node_releases.types[i].Item3);
                                        // The type is stored under its own id. A later per-release
                                        // STIFFEN on a release of this type finds this entry and
                                        // reassigns the same object rather than cloning it.
                                        table.deact_created_node_release_type.Add(d.node_releases.types[i].Item1, rt1);
                                    }
                                    break;
                                case StructureModification.DeactivationContacts.e_type.TURN_OFF:
                                    // A release matches on its current type id or on id_org.
                                    // Releases that were moved to a clone made from this type are
                                    // therefore removed as well.
                                    for (int j = node_releases.Count - 1; j > -1 ; j--)
                                    {
                                        if (node_releases[j].release.id == d.node_releases.types[i].Item1 ||
                                            node_releases[j].release.id_org == d.node_releases.types[i].Item1)
                                        {
                                            node_releases.RemoveAt(j);
                                        }
                                    }
                                    break;
                                default:
                                    throw new Exception("Unimplemented deactivation type " + d.line_releases.types[i].Item2.ToString() + "!");
                            }
                        }
                        if (d.node_releases.ids.Count > 0)
                        {
                            for (int i = 0; i < d.node_releases.ids.Count; i++)
                            {
                                // Item1 here is the id of a node release instance, not a type id.
                                // An id with no match gives -1, and that entry is skipped.
                                int ix = node_releases.FindIndex(x => x.id == d.node_releases.ids[i].Item1);
                                if (ix > -1)
                                {
                                    switch (d.node_releases.ids[i].Item2)
                                    {
                                        case StructureModification.DeactivationContacts.e_type.STIFFEN:
                                            // The cache key is the release's current type id, so
                                            // all releases that share a type and are stiffened by
                                            // id end up on one clone. The clone is only created
                                            // for the first of them.
                                            if (!table.deact_created_node_release_type.TryGetValue(node_releases[ix].release.id, out var nrt_new))
                                            {
                                                // The type is cloned rather than edited so that
                                                // other releases which still use the original type
                                                // keep their behaviour.
                                                nrt_new = DeepClone<NodeReleaseType>(node_releases[ix].release, false);
                                                int id_from = node_release_type.Max(x => x.id) + 1;
                                                nrt_new.SetIdIx(id_org: nrt_new.id, id_from, ix: line_release_type.Count);
                                                nrt_new.Modify(true, false, d.node_releases.ids[i].Item3);
                                                node_release_type.Add(nrt_new);
                                                table.node_release_type.Add(nrt_new.id, nrt_new);
                                                table.deact_created_node_release_type.Add(node_releases[ix].release.id, nrt_new);
                                            }
                                            // The release is switched to the stiffened type,
                                            // whether it was just cloned or taken from the cache.
                                            node_releases[ix].Modify(nrt_new);
                                            break;
                                        case StructureModification.DeactivationContacts.e_type.TURN_OFF:
                                            // Removing at `ix` is safe in this forward loop
                                            // because each pass looks the index up again with
                                            // FindIndex.
                                            node_releases.RemoveAt(ix);
                                            break;
                                        default:
                                            throw new Exception("Unimplemented deactivation type " + d.node_releases.types[i].Item2.ToString() + "!");
                                    }
                                }
                            }
                        }
                    }
                    // Line releases follow the same pattern as node releases: type-wide actions
                    // first, then per-release actions. After those comes an extra pass for hinges
                    // that belong to surfaces.
                    if (d.line_releases != null)
                    {
                        for (int i = 0; i < d.line_releases.types.Count; i++)
                        {
                            switch (d.line_releases.types[i].Item2)
                            {
                                case StructureModification.DeactivationContacts.e_type.STIFFEN:
                                    // This edits the LineReleaseType in place once per type id,
                                    // which affects every line release that uses it. The type is
                                    // then recorded so that repeated records do not apply the
                                    // change again.
                                    if (!table.deact_created_line_release_type.ContainsKey(d.line_releases.types[i].Item1)
                                        && table.line_release_type.TryGetValue(d.line_releases.types[i].Item1, out LineReleaseType lrt1))
                                    {
                                        lrt1.Modify(true, false, d.line_releases.types[i].Item3);
                                        table.deact_created_line_release_type.Add(d.line_releases.types[i].Item1, lrt1);
                                    }
                                    break;
                                case StructureModification.DeactivationContacts.e_type.TURN_OFF:
                                    // Matching on id_org also removes releases that had been
                                    // switched to a clone of the named type.
                                    for (int j = line_releases.Count - 1; j > -1; j--)
                                    {
                                        if (line_releases[j].release.id == d.line_releases.types[i].Item1 ||
                                            line_releases[j].release.id_org == d.line_releases.types[i].Item1)
                                        {
                                            line_releases.RemoveAt(j);
                                        }
                                    }
                                    break;
                                default:
                                    throw new Exception("Unimplemented deactivation type " + d.line_releases.types[i].Item2.ToString() + "!");
                            }
                        }
                        if (d.line_releases.ids.Count > 0)
                        {
                            for (int i = 0; i < d.line_releases.ids.Count; i++)
                            {
                                // The per-release lookup runs again on each pass, so earlier
                                // removals in this loop cannot leave a stale index.
                                int ix = line_releases.FindIndex(x => x.id == d.line_releases.ids[i].Item1);
                                if (ix > -1)
                                {
                                    switch (d.line_releases.ids[i].Item2)
                                    {
                                        case StructureModification.DeactivationContacts.e_type.STIFFEN:
                                            // The cache key is the release's current type id. Two
                                            // releases of type 4 stiffened by id share one clone,
                                            // for example type 9 when the largest existing id was
                                            // 8.
                                            if (!table.deact_created_line_release_type.TryGetValue(line_releases[ix].release.id, out var lrt_new))
                                            {
                                                lrt_new = DeepClone<LineReleaseType>(line_releases[ix].release, false);
                                                // The new id is one above the largest id in
                                                // `line_release_type`. This assumes the list is not
                                                // empty, which holds here because the release being
                                                // cloned already refers to a type.
                                                int id_from = line_release_type.Max(x => x.id) + 1;
                                                lrt_new.SetIdIx(id_org: lrt_new.id, id_from, ix: line_release_type.Count);
                                                lrt_new.Modify(true, false, d.line_releases.ids[i].Item3);
                                                line_release_type.Add(lrt_new);
                                                table.line_release_type.Add(lrt_new.id, lrt_new);
                                                table.deact_created_line_release_type.Add(line_releases[ix].release.id, lrt_new);
                                            }
                                            // The line release is redirected to the stiffened
                                            // clone. The original type object is left unchanged
                                            // for the releases that still use it.
                                            line_releases[ix].Modify(lrt_new);
                                            break;
                                        case StructureModification.DeactivationContacts.e_type.TURN_OFF:
                                            line_releases.RemoveAt(ix);
                                            break;
                                        default:
                                            throw new Exception("Unimplemented deactivation type " + d.line_releases.types[i].Item2.ToString() + "!");
                                    }
                                }
                            }
                        }

                        // This pass looks only at releases flagged as surface hinges. It runs
                        // backwards because a TURN_OFF removes the current element.
                        for (int i = line_releases.Count - 1; i > -1; i--)
                        {
                            if (line_releases[i].surf_hinge && d.line_releases.surface_hinges.Count > 0)
                            {
                                for (int j = 0; j < d.line_releases.surface_hinges.Count; j++)
                                {
                                    bool apply = false;
                                    if (line_releases[i].relesed_surface != null)
                                    {
                                        // A surface-hinge rule applies to a release when one of
                                        // its released surfaces has the rule's surface id. If the
                                        // rule also lists specific lines, the release's first line
                                        // must be among them; an empty list means every line of
                                        // that surface qualifies.
                                        if (line_releases[i].relesed_surface.Any(x => x.id == d.line_releases.surface_hinges[j].surface))
                                        {
                                            if (d.line_releases.surface_hinges[j].specific_lines.Count > 0)
                                            {
                                                if (d.line_releases.surface_hinges[j].specific_lines.Contains(line_releases[i].lines[0].Value))
                                                {
                                                    apply = true;
                                                }
                                            }
                                            else
                                            {
                                                apply = true;
                                            }
                                        }
                                    }
                                    // Several rules can match the same release. STIFFEN rules
                                    // apply one after another, and each later one looks up the
                                    // cache by the release's current type id.
                                    if (apply)
                                    {
                                        switch (d.line_releases.surface_hinges[j].type)
                                        {
                                            case StructureModification.DeactivationContacts.e_type.STIFFEN:
                                                // The clone is built the same way as for per-release
                                                // STIFFEN, but the direction comes from the rule's
                                                // `specific_direction`.
                                                if (!table.deact_created_line_release_type.TryGetValue(line_releases[i].release.id, out var lrt_new))
                                                {
                                                    lrt_new = DeepClone<LineReleaseType>(line_releases[i].release, false);
                                                    int id_from = line_release_type.Max(x => x.id) + 1;
                                                    lrt_new.SetIdIx(id_org: lrt_new.id, id_from, ix: line_release_type.Count);
                                                    lrt_new.Modify(true, false, d.line_releases.surface_hinges[j].specific_direction);
                                                    line_release_type.Add(lrt_new);
                                                    table.line_release_type.Add(lrt_new.id, lrt_new);
                                                    table.deact_created_line_release_type.Add(line_releases[i].release.id, lrt_new);
                                                }
                                                line_releases[i].Modify(lrt_new);
                                                break;
                                            case StructureModification.DeactivationContacts.e_type.TURN_OFF:
                                                // After the removal, index i no longer points to
                                                // this release. The goto leaves the rule loop at
                                                // once so that no further rule reads the element
                                                // that has shifted into position i.
                                                line_releases.RemoveAt(i);
                                                goto EXIT;
                                            default:
                                                throw new Exception("Unimplemented deactivation type " + d.line_releases.surface_hinges[j].type.ToString() + "!");
                                        }
                                    }
                                }
                            }
                        // The jump target sits at the end of the outer loop body, so processing
                        // goes on with release i-1.
                        EXIT:;
                        }
                    }
                }
            }

            /// <summary>
            /// Removes nonlinear behaviour from the kinds of release, contact and hinge that `mod`
            /// selects. It calls IsThereNonlinearHinge(true) only when the `changed` flag is set.
            /// </summary>
            public void Modify(StructureModification.DeactivationNonlinearities mod)
            {
                bool changed = false;
                // When both line flags are set, every LineReleaseType is edited in place, because
                // every line release is affected anyway and no clone is needed.
                if (mod.line_hinges && mod.line_releases)
                {
                    for (int i = 0; i < line_release_type.Count; i++)
                    {
                        line_release_type[i].Modify(false, true, null);
                    }
                }
                else if(mod.line_hinges || mod.line_releases)
                {
                    for (int i = line_releases.Count - 1; i > -1 ; i--)
                    {
                        bool apply = false;
                        // Only one of the two flags is set here. Surface-hinge releases are
                        // affected only for line_hinges, and all other line releases only for
                        // line_releases.
                        if(mod.line_hinges && line_releases[i].surf_hinge || mod.line_releases && !line_releases[i].surf_hinge)
                        {
                            apply = true;
                        }
                        if (apply)
                        {
                            changed = true;
                            // This uses a separate cache from the deactivation path. A type that
                            // was already stiffened by deactivation is therefore cloned again for
                            // this change and not reused.
                            if(!table.nonlin_deact_created_line_release_type.TryGetValue(line_releases[i].release.id, out var lrt_new))
                            {
                                lrt_new = DeepClone<LineReleaseType>(line_releases[i].release, false);
                                // The clone gets the next free id and goes at the end of the list.
                                // It is registered in the list, in the id dictionary and in the
                                // cache before the release is redirected to it.
                                int id_from = line_release_type.Max(x=>x.id) + 1;
                                lrt_new.SetIdIx(id_org: lrt_new.id, id_from, ix: line_release_type.Count);
                                lrt_new.Modify(false, true, null);
                                line_release_type.Add(lrt_new);
                                table.line_release_type.Add(lrt_new.id, lrt_new);
                                table.nonlin_deact_created_line_release_type.Add(line_releases[i].release.id, lrt_new);
                            }
                            line_releases[i].Modify(lrt_new);
                        }
                    }
                }

                if (mod.contacts)
                {
                    // `changed` is only raised when there is at least one contact to modify. With
                    // an empty `contact_solid` the flag stays as it was.
                    changed = changed || contact_solid.Count > 0;
                    for (int i = contact_solid.Count - 1; i > -1; i--)
                    {
                        contact_solid[i].Modify(mod);
                    }
                }
                if (mod.nodal_releases)
                {
                    changed = changed || node_releases.Count > 0;
                    // Nodal releases are changed by editing every NodeReleaseType in place, with
                    // no cloning. `changed` depends on whether any node release exists.
                    for (int i = 0; i < node_release_type.Count; i++)
                    {
                        node_release_type[i].Modify(false, true, null);
                    }
                }
                if (mod.member_hinges)
                {
                    changed = changed || member_hinges.Count > 0;
                    // Each member hinge modifies itself according to `mod`. `changed` becomes true
                    // only if there is at least one hinge.
                    for (int i = member_hinges.Count - 1; i > -1; i--)
                    {
                        member_hinges[i].Modify(mod);
                    }
                }

                if(changed)
                {
                    IsThereNonlinearHinge(true);
                }
            }

            /// <summary>
            /// Looks the hinge up by id in `table` and throws an exception that names the id when
            /// it is missing. It never returns null.
            /// </summary>
            public MemberHinge GetMemberHingeById(int id)
            {
                MemberHinge hinge = null;
                if (!table.member_hinges.TryGetValue(id, out hinge))
                {
                    throw new Exception("Unable to find MemberHinge ID: \"" + id + "\".");
                }
                return hinge;
            }
            /// <summary>
            /// Same dictionary lookup as for member hinges, applied to node release types. A
            /// missing id throws instead of returning null.
            /// </summary>
            public NodeReleaseType GetNodeReleaseTypeById(int id)
            {
                NodeReleaseType hinge = null;
                if (!table.node_release_type.TryGetValue(id, out hinge))
                {
                    throw new Exception("Unable to find NodeReleaseType ID: \"" + id + "\".");
                }
                return hinge;
            }
            /// <summary>
            /// Dictionary lookup for line release types. An unknown id throws an exception that
            /// contains the id.
            /// </summary>
            public LineReleaseType GetLineReleaseTypeById(int id)
            {
                LineReleaseType hinge = null;
                if (!table.line_release_type.TryGetValue(id, out hinge))
                {
                    throw new Exception("Unable to find LineReleaseType ID: \"" + id + "\".");
                }
                return hinge;
            }
            /// <summary>
            /// Dictionary lookup for surface release types. An unknown id throws an exception that
            /// contains the id.
            /// </summary>
            public SurfaceReleaseType GetSurfaceReleaseTypeById(int id)
            {
                SurfaceReleaseType hinge = null;
                if (!table.surface_release_type.TryGetValue(id, out hinge))
                {
                    throw new Exception("Unable to find SurfaceReleaseType ID: \"" + id + "\".");
                }
                return hinge;
            }

            /// <summary>
            /// Linear search of the XML array of solid contact types. The first entry with the id
            /// is returned, and an exception is thrown when there is none.
            /// </summary>
            private static XML.contact_solid_types_base GetXML_solid_contact_ById(XML.contact_solid_types_base[] sc, int id)
            {
                int index = Array.FindIndex(sc, x => x.id == id);
                if (index != -1)
                {
                    return sc[index];
                }
                else
                {
                    throw new Exception("Solid contact type id: \"" + id + "\" was not found in input file!");
                }
            }

            /// <summary>
            /// Builds a ContactSolidBySolid from an XML solid-type contact and its contact type.
            /// The type tests run in order and the first match decides the shear stiffness, shear
            /// limit and friction coefficient; parameters a type does not use are set to positive
            /// infinity. Only the failure_if_perpendicular_contact_failed type sets
            /// `dep_on_perp_contact` to true.
            /// </summary>
            private static Contact_solid CreateContactSolid(XML.solid_type_contact RS, XML.contact_solid_types_base sc, ref VelkaData VD, int index)
            {
                if (sc is XML.failure_if_perpendicular_contact_failed fip)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(fip.perpendicular_type), dep_on_perp_contact: true, shear_c: double.PositiveInfinity, shear_limit: double.PositiveInfinity, friction_coef: double.PositiveInfinity);
                }
                else if (sc is XML.full_force_transmission fft)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(fft.perpendicular_type), dep_on_perp_contact: false, shear_c: double.PositiveInfinity, shear_limit: double.PositiveInfinity, friction_coef: double.PositiveInfinity);
                }
                else if (sc is XML.rigid_friction rf)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(rf.perpendicular_type), dep_on_perp_contact: false, shear_c: double.PositiveInfinity, shear_limit: double.PositiveInfinity, friction_coef: rf.friction_coefficient);
                }
                else if (sc is XML.rigid_friction_with_limit rfl)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(rfl.perpendicular_type), dep_on_perp_contact: false, shear_c: double.PositiveInfinity, shear_limit: rfl.limit_stress, friction_coef: double.PositiveInfinity);
                }
                else if (sc is XML.elastic_friction ef)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(ef.perpendicular_type), dep_on_perp_contact: false, shear_c: ef.shear_stiffness, shear_limit: double.PositiveInfinity, friction_coef: ef.friction_coefficient);
                }
                else if (sc is XML.elastic_friction_with_limit efl)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(efl.perpendicular_type), dep_on_perp_contact: false, shear_c: efl.shear_stiffness, shear_limit: efl.limit_stress, friction_coef: double.PositiveInfinity);
                }
                else if (sc is XML.elastic_solid_behavior esf)
                {
                    return new ContactSolidBySolid(id: ConvertUint(RS.id), surfaces1: ConvertUintArray(RS.surface1), surfaces2: ConvertUintArray(RS.surface2), ref VD, index: index, perp_type: TransformPerpContType(esf.perpendicular_type), dep_on_perp_contact: false, shear_c: esf.shear_stiffness, shear_limit: double.PositiveInfinity, friction_coef: double.PositiveInfinity);
                }
                else
                {
                    // Any other subclass of contact_solid_types_base throws with its runtime type
                    // name, so a new XML contact type has to be added here.
                    throw new Exception("Unknown contact \"" + sc.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// Builds a ContactSolidBySurfaces. It works like the solid-contact overload but also
            /// passes an optional material, an optional master surface and an axes rotation, and it
            /// fills local variables first so that a single constructor call is enough.
            /// </summary>
            private static Contact_solid CreateContactSolid(XML.surface_contact RS, XML.contact_solid_types_base sc, ref VelkaData VD, int index)
            {
                int id = ConvertUint(RS.id);
                int[] surface1 = ConvertUintArray(RS.surface1, false);
                int[] surface2 = ConvertUintArray(RS.surface2, false);
                int? mat_id = null;
                // `material` is only read when XmlSerializer marked it as present through
                // `materialSpecified`. Otherwise `mat_id` stays null.
                if (RS.materialSpecified)
                {
                    mat_id = ConvertUint(RS.material);
                }
                Contact_solid.master_surf? master_surf = null;
                // The master-surface choice is optional in the same way and stays null unless the
                // XML sets it.
                if(RS.independent_mesh_master_surfacesSpecified)
                {
                    master_surf = ConvertMasterSurface(RS.independent_mesh_master_surfaces);
                }
                // The perpendicular type is read from the base class before the type branches. An
                // unknown perpendicular value therefore throws before an unknown contact type is
                // reported.
                var perp_cont = TransformPerpContType(sc.perpendicular_type);

                bool has_failure_if_perpendicular_contact_failed;
                double stiffness_shear;
                double limit_stress;
                double friction_coefficient;

                // Each branch sets all four values, so the definite-assignment rules hold for the
                // constructor call below. A value of infinity means that parameter does not
                // constrain the contact.
                if (sc is XML.failure_if_perpendicular_contact_failed ffp)
                {
                    has_failure_if_perpendicular_contact_failed = true;
                    stiffness_shear = double.PositiveInfinity;
                    limit_stress = double.PositiveInfinity;
                    friction_coefficient = double.PositiveInfinity;
                }
                else if (sc is XML.full_force_transmission fft)
                {
                    has_failure_if_perpendicular_contact_failed = false;
                    stiffness_shear = double.PositiveInfinity;
                    limit_stress = double.PositiveInfinity;
                    friction_coefficient = double.PositiveInfinity;
                }
                else if (sc is XML.rigid_friction rf)
                {
                    has_failure_if_perpendicular_contact_failed = false;
                    stiffness_shear = double.PositiveInfinity;
                    limit_stress = double.PositiveInfinity;
                    friction_coefficient = rf.friction_coefficient;
                }
                else if (sc is XML.rigid_friction_with_limit rfl)
                {
                    has_failure_if_perpendicular_contact_failed = false;
                    stiffness_shear = double.PositiveInfinity;
                    limit_stress = rfl.limit_stress;
                    friction_coefficient = double.PositiveInfinity;
                }
                else if (sc is XML.elastic_friction ef)
                {
                    has_failure_if_perpendicular_contact_failed = false;
                    stiffness_shear = ef.shear_stiffness;
                    limit_stress = double.PositiveInfinity;
                    friction_coefficient = ef.friction_coefficient;
                }
                else if (sc is XML.elastic_friction_with_limit efl)
                {
                    has_failure_if_perpendicular_contact_failed = false;
                    stiffness_shear = efl.shear_stiffness;
                    limit_stress = efl.limit_stress;
                    friction_coefficient = double.PositiveInfinity;
                }
                else if (sc is XML.elastic_solid_behavior esf)
                {
                    has_failure_if_perpendicular_contact_failed = false;
                    stiffness_shear = esf.shear_stiffness;
                    limit_stress = double.PositiveInfinity;
                    friction_coefficient = double.PositiveInfinity;
                }
                else
                {
                    throw new Exception("Unknown contact \"" + sc.GetType().ToString() + "\".");
                }

                return new ContactSolidBySurfaces(id: id, surfaces1: surface1, surfaces2: surface2, mat_id, master_surf, ref VD, index: index, rotation: Rotation3d.ConvertRotation(RS.axes_rotation), perp_type: perp_cont, dep_on_perp_contact: has_failure_if_perpendicular_contact_failed, shear_c: stiffness_shear, shear_limit: limit_stress, friction_coef: friction_coefficient);
            }

            /// <summary>
            /// Maps the XML perpendicular contact enum to the solver enum one to one. Any other
            /// value throws.
            /// </summary>
            private static Contact_solid.perp_cont_type TransformPerpContType(XML.perpendicular_contact_type perpendicular_contact_type)
            {
                switch (perpendicular_contact_type)
                {
                    case XML.perpendicular_contact_type.FAILURE_UNDER_COMPRESSION:
                        return Contact_solid.perp_cont_type.FailureUnderConprecion;
                    case XML.perpendicular_contact_type.FAILURE_UNDER_TENSIONS:
                        return Contact_solid.perp_cont_type.FailureUnderTension;
                    case XML.perpendicular_contact_type.FULL_FORCE_TRANSMISSION:
                        return Contact_solid.perp_cont_type.FullForceTransmission;
                    default:
                        throw new Exception("Unknown perpendicular_contact_type \"" + perpendicular_contact_type.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// Maps the XML enum members Item1 and Item2 to surf1 and surf2, and AUTOMATIC to auto.
            /// Any other value throws.
            /// </summary>
            private static Contact_solid.master_surf ConvertMasterSurface(XML.surface_contact_independent master_surf)
            {
                switch (master_surf)
                {
                    case XML.surface_contact_independent.Item1:
                        return Contact_solid.master_surf.surf1;
                    case XML.surface_contact_independent.Item2:
                        return Contact_solid.master_surf.surf2;
                    case XML.surface_contact_independent.AUTOMATIC:
                        return Contact_solid.master_surf.auto;
                    default:
                        throw new Exception("Unknown independent_mesh_master_surfaces:" + master_surf.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// Returns the shared warping-free member hinge for a member end, or null when that
            /// member end keeps warping continuity. With a null `warpInfo`, or a member/node pair
            /// not found in any chain, the shared hinge is returned.
            /// </summary>
            public MemberHinge GetWarpingFreeMemberHinge((int node, int member)? warpInfo)
            {
                MemberHinge hinge = null;
                if (warpInfo != null)
                {
                    // Each entry of `member_warping_connection` is a chain of (node, member)
                    // pairs. Neighbouring pairs j-1 and j describe member Item2 of pair j-1
                    // running between the two nodes.
                    for (int i = 0; i < member_warping_connection.Count; i++)
                    {
                        for (int j = 1; j < member_warping_connection[i].Count; j++)
                        {
                            if (member_warping_connection[i][j - 1].Item2 == warpInfo.Value.member)
                            {
                                if (member_warping_connection[i][j - 1].Item1 == warpInfo.Value.node || member_warping_connection[i][j].Item1 == warpInfo.Value.node)
                                {
                                    // The first time a member is found in a chain, its position
                                    // (chain i, index j) is recorded and null is returned. A later
                                    // call that finds the member at the same position also returns
                                    // null. A call that finds it at a different position receives
                                    // the hinge. For example, member 7 recorded at (0, 2) and then
                                    // found at (1, 1) gets the hinge.
                                    if (member_warping_connection_special_nodes.TryGetValue(warpInfo.Value.member, out var n_val))
                                    {
                                        if (n_val.member != i || n_val.index != j)
                                        {
                                            goto CREATE;
                                        }
                                        else
                                        {
                                            goto EXIT;
                                        }
                                    }
                                    else
                                    {
                                        // Recording the position here means the member gets no
                                        // hinge at this connection, and only its other connections
                                        // receive one.
                                        member_warping_connection_special_nodes.Add(warpInfo.Value.member, (i, j));
                                        goto EXIT;
                                    }
                                }

                            }
                        }
                    }
                }
            // This label is reached by a goto for a chain position other than the recorded one,
            // and by falling through when no match was found. The hinge is created once, on first
            // need, and its id is stored in `member_warping_hinge`.
            CREATE:
                if (member_warping_hinge == null)
                {
                    // The id starts at 1 for an empty hinge list; otherwise it is one above the
                    // largest key in `table.member_hinges`.
                    int id = 1;
                    if (member_hinges.Count > 0)
                    {
                        id = table.member_hinges.Keys.Max() + 1;
                    }
                    var hinges = new FreeWarping_MemberHinge(id: id, ix: member_hinges.Count);
                    member_hinges.Add(hinges);
                    table.member_hinges.Add(hinges.id, hinges);
                    member_warping_hinge = id;
                }
                hinge = GetMemberHingeById(member_warping_hinge.Value);
            // A jump to this label skips the hinge lookup, and `hinge` is still null.
            EXIT:;
                return hinge;
            }
            /// <summary>
            /// Lazily creates one Truss_MemberHinge for member starts and returns it on every call.
            /// The flags only take effect on the first call. Later calls get the cached hinge
            /// whatever arguments they pass.
            /// </summary>
            public MemberHinge GetStartMemberHinge(bool setWarpingFree, bool freeNodesAreFixed)
            {
                if (member_hinges_start == null)
                {
                    int id = 1;
                    if (member_hinges.Count > 0)
                    {
                        id = table.member_hinges.Keys.Max() + 1;
                    }
                    // With `freeNodesAreFixed` set, the hinge location is both instead of start.
                    var hinge = new Truss_MemberHinge(
                            location: freeNodesAreFixed ? Truss_MemberHinge.location.both : Truss_MemberHinge.location.start,
                            id: id,
                            ix: member_hinges.Count
                        );
                    if (setWarpingFree)
                    {
                        hinge.SetWarpingFree();
                    }
                    member_hinges.Add(hinge);
                    table.member_hinges.Add(hinge.id, hinge);
                    member_hinges_start = id;
                }
                // Looking the hinge up again by its stored id goes through the same dictionary as
                // GetMemberHingeById, which throws if the entry has gone.
                return GetMemberHingeById(member_hinges_start.Value);
            }

            /// <summary>
            /// End-side counterpart of GetStartMemberHinge. It builds one Truss_MemberHinge at
            /// location end, or both when `freeNodesAreFixed` is set, and caches its id in
            /// `member_hinges_end`.
            /// </summary>
            public MemberHinge GetEndMemberHinge(bool setWarpingFree, bool freeNodesAreFixed)
            {
                if (member_hinges_end == null)
                {
                    int id = 1;
                    if (member_hinges.Count > 0)
                    {
                        id = table.member_hinges.Keys.Max() + 1;
                    }
                    var hinge = new Truss_MemberHinge(
                            location: freeNodesAreFixed ? Truss_MemberHinge.location.both : Truss_MemberHinge.location.end,
                            id: id,
                            ix: member_hinges.Count
                        );
                    if (setWarpingFree)
                    {
                        hinge.SetWarpingFree();
                    }
                    member_hinges.Add(hinge);
                    table.member_hinges.Add(hinge.id, hinge);
                    member_hinges_end = id;
                }
                return GetMemberHingeById(member_hinges_end.Value);
            }

            /// <summary>
            /// Lazily creates one shared hinge NodeReleaseType and returns it on later calls.
            /// `setWarpingFree` is only used when the type is created.
            /// </summary>
            private NodeReleaseType GetNodeReleaseTypeHinge(bool setWarpingFree)
            {
                // Item1 is the `node` element of the tuple that is assigned and read below.
                if (node_line_surf_release_hinges.Item1 == null)
                {
                    int id = 1;
                    if (node_release_type.Count > 0)
                    {
                        id = table.node_release_type.Keys.Max() + 1;
                    }
                    var hinge = NodeReleaseType.CreateHingeReleaseType(
                             id: id,
                             index: node_release_type.Count,
                             setWarpingFree: setWarpingFree
                        );

                    node_release_type.Add(hinge);
                    table.node_release_type.Add(hinge.id, hinge);
                    node_line_surf_release_hinges.node = id;
                }
                return GetNodeReleaseTypeById(node_line_surf_release_hinges.node.Value);
            }

            /// <summary>
            /// Lazily creates one shared hinge LineReleaseType. Its id is one above the largest
            /// existing line release type id, or 1 if there is none, and it is then kept in
            /// `node_line_surf_release_hinges.line`.
            /// </summary>
            private LineReleaseType GetLineReleaseTypeHinge(bool setWarpingFree)
            {
                if (node_line_surf_release_hinges.line == null)
                {
                    int id = 1;
                    if (line_release_type.Count > 0)
                    {
                        id = table.line_release_type.Keys.Max() + 1;
                    }
                    var hinge = LineReleaseType.CreateHingeReleaseType(
                             id: id,
                             index: line_release_type.Count,
                             setWarpingFree: setWarpingFree
                        );

                    line_release_type.Add(hinge);
                    table.line_release_type.Add(hinge.id, hinge);
                    node_line_surf_release_hinges.line = id;
                }
                return GetLineReleaseTypeById(node_line_surf_release_hinges.line.Value);
            }
            /// <summary>
            /// Lazily creates one shared hinge SurfaceReleaseType. Its id goes into
            /// `node_line_surf_release_hinges.surface`, and later calls return that same type
            /// whatever the flag.
            /// </summary>
            private SurfaceReleaseType GetSurfaceReleaseTypeHinge(bool setWarpingFree)
            {
                if (node_line_surf_release_hinges.surface == null)
                {
                    int id = 1;
                    if (surface_release_type.Count > 0)
                    {
                        id = table.surface_release_type.Keys.Max() + 1;
                    }
                    var hinge = SurfaceReleaseType.CreateHingeReleaseType(
                            id: id,
                            index: line_release_type.Count,
                            setWarpingFree: setWarpingFree
                        );

                    surface_release_type.Add(hinge);
                    table.surface_release_type.Add(hinge.id, hinge);
                    node_line_surf_release_hinges.surface = id;
                }
                return GetSurfaceReleaseTypeById(node_line_surf_release_hinges.surface.Value);
            }
            /// <summary>
            /// Returns a member hinge with modification `m` applied to a clone of `hinge`, and
            /// leaves the original unchanged. A null hinge is returned as null.
            /// </summary>
            public MemberHinge ModifyMemberHinge(StructureModification.NodeReleaseModification m, MemberHinge hinge)
            {
                var hinge_new = hinge;
                if (hinge_new != null)
                {
                    Tuple<int, int> tpl = Tuple.Create(-1, -1);
                    // A non-negative `m.ix` turns on caching by (modification index, source hinge
                    // id). Applying the same modification to the same hinge again then returns the
                    // clone made earlier.
                    if (m.ix > -1)
                    {
                        tpl = Tuple.Create(m.ix, hinge_new.id);
                        if (mod_created_member_hinges.TryGetValue(tpl, out var id))
                        {
                            hinge_new = GetMemberHingeById(id);
                            goto EXIT;
                        }
                    }

                    // The clone records the source id as id_org, gets the next free id, and is
                    // appended at ix equal to the current list count before it is modified.
                    MemberHinge hinge_new_hlp = DeepClone<MemberHinge>(hinge, false);
                    hinge_new_hlp.SetIdIx(id_org: hinge.id, id: table.member_hinges.Keys.Max() + 1, ix: member_hinges.Count);
                    hinge_new_hlp.Modify(m);
                    hinge_new = hinge_new_hlp;
                    member_hinges.Add(hinge_new);
                    table.member_hinges.Add(hinge_new.id, hinge_new);

                    // The cache key uses id_org rather than the clone's own id, which matches the
                    // lookup key (m.ix, source id) above. Without a modification index, every call
                    // creates a new clone.
                    if (m.ix > -1)
                    {
                        if (hinge_new.id_org != null)
                        {
                            mod_created_member_hinges.Add(Tuple.Create(m.ix, hinge_new.id_org.Value), hinge_new.id);
                        }
                    }
                }
            // Both the cache hit and the normal path end here, returning either the cached clone
            // or the new one.
            EXIT:;
                return hinge_new;
            }
        }
    }
}
