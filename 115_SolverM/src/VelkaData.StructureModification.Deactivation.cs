/*
 * Models deactivation modifications of a structure. It records which member and section parts are
 * switched off, and which contacts (nodal constraints, nodal and line releases, surface contacts,
 * line connections) are stiffened or turned off. Each Try factory reads an optional SolverMi.XML
 * element and flattens its reference arrays into (reference, deactivation kind, directions)
 * tuples. Most factories return false with a null result when nothing was found.
 * DeactivationContacts.TryCreateDeactivationContacts drives the node and line release factories,
 * and line releases in turn build their surface hinges. The release constructors reject TURN_OFF
 * entries that carry specific directions, so such input comes out of the factories as an exception
 * rather than a false return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SolverM
{
    public partial class VelkaData
    {
        
        public partial class StructureModification
        {
            
            public partial class DeactivationMemberSectionPhysicalPart
            {
                /// <summary>
                /// Kinds of deactivation for a physical part; the first constructor below always
                /// stores by_members, while the second accepts any value from the caller.
                /// </summary>
                public enum e_type
                {
                    none,
                    by_section,
                    by_members,
                    loaded
                }

                
                /// <summary>
                /// Builds a by_members deactivation. members is stored as given, even when null,
                /// but null nodes, lines or surfaces are skipped, so those fields keep their prior
                /// values.
                /// </summary>
                public DeactivationMemberSectionPhysicalPart(List<int> members, List<int> nodes, List<int> lines, List<int> surfaces)
                {
                    typ = e_type.by_members;
                    this.members = members;
                    if (nodes != null)
                        this.nodes = nodes;
                    if (lines != null)
                        this.lines = lines;
                    if (surfaces != null)
                        this.surfaces = surfaces;
                }
                
                /// <summary>
                /// Builds a deactivation of a caller-chosen type without a member list, since
                /// members is not assigned here. Null node, line or surface lists are skipped as in
                /// the other constructor.
                /// </summary>
                public DeactivationMemberSectionPhysicalPart(e_type typ, List<int> nodes, List<int> lines, List<int> surfaces)
                {
                    this.typ = typ;
                    if (nodes != null)
                        this.nodes = nodes;
                    if (lines != null)
                        this.lines = lines;
                    if (surfaces != null)
                        this.surfaces = surfaces;
                }
                
                /// <summary>
                /// Wraps this instance in a new one-element list with capacity 1 for callers that
                /// expect a list; the list holds a reference to this object, not a copy.
                /// </summary>
                public List<DeactivationMemberSectionPhysicalPart> ToList()
                {
                    
                    return new List<DeactivationMemberSectionPhysicalPart>(1) { this };
                }
            }
            
            /// <summary>
            /// Contacts affected by a deactivation. The list fields start as empty lists rather
            /// than null, while node_releases and line_releases stay null unless supplied.
            /// </summary>
            [System.Serializable]
            
            public class DeactivationContacts
            {
                
                public List<int> nodal_constraints = new List<int>(); 
                
                public NodeReleases node_releases;
                
                public LineReleases line_releases;
                
                public List<int> surface_contacts = new List<int>(); 
                public List<int> line_connections = new List<int>();

                public DeactivationContacts() { }
                /// <summary>
                /// Each null argument is skipped, so list fields keep their empty initial lists and
                /// the release objects stay null.
                /// </summary>
                public DeactivationContacts(List<int> nodal_constraints, NodeReleases node_releases, LineReleases line_releases, List<int> surface_contacts, List<int> line_connections)
                {
                    if (nodal_constraints != null) this.nodal_constraints = nodal_constraints;
                    if (node_releases != null) this.node_releases = node_releases;
                    if (line_releases != null) this.line_releases = line_releases;
                    if (surface_contacts != null) this.surface_contacts = surface_contacts;
                    if (line_connections != null) this.line_connections = line_connections;
                }

                
                /// <summary>
                /// Converts an optional contacts_deactivation XML element. It returns false with a
                /// null result when m is null or when every converted part is null.
                /// </summary>
                public static bool TryCreateDeactivationContacts(SolverMi.XML.contacts_deactivation m, int set, out DeactivationContacts modification)
                {
                    bool created = false;
                    modification = null;
                    if (m != null)
                    {
                        // A missing child element yields null, which the final check treats as
                        // absent.
                        List<int> nodal_constraints = m.nodal_constraints != null ? VelkaData.ConvertUintArrayToList(m.nodal_constraints.refs, false) : null;
                        NodeReleases node_releases = null;
                        if (m.nodal_releases != null)
                        {
                            // A failed node release conversion leaves node_releases null, while
                            // exceptions thrown by the NodeReleases constructor propagate to the
                            // caller.
                            if (NodeReleases.TryCreateNodeReleases(m.nodal_releases, out var nodeReleases)) node_releases = nodeReleases;
                        }
                        
                        // No null check precedes this call, unlike the node releases, because
                        // TryCreateLineReleases itself returns false for a null array, giving null
                        // here.
                        LineReleases line_releases = LineReleases.TryCreateLineReleases(m.line_releases, out var lineReleases) ? lineReleases : null;
                        // Any surface_releases element aborts the whole conversion with an
                        // exception instead of being ignored, even when the other parts are valid.
                        if (m.surface_releases != null) throw new Exception("Deactivation of surface_releases is not supported yet!");
                        List<int> surface_contacts = m.surface_contacts != null ? VelkaData.ConvertUintArrayToList(m.surface_contacts.refs, false) : null;
                        List<int> line_connections = m.line_connections != null ? VelkaData.ConvertUintArrayToList(m.line_connections.refs, false) : null;
                        
                        // A modification is created when at least one part exists. For example,
                        // input with only line_connections still produces an object whose other
                        // lists are empty and whose releases are null.
                        if (nodal_constraints != null || node_releases != null || line_releases != null || surface_contacts != null || line_connections != null)
                        {
                            modification = new DeactivationContacts(nodal_constraints, node_releases, line_releases, surface_contacts, line_connections);
                            created = true;
                        }
                    }

                    return created;
                }
                
                /// <summary>
                /// Reports whether any node release entry, by type or by node id, is TURN_OFF.
                /// STIFFEN-only entries or a null node_releases give false. Here e_type resolves to
                /// the contacts enum below, not the physical-part enum of the same name.
                /// </summary>
                public bool NodalReleaseDeactivation()
                {
                    bool releaseDeactivation = false;
                    if ((node_releases?.ids.Any(x => x.Item2 == e_type.TURN_OFF) ?? false) ||
                        (node_releases?.types.Any(x => x.Item2 == e_type.TURN_OFF) ?? false))
                        releaseDeactivation = true;
                    return releaseDeactivation;
                }
                
                /// <summary>
                /// Values start at 1, so a default (zero) value of this enum matches neither
                /// member.
                /// </summary>
                public enum e_type
                {
                    
                    STIFFEN = 1,
                    
                    TURN_OFF = 2
                }
                
                /// <summary>
                /// Nodal release deactivations held as (reference, kind, directions) tuples, where
                /// a null directions list means no specific directions were given. Outside code
                /// builds it through the public constructor or TryCreateNodeReleases.
                /// </summary>
                [System.Serializable]
                
                public class NodeReleases
                {
                    
                    /// list of item1 = type (nodal release id), item2 = e_type
                    
                    public List<(int, e_type, List<direction>)> types = new List<(int, e_type, List<direction>)>();
                    
                    /// list of item1 = node id, item2 = e_type
                    
                    public List<(int, e_type, List<direction>)> ids = new List<(int, e_type, List<direction>)>();

                    private NodeReleases() { }
                    /// <summary>
                    /// Null lists keep the empty defaults. Every entry is then checked: a TURN_OFF
                    /// entry with a non-null directions list throws, so only STIFFEN entries may
                    /// carry directions.
                    /// </summary>
                    public NodeReleases(List<(int, e_type, List<direction>)> types, List<(int, e_type, List<direction>)> ids)
                    {
                        if (types != null) this.types = types;
                        if (ids != null) this.ids = ids;

                        foreach (var r in this.types)
                        {
                            if (r.Item2 == e_type.TURN_OFF && r.Item3 != null) throw new Exception("Deactivation of NodeReleases cannot be set to TURN_OFF together with the specific_directions!");
                        }
                        foreach (var r in this.ids)
                        {
                            if (r.Item2 == e_type.TURN_OFF && r.Item3 != null) throw new Exception("Deactivation of NodeReleases cannot be set to TURN_OFF together with the specific_directions!");
                        }
                    }
                    
                    /// <summary>
                    /// Flattens an array of XML entries into the types and ids lists, where each
                    /// reference becomes one tuple. For example, an entry with types refs 3 and 5,
                    /// a deactivation_type that converts to STIFFEN and no directions yields (3,
                    /// STIFFEN, null) and (5, STIFFEN, null).
                    /// </summary>
                    public static bool TryCreateNodeReleases(SolverMi.XML.nodal_release_deactivation[] mod, out NodeReleases modification)
                    {

                        bool created = false;
                        modification = null;
                        if (mod != null)
                        {
                            List<(int, e_type, List<direction>)> types = new List<(int, e_type, List<direction>)>(); 
                            List<(int, e_type, List<direction>)> ids = new List<(int, e_type, List<direction>)>(); 
                            
                            foreach (SolverMi.XML.nodal_release_deactivation mm in mod)
                            {
                                // Converted once per entry, so every tuple from this entry, in
                                // both types and ids, references the same list object.
                                List<direction> specDirection = mm.specific_directions != null ? VelkaData.ConvertDirection(mm.specific_directions) : null;

                                if (mm.types != null)
                                {
                                    foreach (SolverMi.XML.references_type_deactivation type in mm.types)
                                    {
                                        types.AddRange(VelkaData.ConvertUintArrayToList(type.refs, false).Select(xx=> (xx, StructureModification.ConvertContactDeactivation(type.deactivation_type), specDirection)).ToList());
                                    }
                                }
                                if (mm.ids != null)
                                {
                                    foreach (SolverMi.XML.references_type_deactivation id in mm.ids)
                                    {
                                        ids.AddRange(VelkaData.ConvertUintArrayToList(id.refs, false).Select(xx => (xx, StructureModification.ConvertContactDeactivation(id.deactivation_type), specDirection)).ToList());
                                    }
                                }
                            }

                            // Empty lists are passed as null, which makes the constructor keep its
                            // own empty lists. No result is created unless at least one reference
                            // was found, so an array of entries without references returns false.
                            if (types.Count > 0 || ids.Count > 0)
                            {
                                if (types.Count == 0) types = null;
                                if (ids.Count == 0) ids = null;
                                modification = new NodeReleases(types, ids);
                                created = true;
                            }
                        }

                        return created;
                    }

                    /// <summary>
                    /// Surface hinge deactivation nested in NodeReleases. Unlike the LineReleases
                    /// hinge, it has no directions and no TURN_OFF check.
                    /// </summary>
                    [System.Serializable]
                    
                    public class SurfaceHinge
                    {
                        
                        public int surface;
                        
                        public List<int> specific_lines = new List<int>(); 
                        
                        public e_type type;
                        public SurfaceHinge() { }
                        /// <summary>
                        /// A null specific_lines keeps the empty default list.
                        /// </summary>
                        public SurfaceHinge(int surface, List<int> specific_lines, e_type deactivation_type)
                        {
                            this.surface = surface;
                            if (specific_lines != null) this.specific_lines = specific_lines;
                            this.type = deactivation_type;
                        }
                        /// <summary>
                        /// Returns true with a new hinge, having no failure path short of an
                        /// exception. An absent or zero-length specific_lines array ends up as an
                        /// empty list through the constructor.
                        /// </summary>
                        public static bool TryCreateSurfaceHingeDeactivationModification(SolverMi.XML.line_hinge_deactivation m, out SurfaceHinge modification)
                        {
                            modification = null;
                            int surface = VelkaData.ConvertUint(m.surface);
                            List<int> specific_lines = m.specific_lines != null && m.specific_lines.Length > 0 ? VelkaData.ConvertUintArrayToList(m.specific_lines, false) : null;
                            modification = new SurfaceHinge(surface, specific_lines, StructureModification.ConvertContactDeactivation(m.deactivation_type));
                            return true;
                        }
                    }
                }

                /// <summary>
                /// Line release deactivations with the same tuple layout as NodeReleases, plus
                /// surface hinges. Inside this class the name SurfaceHinge refers to the nested
                /// LineReleases.SurfaceHinge, which carries directions.
                /// </summary>
                [System.Serializable]
                
                public class LineReleases
                    {
                        
                        public List<(int, e_type, List<direction>)> types = new List<(int, e_type, List<direction>)>();
                        
                        public List<(int, e_type, List<direction>)> ids = new List<(int, e_type, List<direction>)>();
                        
                        /// structural surfaces (hinges) where line can release in nodes
                        
                        public List<SurfaceHinge> surface_hinges =
                            new List<SurfaceHinge>(); 

                        public LineReleases() { }
                        /// <summary>
                        /// Same null handling and TURN_OFF check as NodeReleases; hinges are
                        /// checked by their own constructor instead.
                        /// </summary>
                        public LineReleases(List<(int, e_type, List<direction>)> types, List<(int, e_type, List<direction>)> ids, List<SurfaceHinge> surface_hinges)
                        {
                            if (types != null) this.types = types;
                            if (ids != null) this.ids = ids;
                            if (surface_hinges != null) this.surface_hinges = surface_hinges;

                            foreach (var r in this.types)
                            {
                                if (r.Item2 == e_type.TURN_OFF && r.Item3 != null) throw new Exception("Deactivation of LineReleases cannot be set to TURN_OFF together with the specific_directions!");
                            }
                            foreach (var r in this.ids)
                            {
                                if (r.Item2 == e_type.TURN_OFF && r.Item3 != null) throw new Exception("Deactivation of LineReleases cannot be set to TURN_OFF together with the specific_directions!");
                            }
                        }
                        /// <summary>
                        /// Works like TryCreateNodeReleases and also gathers surface hinges,
                        /// creating a result when any of the three collected lists is non-empty.
                        /// </summary>
                        public static bool TryCreateLineReleases(SolverMi.XML.line_release_deactivation[] mod, out LineReleases modification)
                        {

                            bool created = false;
                            modification = null;
                            if (mod != null)
                            {
                                List<(int, e_type, List<direction>)> types = new List<(int, e_type, List<direction>)>(); 
                                List<(int, e_type, List<direction>)> ids = new List<(int, e_type, List<direction>)>(); 
                                List<SurfaceHinge> surface_hinges = new List<SurfaceHinge>(); 
                                foreach (SolverMi.XML.line_release_deactivation m in mod)
                                {
                                    // The entry's directions are shared by its types and ids
                                    // tuples and are also handed to each of its surface hinges. As
                                    // a result, a TURN_OFF hinge inside an entry with
                                    // specific_directions throws.
                                    List<direction> specDirection = m.specific_directions != null ? VelkaData.ConvertDirection(m.specific_directions) : null;
                                    if (m.types != null)
                                    {
                                        foreach (SolverMi.XML.references_type_deactivation type in m.types)
                                        {
                                            types.AddRange(VelkaData.ConvertUintArrayToList(type.refs, false).Select(xx => (xx, StructureModification.ConvertContactDeactivation(type.deactivation_type), specDirection)).ToList());
                                        }
                                    }
                                    if (m.ids != null)
                                    {
                                        foreach (SolverMi.XML.references_type_deactivation id in m.ids)
                                        {
                                            ids.AddRange(VelkaData.ConvertUintArrayToList(id.refs, false).Select(xx => (xx, StructureModification.ConvertContactDeactivation(id.deactivation_type), specDirection)).ToList());
                                        }
                                    }

                                    if (m.surface_hinge != null && m.surface_hinge.Length > 0)
                                    {
                                        for (int i = 0; i < m.surface_hinge.Length; i++)
                                        {
                                            // The hinge factory returns true unless it throws, so
                                            // every hinge element is added.
                                            if(SurfaceHinge.TryCreateSurfaceHingeDeactivationModification(m.surface_hinge[i], specDirection, out SurfaceHinge surfaceHinge))surface_hinges.Add(surfaceHinge);
                                        }
                                    }
                                }
                                
                                // For example, an entry with one surface hinge and no references
                                // still creates LineReleases, with empty types and ids lists.
                                if (types.Count > 0 || ids.Count > 0 || surface_hinges.Count > 0)
                                {
                                    if (types.Count == 0) types = null;
                                    if (ids.Count == 0) ids = null;
                                    if (surface_hinges.Count == 0) surface_hinges = null;
                                    modification = new LineReleases(types, ids, surface_hinges);
                                    created = true;
                                }
                            }

                            return created;
                        }
                        
                        /// <summary>
                        /// Surface hinge within a line release, whose specific_direction stays null
                        /// when no directions apply.
                        /// </summary>
                        [System.Serializable]
                        
                        public class SurfaceHinge
                        {
                            
                            public List<direction> specific_direction;

                            public int surface;
                            
                            public List<int> specific_lines = new List<int>();

                            
                            public e_type type;
                            public SurfaceHinge() { }
                            /// <summary>
                            /// The TURN_OFF check runs after all fields are set and throws for any
                            /// non-null direction list, including an empty one.
                            /// </summary>
                            public SurfaceHinge(int surface, List<int> specific_lines, e_type deactivation_type, List<direction> specific_direction)
                            {
                                this.surface = surface;
                                if (specific_lines != null) this.specific_lines = specific_lines;
                                type = deactivation_type;
                                this.specific_direction = specific_direction;
                                if (this.type == e_type.TURN_OFF && this.specific_direction != null) throw new Exception("Deactivation of SurfaceHinge cannot be set to TURN_OFF together with the specific_directions!");
                            }
                            /// <summary>
                            /// Like the NodeReleases version, but it passes the parent entry's
                            /// directions through; it returns true unless the constructor throws.
                            /// </summary>
                            public static bool TryCreateSurfaceHingeDeactivationModification(SolverMi.XML.line_hinge_deactivation m, List<direction> specDirections, out SurfaceHinge modification)
                            {
                                modification = null;
                                int surface = VelkaData.ConvertUint(m.surface);
                                List<int> specific_lines = m.specific_lines != null && m.specific_lines.Length > 0 ? VelkaData.ConvertUintArrayToList(m.specific_lines, false) : null;
                                modification = new SurfaceHinge(surface, specific_lines, StructureModification.ConvertContactDeactivation(m.deactivation_type), specDirections);
                                return true;
                            }
                        }
                    }
            }
            
            public enum e_curingTimeTyp {elem, macro}}
    }
}
