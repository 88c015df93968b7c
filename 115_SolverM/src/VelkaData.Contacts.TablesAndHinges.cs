/*
 * Builds the contact and hinge data of a VelkaData model from XML input and maps contacts to mesh
 * entities. ContactsSumTable.Load clears and refills one lookup from (kind, source id, sub-index)
 * to a mesh-side id. It walks beams with hinges, node, line and surface releases, contact solids
 * and connections, and reads vd.mesh, so the mesh must be built first. Hinge subclasses keep a
 * list of Spring_base components, one per released direction, which the MemberHinge.Modify
 * overloads rewrite in place. K_contact and D_contact turn XML contact definitions into integer
 * codes, directions and id sets.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using static SolverM.VelkaData.Contacts.ContactsSumTable;

namespace SolverM;

public partial class VelkaData
{
    public partial class Contacts
    {
        [Serializable]
        public class ContactsTable
        {
            /// <summary>
            /// Each table is keyed by an int and starts empty; nothing in this class fills or reads
            /// it.
            /// </summary>
            public Dictionary<int, MemberHinge> member_hinges { get; set; } = [];
            public Dictionary<int, NodeReleaseType> node_release_type { get; set; } = [];
            public Dictionary<int, NodeReleaseType> deact_created_node_release_type { get; set; } = [];
            public Dictionary<int, LineReleaseType> line_release_type { get; set; } = [];
            public Dictionary<int, LineReleaseType> deact_created_line_release_type { get; set; } = [];
            public Dictionary<int, LineReleaseType> nonlin_deact_created_line_release_type { get; set; } = [];
            public Dictionary<int, SurfaceReleaseType> surface_release_type { get; set; } = [];
        }

        [Serializable]
        public class ContactsSumTable
        {
            /// <summary>
            /// The key's third part is 1 for a beam start hinge, 2 for an end hinge and 0 for every
            /// other kind. Dictionary.Add throws on a repeated key, so two entries of one kind with
            /// the same source id stop Load with data half filled.
            /// </summary>
            public Dictionary<(e_masterTyp type, int sourceId, int submasterId), int> data { get; set; } = [];
            
            public enum e_masterTyp : int
            {
                /// <summary>
                /// Numbering starts at 1; Load uses every value of this enum as the first part of a
                /// key.
                /// </summary>
                member_hinge = 1,
                node_release = 2,
                line_release = 3,
                surface_release = 4,
                contact_solid = 5,
                connection = 6,
            }

            /// <summary>
            /// The six loops use different e_masterTyp values, so their keys never clash with each
            /// other and their order does not change the result. Each call starts from an empty
            /// table, so calling it twice gives the same content rather than duplicate-key errors.
            /// </summary>
            public void Load(VelkaData vd)
            {
                data.Clear();

                foreach (var macr in vd.members.member)
                {   // vytvoření odkazů na hinge:
                    // Members of any other type add nothing, even when they carry hinges.
                    if (macr is Member_beam && macr as Member_beam is { } beam)
                    {
                        if (beam.start_hinge is not null)
                        {
                            // The key uses macroPart.macro rather than beam.id. A zero first0dElem
                            // means the beam has no 0D element at its start, and the hinge is
                            // skipped without an error.
                            var macroPart = vd.mesh.mto.GetMacro1d(beam.id);
                            if (macroPart.first0dElem != 0)
                            {
                                var firstPart = vd.mesh.elem0d.elements_0d_member[macroPart.first0dElem];
                                // pozor - musí souhlasit index "1"/"2" o tot, že "start" a "end" je jako nodalSupport na začátku, 
                                //         nebo na konci prutu s "end"..."start"!
                                data.Add((e_masterTyp.member_hinge, macroPart.macro, 1), firstPart.id);
                            }
                        }
                        if (beam.end_hinge is not null)
                        {
                            // Same lookup as for the start hinge, repeated here because only one
                            // of the two hinges may exist. A zero last0dElem skips the end hinge.
                            var macroPart = vd.mesh.mto.GetMacro1d(beam.id);
                            if (macroPart.last0dElem != 0)
                            {
                                var lastPart = vd.mesh.elem0d.elements_0d_member[macroPart.last0dElem];
                                data.Add((e_masterTyp.member_hinge, macroPart.macro, 2), lastPart.id);
                            }
                        }
                    }
                }

                foreach (var macr in vd.contacts.node_releases)
                {
                    // Node and surface releases are keyed by their id, but line releases and
                    // connections are keyed by general_id.
                    var ec0CacroPart = vd.mesh.relmacr.release_0d[macr.id];
                    data.Add((e_masterTyp.node_release, macr.id, 0), ec0CacroPart);
                }

                foreach (var macr in vd.contacts.line_releases)
                {
                    var ec1MacroPart = vd.mesh.relmacr.release_1d[macr.general_id];
                    data.Add((e_masterTyp.line_release, macr.general_id, 0), ec1MacroPart);
                }

                foreach (var macr in vd.contacts.surface_releases)
                {
                    var ec2MacroPart = vd.mesh.relmacr.release_2d[macr.id];
                    data.Add((e_masterTyp.surface_release, macr.id, 0), ec2MacroPart);
                }

                foreach (var macr in vd.contacts.contact_solid)
                {
                    // Both known contact kinds resolve to the id of their solid; any other subtype
                    // throws and ends Load.
                    int id = macr switch {
                        ContactSolidBySolid t1 => t1.solid.id,
                        ContactSolidBySurfaces t2 => t2.solid.id,
                        _ => throw new Exception($"Unknown contact solid \"{macr.GetType().ToString()}\"!"),
                    };
                    // The solid id is stored as both key and value, so a contact solid maps to
                    // itself.
                    data.Add((e_masterTyp.contact_solid, id, 0), id);
                }

                foreach (var macr in vd.contacts.connection)
                {
                    // Connections read the same release_1d lookup as line releases but under
                    // e_masterTyp.connection. A connection and a line release sharing a general_id
                    // therefore get separate entries.
                    var ec1MacroPart = vd.mesh.relmacr.release_1d[macr.general_id];
                    data.Add((e_masterTyp.connection, macr.general_id, 0), ec1MacroPart);
                }
            }
        }

    }

    [Serializable]
    public class Hinge
    {
        /// <summary>
        /// The setter is private, so subclasses and the Modify methods change the list through Add
        /// and index assignment only.
        /// </summary>
        public List<Spring_base> components { get; private set; } = []; 

        public Hinge() { }
    }

    [Serializable]
    public class MemberHinge : Hinge
    {
        // needed to manage of releases with internal numbering/internal renumbering
        public int? id_org { get; private set; } = null;
        public int id { get; private set; }
        public int ix { get; private set; }  // index in hinges table for fast searching in velkaData.contacts.contactsTable.member_hinges

        public MemberHinge(int id, int ix)
        {
            this.id = id;
            this.ix = ix;
        }

        /// <summary>
        /// id_org stays null until this is called; the constructors set only id and ix.
        /// </summary>
        public void SetIdIx(int id_org, int id, int ix)
        {
            this.id_org = id_org;
            this.id = id;
            this.ix = ix;
        }

        /// <summary>
        /// Replaces the first dof_7 component, or appends one if there is none, with a
        /// zero-stiffness linear spring. A second call therefore leaves one warping entry instead
        /// of adding another.
        /// </summary>
        public void SetWarpingFree()
        { 
            int index = components.FindIndex(x => x.direction == direction.dof_7);   // kvuli jednoznacnosti v contacts.json
            if (index > -1) components[index] = new Spring_linear(direction.dof_7, c:0.0);
            else components.Add(new Spring_linear(direction.dof_7, c:0.0));
        }

        /// <summary>
        /// A STIFFEN deactivation turns the selected components into rigid linear springs. Any
        /// other modification rescales each linear spring through CalcModifiedC. In both branches
        /// an unexpected component type throws partway through, leaving earlier components already
        /// changed.
        /// </summary>
        public void Modify(StructureModification.NodeReleaseModification m)
        {
            // deactivate is nullable; a null value falls to the rescaling branch below.
            if (m.deactivate is { } && m.deactivate == StructureModification.DeactivationContacts.e_type.STIFFEN)
            {
                for (int i = 0; i < components.Count; i++)
                {
                    // A null deactivateList selects every component. Otherwise only components
                    // whose direction is listed are made rigid.
                    if (m.deactivateList == null || m.deactivateList.Contains(components[i].direction))
                    {
                        switch (components[i])
                        {
                            case Spring_linear el:  // spring_long / linear
                                int? matId = null, visId = null;
                                if (el.physical_properties is not null)
                                {
                                    matId = el.physical_properties.GetMaterialId();
                                    visId = el.physical_properties.GetViscosityId();
                                }
                                // The rigid replacement passes null stiffness and true for rigid,
                                // and keeps the old spring's material and viscosity ids when it
                                // had physical properties.
                                components[i] = new Spring_linear(el.direction, null, true, matId, visId);
                                components[i].ModifyIndication(1.0d);
                                break;
                            case Spring_Add el2:  // contact
                                // A contact component also becomes a rigid linear spring, but no
                                // material or viscosity id is carried over.
                                components[i] = new Spring_linear(el2.direction, null, true);
                                components[i].ModifyIndication(1.0d);
                                break;
                            default:
                                throw new Exception($"Unknown MemberHinge type \"{GetType()}\".");
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < components.Count; i++)
                {
                    double actval;
                    switch (components[i])
                    {
                        case Spring_linear c:  // spring_long / linear
                            actval = m.CalcModifiedC(c.c, c.direction);
                            // ModifyC is skipped when the result equals 1.0 within 1e-21. Doubles
                            // near 1.0 are about 2.2e-16 apart, so in practice this is an exact
                            // comparison.
                            if (Math.Abs(actval - 1.0d) > 1e-21)
                            {
                                c.ModifyC(actval);
                            }
                            break;
                        default:
                            throw new Exception($"Unknown MemberHinge type \"{GetType()}\".");
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when member_hinges is set. Each linear spring is rebuilt with just its
        /// direction, stiffness, rigid flag, material and viscosity ids and multiplier, so other
        /// state of the old object is not copied. Components of other types are left as they are,
        /// without the exception the other overload throws.
        /// </summary>
        public void Modify(StructureModification.DeactivationNonlinearities m)
        {          
            if (m.member_hinges)
            {
                for (int i = 0; i < components.Count; i++)
                {
                    if (components[i] is Spring_linear spr)
                    {
                        int? matId = null;
                        if (spr.physical_properties is not null)
                        {
                            matId = spr.physical_properties.GetMaterialId();
                        }
                        int? visId = null;
                        if (spr.physical_properties is not null)
                        {
                            visId = spr.physical_properties.GetViscosityId();
                        }
                        // A rigid spring gets NaN as stiffness instead of its stored c, so its
                        // value comes only from the rigid flag.
                        components[i] = new Spring_linear(
                                    spr.direction, 
                                    spr.rigid == true ? double.NaN : spr.c, 
                                    spr.rigid, matId, visId, spr.multiplier
                                );
                        components[i].ModifyIndication(1.0d);
                    }
                }
            }
        }
    }

    // temes stejny, jako general_MemberHinge (nicmene dedit nelze; viz class Rel_1D), 
    // pouze se nepocita nicho s rotacema a torsionCenter
    [Serializable]
    public class Rel_1D : Hinge
    {
        public int id { get; private set; }
        public int ix { get; private set; } // index in hinges table for fast searching

        public double[] Rotation { get; private set; }
        
        public int[] rel_members { get; private set; }      // kdo vsechno je pripojenej k tomu namerenymu uzlu v ret_lines
        public int[] rel_surfaces { get; private set; }
        public int[] rel_solids { get; private set; }

        // "creator from member hinge" + "idx" 
        public Rel_1D(ref SolverMi.XML.member_hinge_type RH, ref VelkaData VD, int index)
        {
            // Components are appended in the order x, y, z, phi_x, phi_y, phi_z, skipping null
            // directions. Their list position therefore does not match a fixed direction slot.
            id = (int)RH.id;
            ix = index;

            // spring_linear type:

            if (RH.x is not null) components.Add(CreateSpringComponent(RH.x, direction.x, VD));
            if (RH.y is not null) components.Add(CreateSpringComponent(RH.y, direction.y, VD));
            if (RH.z is not null) components.Add(CreateSpringComponent(RH.z, direction.z, VD));
            if (RH.phi_x is not null) components.Add(CreateSpringComponent(RH.phi_x, direction.phi_x, VD));
            if (RH.phi_y is not null) components.Add(CreateSpringComponent(RH.phi_y, direction.phi_y, VD));
            if (RH.phi_z is not null) components.Add(CreateSpringComponent(RH.phi_z, direction.phi_z, VD));
        }
    }

    // hinges in midle of members
    [Serializable]
    public class General_MemberHinge : MemberHinge
    {
        public Rotation rotation { get; private set; }

        /// <summary>
        /// Components follow the order x, y, z, phi_x, phi_y, phi_z, then warping as dof_7.
        /// rotation stays null when the input has none.
        /// </summary>
        public General_MemberHinge(ref SolverMi.XML.member_hinge_type RH, ref VelkaData VD, int index) : base((int)RH.id, index)
        {
            // spring_linear type:

            if (RH.x is not null)
            {
                components.Add(CreateHingeComponent(RH.x, direction.x, VD));
                // A scaffold hinge on x must also be given on phi_y and phi_z. On a mismatch the
                // constructor throws after the x component has already been added.
                if (RH.x is SolverMi.XML.spring_scaffold_hinge)
                {
                    if (RH.phi_y is not SolverMi.XML.spring_scaffold_hinge || RH.phi_z is not SolverMi.XML.spring_scaffold_hinge)
                        throw new Exception("Wrong input data for hinge type: spring_scaffold_hinge.");
                }
            }
            if (RH.y is not null) { 
                components.Add(CreateHingeComponent(RH.y, direction.y, VD));
                // A uy_uz scaffold hinge on y requires the same type on z; the reverse case, with
                // only z of that type, is not checked here.
                if (RH.y is SolverMi.XML.spring_scaffold_hinge_uy_uz && RH.z is not SolverMi.XML.spring_scaffold_hinge_uy_uz)
                    throw new Exception("Wrong input data for hinge type: spring_scaffold_hinge_uy_uz.");
            }
            if (RH.z is not null) components.Add(CreateHingeComponent(RH.z, direction.z, VD));
            if (RH.phi_x is not null) components.Add(CreateHingeComponent(RH.phi_x, direction.phi_x, VD));
            if (RH.phi_y is not null) components.Add(CreateHingeComponent(RH.phi_y, direction.phi_y, VD));
            if (RH.phi_z is not null) components.Add(CreateHingeComponent(RH.phi_z, direction.phi_z, VD));

            if (RH.rotation is not null) rotation = VelkaData.Rotation.AssignRotation(RH.rotation, VD);

            if (RH.warping is not null) components.Add(CreateHingeComponent(RH.warping, direction.dof_7, VD));
        }
    }

    [Serializable]
    public class Truss_MemberHinge : MemberHinge
    {
        public enum location { start, end, both };  // to be used in constructor

        /// <summary>
        /// location == 0 compares with the first member, start. Start or both releases phi_x, phi_y
        /// and phi_z with zero stiffness; end gives only the two components phi_y and phi_z.
        /// </summary>
        public Truss_MemberHinge(location location, int id, int ix) : base(id, ix)
        {
            if (location == 0 || location == location.both)
            {
                components.Add(new Spring_linear(direction.phi_x, c: 0.0d));
            }
            components.Add(new Spring_linear(direction.phi_y, c: 0.0d));
            components.Add(new Spring_linear(direction.phi_z, c: 0.0d));
        }
    }

    [Serializable]
    public class FreeWarping_MemberHinge : MemberHinge
    {
        public FreeWarping_MemberHinge(int id, int ix) : base(id, ix)
        {
            // The result matches what SetWarpingFree gives on a hinge with no components: a single
            // zero-stiffness dof_7 spring.
            components.Add(new Spring_linear(direction.dof_7, c: 0.0d));
        }
    }
        
    [Serializable]
    public class K_contact
    {

        /// <summary>
        /// slave and master hold (dimension, ref, material_density_per_dimension) tuples in input
        /// order, with the first two items converted by ConvertUint.
        /// </summary>
        public int id { get; private set; }
        public int ix { get; private set; } // index in hinges table for fast searching
        public direction direction { get; private set; }
        public List<(int, int, double)> slave { get; private set; } = [];
        public List<(int, int, double)> master { get; private set; } = [];

        public K_contact(SolverMi.XML.k_contact con, ref VelkaData VD, int index)
        {
            id = ConvertUint(con.id);
            ix = index;
            direction = ConvertDirection(con.direction);

            foreach (var m in con.master)
            {
                master.Add((ConvertUint(m.dimension), ConvertUint(m.@ref), m.material_density_per_dimension));
            }

            foreach (var s in con.slave)
            {
                slave.Add((ConvertUint(s.dimension), ConvertUint(s.@ref), s.material_density_per_dimension));
            }

        }
    }

    [Serializable]
    public class D_contact
    {
        // lists of elements
        public SortedSet <uint> slaveElements;
        public SortedSet <uint> masterElements;
        public HashSet <uint> slaveMacros;
        public HashSet <uint> masterMacros;

        // Unique ID of this calss instance
        public int id { get; private set; }
        public int ix { get; private set; } // index in hinges table for fast searching

        public int slaveDimension { get; private set; }
        public int masterDimension { get; private set; }

        public direction direction { get; private set; }
        public bool positiveDirection { get; private set; }
        public double gap { get; private set; }
        public double penaltyStiffness { get; private set; }
        public int method { get; private set; }
        public int masterMacroType { get; private set; }
        public int slaveMacroType { get; private set; }
        
        public D_contact(SolverMi.XML.global_contact_type con, ref VelkaData VD, int idx)
        {
            ix = idx;
            // A DOF_7 input direction becomes direction.all; every other direction goes through
            // ConvertDirection.
            direction = (con.direction==SolverMi.XML.direction.DOF_7)? direction.all : ConvertDirection(con.direction);
            positiveDirection = con.positive_direction;
            // An unspecified gap or penalty stiffness becomes 0.0 rather than being left unset.
            gap = (con.gapSpecified) ? con.gap : 0.0d;
            penaltyStiffness = (con.penalty_stiffnessSpecified) ? con.penalty_stiffness : 0.0d;
            slaveDimension = ConvertType(con.slave_type);
            masterDimension = ConvertType(con.master_type);
            // The macro type defaults to the entity dimension and is raised to at least that
            // dimension. For example, a surface master (2) given a line macro type (1) ends with
            // masterMacroType 2.
            masterMacroType = (con.master_macro_typeSpecified) ? ConvertType(con.master_macro_type) : masterDimension;
            if (masterMacroType < masterDimension)
                masterMacroType = masterDimension;
            slaveMacroType = (con.slave_macro_typeSpecified) ? ConvertType(con.slave_macro_type) : slaveDimension;
            if (slaveMacroType < slaveDimension)
                slaveMacroType = slaveDimension;
            masterElements = new SortedSet <uint> ();
            slaveElements = new SortedSet <uint> ();
            masterMacros = new HashSet <uint> ();
            slaveMacros = new HashSet <uint> ();

            // A null input list leaves the matching set empty, because the sets are created just
            // above.
            if (con.master_macros != null)
                foreach (var m in con.master_macros)
                    masterMacros.Add(m);

            if (con.slave_macros != null)
                foreach (var m in con.slave_macros)
                    slaveMacros.Add(m);

            if (con.master_elements != null)
                foreach (var m in con.master_elements)
                    masterElements.Add(m);

            if (con.slave_elements != null)
                foreach (var m in con.slave_elements)
                    slaveElements.Add(m);

            // Each method maps to one bit: off 1, lagrange_multipliers 2, penalty 4,
            // explicit_stability 8, kinematic_method 16, energy_method 32. An unknown value
            // throws.
            method = con.method switch
            {
                SolverMi.XML.general_contact_method.off => 1 << 0,
                SolverMi.XML.general_contact_method.lagrange_multipliers => 1 << 1,
                SolverMi.XML.general_contact_method.penalty => 1 << 2,
                SolverMi.XML.general_contact_method.explicit_stability => 1 << 3,
                SolverMi.XML.general_contact_method.kinematic_method => 1 << 4,
                SolverMi.XML.general_contact_method.energy_method => 1 << 5,
                _ => throw new ArgumentOutOfRangeException(nameof(con.method), $"Not expected method type in contacts: {con.method}")
            };
        }

        /// <summary>
        /// Returns the geometric dimension of the entity, from point 0 to solid 3. These numbers
        /// fill slaveDimension, masterDimension and the macro types.
        /// </summary>
        private int ConvertType(SolverMi.XML.contact_entity e)
        {
            return e switch
            {
                SolverMi.XML.contact_entity.point => 0, // NOT TESTED
                SolverMi.XML.contact_entity.line => 1,
                SolverMi.XML.contact_entity.surface => 2,
                SolverMi.XML.contact_entity.solid => 3,
                _ => throw new ArgumentOutOfRangeException(nameof(e), $"Not expected element type in contacts: {e}"),
            };
        }
    }

    /// <summary>
    /// Pairs an id with a dimension; both are set only by the constructor.
    /// </summary>
    [Serializable]
    public class ContactEntity
    {
        // Unique ID of this calss instance
        public int id { get; private set; }
        public ushort dimension { get; private set; }

        public ContactEntity(int _id, ushort _dim)
        {
            id = _id;
            dimension = _dim;
        }
    }
}
