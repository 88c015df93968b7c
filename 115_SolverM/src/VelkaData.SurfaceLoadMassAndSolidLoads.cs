/*
 * Turns parsed XML load definitions for surfaces and solids into the solver's own load objects,
 * converting directions, projections, node lists, points and rotations through VelkaData helpers
 * as each constructor runs. Global surface mass loads keep the XML projection direction only when
 * CheckProjectionDirection returns false for the converted projection, and they build a rotation
 * only when the XML gives one. Surface form-finding loads are flattened into one list of force
 * components, with the sag settings reset and then re-read for each entry. SolidLoad resolves
 * solid ids against the solids already held by the passed VelkaData, so solids must exist before
 * loads are read. It then picks a load subtype by the runtime XML type and throws for any type it
 * does not handle.
 */
namespace SolverM
{
    using Newtonsoft.Json;
    using Serilog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection.Metadata;

    public partial class VelkaData
    {
        public partial class SurfaceLoad_linear_mass_local : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// Values
            /// </summary>
            public double[] values { get; private set; } = new double[0];

            /// <summary>
            /// Class constructor
            /// </summary>
            /// <param name="m"></param>
            public SurfaceLoad_linear_mass_local(SolverMi.XML.surface_load_linear_in_local_mass m)
            {
                // All five values are copied straight from the local XML element with no
                // projection check, unlike the global variants below, where projection_direction
                // is set only conditionally.
                this.projection_direction = ConvertDirection(m.projection_direction);
                this.effect_direction = ConvertDirection(m.effect_direction);
                this.linear_in = ConvertDirection(m.linear_in);
                this.values = m.values;
                this.nodes = VelkaData.ConvertUintArray(m.nodes);
            }
        }

        /// <summary>
        /// Global linear mass load. Besides directions, values and node ids, it carries a
        /// projection mode and an optional rotation resolved against the passed VelkaData.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_linear_mass : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// Direction of projection for the force.
            /// </summary>
            public direction projection_direction { get; private set; }
            /// <summary>
            /// Direction of the effect of the load on the member.
            /// </summary>
            public direction effect_direction { get; private set; }
            /// <summary>
            /// Specifies in which axis the load is linear-in.
            /// </summary>
            public direction? linear_in { get; private set; }
            /// <summary>
            /// Indicates the nodes to which the load will be applied.
            /// </summary>
            public int[] nodes { get; private set; }
            /// <summary>
            /// Specifies the direction of load application if it is projected
            /// </summary>
            public projection on { get; private set; }
            /// <summary>
            /// Specifies the rotation of the load direction
            /// </summary>
            public Rotation rotation { get; private set; }

            /// <summary>
            /// Values
            /// </summary>
            public double[] values { get; private set; } = new double[0];


            /// <param name="m"></param>
            /// <param name="vd"></param>
            public SurfaceLoad_linear_mass(SolverMi.XML.surface_load_linear_in_mass m, VelkaData vd)
            {
                // projection_direction is not assigned here. It keeps the enum's default (zero)
                // value unless the check further down lets the XML value through.
                effect_direction = ConvertDirection(m.effect_direction);
                linear_in = ConvertDirection(m.linear_in);
                this.values = m.values;
                this.nodes = ConvertUintArray(m.nodes);
                // on must be converted before the check below, because CheckProjectionDirection is
                // given the converted projection together with the raw XML direction.
                this.on = ConvertProjection(m.on);
                // When CheckProjectionDirection returns true, the XML projection direction is
                // ignored and the property keeps the enum default rather than an input value.
                if (!VelkaData.CheckProjectionDirection(on, m.projection_direction)) { projection_direction = ConvertDirection(m.projection_direction); } // direction
                // rotation stays null when the XML element has none, so readers of this property
                // must handle null.
                if (m.rotation is not null)
                    rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }

        /// <summary>
        /// Local three-node variant: both directions are taken as given, and no linear_in axis is
        /// read.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_linear_mass_3nodes_local : SurfaceLoad_Mass_base
        {
            public direction projection_direction { get; private set; }
            /// <summary>
            /// Direction of the effect of the load on the member.
            /// </summary>
            public direction effect_direction { get; private set; }
            /// <summary>
            /// Indicates the nodes to which the load will be applied.
            /// </summary>
            public int[] nodes { get; private set; }

            /// <summary>
            /// Values
            /// </summary>
            public double[] values { get; private set; } = new double[0];

            /// <summary>
            /// Class constructor
            /// </summary>
            /// <param name="m"></param>
            public SurfaceLoad_linear_mass_3nodes_local(SolverMi.XML.surface_load_linear_3nodes_local_mass m)
            {
                // There is no projection check here: local three-node loads always copy the XML
                // projection direction.
                projection_direction = ConvertDirection(m.projection_direction);
                effect_direction = ConvertDirection(m.effect_direction);
                this.values = m.values;
                this.nodes = VelkaData.ConvertUintArray(m.nodes);
            }
        }

        /// <summary>
        /// Global three-node linear mass load. It follows the same conversion order as
        /// SurfaceLoad_linear_mass but has no linear_in axis.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_linear_mass_3nodes : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// Direction of projection for the force.
            /// </summary>
            public direction projection_direction { get; private set; }
            /// <summary>
            /// Direction of the effect of the load on the member.
            /// </summary>
            public direction effect_direction { get; private set; }
            /// <summary>
            /// Indicates the nodes to which the load will be applied.
            /// </summary>
            public int[] nodes { get; private set; }
            /// <summary>
            /// Specifies the direction of load application if it is projected
            /// </summary>
            public projection on { get; private set; }
            /// <summary>
            /// Specifies the rotation of the load direction
            /// </summary>
            public Rotation rotation { get; private set; }

            /// <summary>
            /// Values
            /// </summary>
            public double[] values { get; private set; } = new double[0];

            /// <param name="m"></param>
            /// <param name="vd"></param>
            public SurfaceLoad_linear_mass_3nodes(SolverMi.XML.surface_load_linear_3nodes_mass m, VelkaData vd)
            {
                effect_direction = ConvertDirection(m.effect_direction);
                this.values = m.values;
                this.nodes = ConvertUintArray(m.nodes);
                this.on = ConvertProjection(m.on);
                // As in SurfaceLoad_linear_mass, the projection direction is stored only when the
                // check for the converted projection returns false.
                if (!VelkaData.CheckProjectionDirection(on, m.projection_direction)) { projection_direction = ConvertDirection(m.projection_direction); } // direction
                if (m.rotation is not null)
                    rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }

        /// <summary>
        /// Local radial mass load: an axis given by two points converted with ConvertPoint,
        /// together with the two directions, the values and the node ids.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_radial_mass_local : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// Direction of projection for the force.
            /// </summary>
            public direction projection_direction { get; private set; }
            /// <summary>
            /// Direction of the effect of the load on the member.
            /// </summary>
            public direction effect_direction { get; private set; }

            /// <summary>
            /// Axis node 1
            /// </summary>
            public double[] axisnode1 { get; private set; }
            /// <summary>
            /// Axis node 2
            /// </summary>
            public double[] axisnode2 { get; private set; }

            /// <summary>
            /// Values
            /// </summary>
            public double[] values { get; private set; }
            /// <summary>
            /// Indicates the nodes to which the load will be applied.
            /// </summary>
            public int[] nodes { get; private set; }

            /// <summary>
            /// Class constructor
            /// </summary>
            /// <param name="m"></param>
            public SurfaceLoad_radial_mass_local(SolverMi.XML.surface_load_radial_local_mass m)
            {
                projection_direction = ConvertDirection(m.projection_direction);
                effect_direction = ConvertDirection(m.effect_direction);
                // Both axis points are converted unconditionally here, whereas the global variant
                // below guards them against null.
                axisnode1 = VelkaData.ConvertPoint(m.axisnode1);
                axisnode2 = VelkaData.ConvertPoint(m.axisnode2);
                values = m.values;
                this.nodes = VelkaData.ConvertUintArray(m.nodes);
            }
        }

        /// <summary>
        /// Global radial mass load: the local fields plus a projection mode and an optional
        /// rotation, with the axis points themselves optional.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_radial_mass : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// Direction of projection for the force.
            /// </summary>
            public direction projection_direction { get; private set; }
            /// <summary>
            /// Direction of the effect of the load on the member.
            /// </summary>
            public direction effect_direction { get; private set; }

            /// <summary>
            /// Axis node 1
            /// </summary>
            public double[] axisnode1 { get; private set; }
            /// <summary>
            /// Axis node 2
            /// </summary>
            public double[] axisnode2 { get; private set; }

            /// <summary>
            /// Values
            /// </summary>
            public double[] values { get; private set; }
            /// <summary>
            /// Indicates the nodes to which the load will be applied.
            /// </summary>
            public int[] nodes { get; private set; }
            /// <summary>
            /// Specifies the direction of load application if it is projected
            /// </summary>
            public projection on { get; private set; }
            /// <summary>
            /// Specifies the rotation of the load direction
            /// </summary>
            public Rotation rotation { get; private set; }

            /// <param name="m"></param>
            public SurfaceLoad_radial_mass(SolverMi.XML.surface_load_radial_mass m, VelkaData vd)
            {
                this.effect_direction = ConvertDirection(m.effect_direction);
                // Axis points are set only when both are present. If either is missing, both
                // properties stay null, so a half-defined axis is never stored.
                if (m.axisnode1 is not null && m.axisnode2 is not null)
                {
                    this.axisnode1 = VelkaData.ConvertPoint(m.axisnode1);
                    this.axisnode2 = VelkaData.ConvertPoint(m.axisnode2);
                }

                this.values = m.values;
                this.nodes = ConvertUintArray(m.nodes);
                this.on = ConvertProjection(m.on);
                // The projection direction is kept only when CheckProjectionDirection returns
                // false; otherwise the enum default remains.
                if (!VelkaData.CheckProjectionDirection(this.on, m.projection_direction)) { this.projection_direction = ConvertDirection(m.projection_direction); } // direction
                if (m.rotation is not null)
                    this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }

        /// <summary>
        /// Uniform mass load in local directions. value starts as NaN but is always overwritten by
        /// the constructor.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_uniform_local_mass : SurfaceLoad_Mass_base
        {
            public direction projection_direction { get; private set; }
            public direction effect_direction { get; private set; }
            public double value { get; private set; } = double.NaN;

            public SurfaceLoad_uniform_local_mass(SolverMi.XML.surface_load_uniform_local_mass m)
            {
                this.value = m.value;
                projection_direction = ConvertDirection(m.projection_direction);
                effect_direction = ConvertDirection(m.effect_direction);
            }
        }

        [Serializable]
        public class SurfaceLoad_uniform_mass : SurfaceLoad_Mass_base
        {
            /// <summary>
            /// This property is nullable, unlike in the other global mass loads. When
            /// CheckProjectionDirection returns true it stays null instead of holding a default
            /// enum value, so consumers can tell that no direction was taken.
            /// </summary>
            public direction? projection_direction { get; private set; }
            public direction effect_direction { get; private set; }
            public projection on { get; private set; }
            public double value { get; private set; } = double.NaN;


            public SurfaceLoad_uniform_mass(SolverMi.XML.surface_load_uniform_mass m)
            {
                value = m.value;
                effect_direction = ConvertDirection(m.effect_direction);
                on = ConvertProjection(m.on);
                // The check needs on, which is why it is converted on the previous line.
                if (!VelkaData.CheckProjectionDirection(on, m.projection_direction)) { projection_direction = ConvertDirection(m.projection_direction); } // direction
            }
        }


        /// <summary>
        /// Rotary motion built from the member rotary-motion XML type: two axis points plus
        /// velocity and acceleration arrays, converted by VelkaData helpers.
        /// </summary>
        [Serializable]
        public class Surface_rotary_motion_base : SurfaceLoad_rotary_motion_base
        {
            /// <summary>
            /// Axis node 1
            /// </summary>
            public double[] axisnode1 { get; private set; }
            /// <summary>
            /// Axis node 2
            /// </summary>
            public double[] axisnode2 { get; private set; }


            /// <summary>
            /// Angular velocity [rad/s]
            /// </summary>
            public double[] velocity { get; private set; }
            /// <summary>
            /// Angular acceleration [rad/s^2]
            /// </summary>
            public double[] acceleration { get; private set; }

            /// <summary>
            /// Import of XML rotary motion
            /// </summary>
            /// <param name="m"></param>
            public Surface_rotary_motion_base(SolverMi.XML.member_load_rotary_motion m)
            {
                // The axis points are converted without the presence check used by
                // SurfaceLoad_radial_mass.
                this.axisnode1 = VelkaData.ConvertPoint(m.axisnode1);
                this.axisnode2 = VelkaData.ConvertPoint(m.axisnode2);
                this.velocity = VelkaData.ConvertDoubleArray(m.velocity);
                this.acceleration = VelkaData.ConvertDoubleArray(m.acceleration);
            }
        }

        /// <summary>
        /// Form-finding surface load. Every entry in each of the five XML lists becomes one
        /// SurfaceLoad_force_formfinding in components, tagged with the list it came from and kept
        /// in list order.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_Formfinding : SurfaceLoad_base
        {
            public List<SurfaceLoad_Formfinding_base> components { get; private set; } = new List<SurfaceLoad_Formfinding_base>();
            /// <summary>
            /// Records which of the XML lists produced a component.
            /// </summary>
            public enum load_type_form_finding
               {
                Load,
                ProjectionLoadInOrtogonalDirection,
                ProjectionLoadInRadialDirection,
                ProjectionLoadDefaultDirection,
                LoadDensity,
                SurfaceSag,
            }
            public SurfaceLoad_Formfinding(SolverMi.XML.surface_form_finding mp, ref VelkaData VD)
            {
                // These locals are shared by all five loops. InitializeSagSettings resets three of
                // them before each entry, so sag settings from an earlier SAG entry are not
                // carried into a later non-SAG one.
                double value_sag = 0;
                // uhel is never changed, so every component receives 0 for it.
                double uhel = 0;
                int geom_type = 0;
                int surf_id = 0;
                if (mp.load is not null)
                    foreach (SolverMi.XML.surface_load_form_finding m in mp.load)
                    {
                        // Plain loads start with no nodes; only a SAG definition with all three
                        // sag nodes adds any.
                        List<Node> nodes = new List<Node>();

                        // The reset must come before the SAG branch. Without it, a non-SAG entry
                        // would inherit geom_type, surf_id and value_sag from the previous entry.
                        InitializeSagSettings(ref geom_type, ref surf_id, ref value_sag);

                        if (m.load_type == SolverMi.XML.load_type.SAG)
                        {
                            // GetSagSettings appends to nodes and overwrites the three sag values;
                            // it throws if both sag nodes and surfaces are given.
                            GetSagSettings(m.surface_sag, ref nodes, ref geom_type, ref surf_id, ref value_sag);
                        }
                        // Example: a non-SAG entry yields geom_type 0, surf_id 0, value_sag 0 and
                        // an empty node list. A SAG entry naming only a surface yields geom_type 3
                        // and that surface id.
                        components.Add(new SurfaceLoad_force_formfinding(m.value_1, m.value_2, load_type_form_finding.Load, m.load_type, nodes, value_sag, uhel, surf_id, geom_type));
                    }

                if (mp.projection_load_in_ortogonal_direction is not null)
                    foreach (SolverMi.XML.surface_load_projection_in_ortogonal_direction_form_finding m in mp.projection_load_in_ortogonal_direction)
                    {
                        List<Node> nodes = new List<Node>();
                        // The three load nodes take the leading arguments 0 to 2. Sag nodes added
                        // later use 3 to 5, so a SAG entry with sag nodes ends with six nodes in
                        // that order.
                        nodes.Add(new Node(0, 0, m.node_1));
                        nodes.Add(new Node(1, 1, m.node_2));
                        nodes.Add(new Node(2, 2, m.node_3));
                        InitializeSagSettings(ref geom_type, ref surf_id, ref value_sag);

                        if (m.load_type == SolverMi.XML.load_type.SAG)
                        {
                            GetSagSettings(m.surface_sag, ref nodes, ref geom_type, ref surf_id, ref value_sag);
                        }
                        components.Add(new SurfaceLoad_force_formfinding(m.value_1, m.value_2, load_type_form_finding.ProjectionLoadInOrtogonalDirection, m.load_type, nodes, value_sag, uhel, surf_id, geom_type));
                    }

                if (mp.projection_load_in_radial_direction is not null)
                    foreach (SolverMi.XML.surface_load_projection_in_radial_direction_form_finding m in mp.projection_load_in_radial_direction)
                    {
                        List<Node> nodes = new List<Node>();
                        // Radial projection uses two load nodes, numbered 0 and 1. Sag nodes, if
                        // any, still use 3 to 5, so the numbering jumps from 1 to 3.
                        nodes.Add(new Node(0, 0, m.node_1));
                        nodes.Add(new Node(1, 1, m.node_2));
                        InitializeSagSettings(ref geom_type, ref surf_id, ref value_sag);

                        if (m.load_type == SolverMi.XML.load_type.SAG)
                        {
                            GetSagSettings(m.surface_sag, ref nodes, ref geom_type, ref surf_id, ref value_sag);
                        }
                        components.Add(new SurfaceLoad_force_formfinding(m.value_1, m.value_2, load_type_form_finding.ProjectionLoadInRadialDirection, m.load_type, nodes, value_sag, uhel, surf_id, geom_type));
                    }

                if (mp.projection_load_default_direction is not null)
                    foreach (SolverMi.XML.surface_load_projection_default_form_finding m in mp.projection_load_default_direction)
                    {
                        // As for plain loads, default-direction projections have no nodes of their
                        // own before the sag step.
                        List<Node> nodes = new List<Node>();

                        InitializeSagSettings(ref geom_type, ref surf_id, ref value_sag);

                        if (m.load_type == SolverMi.XML.load_type.SAG)
                        {
                            GetSagSettings(m.surface_sag, ref nodes, ref geom_type, ref surf_id, ref value_sag);
                        }
                        components.Add(new SurfaceLoad_force_formfinding(m.value_1, m.value_2, load_type_form_finding.ProjectionLoadDefaultDirection, m.load_type, nodes, value_sag, uhel, surf_id, geom_type));
                    }

                if (mp.load_density is not null)
                    foreach (SolverMi.XML.surface_load_density_form_finding m in mp.load_density)
                    {
                        // Load-density entries also start with an empty node list and follow the
                        // same reset-then-read order.
                        List<Node> nodes = new List<Node>();

                        InitializeSagSettings(ref geom_type, ref surf_id, ref value_sag);

                        if (m.load_type == SolverMi.XML.load_type.SAG)
                        {
                            GetSagSettings(m.surface_sag, ref nodes, ref geom_type, ref surf_id, ref value_sag);
                        }
                        components.Add(new SurfaceLoad_force_formfinding(m.value_1, m.value_2, load_type_form_finding.LoadDensity, m.load_type, nodes, value_sag, uhel, surf_id, geom_type)); ;
                    }
            }


            /// <summary>
            /// Reads a SAG definition into the caller's variables. All three sag nodes, a surface,
            /// or neither are accepted; neither gives the default from the next lines. Nodes are
            /// appended to the caller's list rather than replacing it.
            /// </summary>
            public static void GetSagSettings(SolverMi.XML.surface_sag_type sload, ref List<Node> node, ref int geom_type, ref int surface_id, ref double value_sag)
            {
                // Sag nodes and surfaces together are rejected. A partial node set (one or two of
                // the three) is not an error; it is treated as if no nodes were given, with or
                // without a surface.
                if (sload.sag_node_1 is not null && sload.sag_node_2 is not null && sload.sag_node_3 is not null && sload.surfacesSpecified)
                {
                    throw new Exception($"The specified geometric type of sag definition for form-finding is unclear.");

                }

                // value_sag is taken in every accepted case, before the geometry type is decided.
                value_sag = sload.value_sag;
                geom_type = 2; // default value (0 - undefined, 1- points, 2- quadrangle, 3-surface)
                surface_id = 0;

                if (sload.sag_node_1 is not null && sload.sag_node_2 is not null && sload.sag_node_3 is not null)
                {
                    node.Add(new Node(3, 3, sload.sag_node_1));
                    node.Add(new Node(4, 4, sload.sag_node_2));
                    node.Add(new Node(5, 5, sload.sag_node_3));
                    geom_type = 1;
                }
                // This is checked after the node case. Since having both together threw above, at
                // most one of the two branches runs.
                if (sload.surfacesSpecified)
                {
                    // ConvertUint turns the XML surface reference into the int id stored on the
                    // component.
                    surface_id = ConvertUint(sload.surfaces);
                    geom_type = 3;
                }
            }

            /// <summary>
            /// Sets the three sag outputs back to zero, so each form-finding entry starts with
            /// geom_type 0 and no sag value or surface.
            /// </summary>
            public static void InitializeSagSettings(ref int geom_type, ref int surface_id, ref double value_sag)
            {
                geom_type = 0;
                surface_id = 0;
                value_sag = 0;
            }
        }
        /// <summary>
        /// Common base for form-finding components, so that SurfaceLoad_Formfinding can keep them
        /// in one list.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_Formfinding_base
        {
            public SurfaceLoad_Formfinding_base()
            {
            }
        }
        /// <summary>
        /// One form-finding component: two load values, its source-list tag, the converted load
        /// type, the node list and the sag geometry.
        /// </summary>
        [Serializable]
        public class SurfaceLoad_force_formfinding : SurfaceLoad_Formfinding_base
        {
            public SurfaceLoad_Formfinding.load_type_form_finding load_type_form_finding { get; private set; }
            public MemberLoad_Formfinding.load_type load_type { get; private set; }
            public double value_1 { get; private set; } = double.NaN;
            public double value_2 { get; private set; } = double.NaN;
            public List<Node> nodes { get; private set; } = new List<Node>();
            /// <summary>
            /// These nullable properties default to NaN or 0. The constructor replaces value_sag,
            /// surface_id and geom_type only when it receives non-null arguments.
            /// </summary>
            public double? value_sag { get; private set; } = Double.NaN;
            public double? uhel { get; private set; } = Double.NaN;
            public int? surface_id { get; private set; } = 0;
            public int? geom_type { get; private set; } = 0; // (0 - non definovano, 1-body, 2-čtyřúhelník, 3-plocha)
            public SurfaceLoad_force_formfinding(double value_1, double value_2, SurfaceLoad_Formfinding.load_type_form_finding load_type_form_finding, SolverMi.XML.load_type load_type, List<Node> nodes, double? value_sag, double? uhel, int? surface_id, int? geom_type)
            {
                this.value_1 = value_1;
                this.value_2 = value_2;
                this.load_type_form_finding = load_type_form_finding;
                // The list is stored as passed, so the caller's list instance becomes this
                // component's nodes.
                this.nodes = nodes;
                // The XML load type is mapped through MemberLoad_Formfinding, so this component
                // uses the same load_type enumeration as MemberLoad_Formfinding.
                this.load_type= MemberLoad_Formfinding.ConvertMemberFormFindingType(load_type);
                // uhel is assigned even when null, unlike the three values below.
                this.uhel = uhel;
                // A null value_sag leaves the NaN default in place rather than storing null.
                if (value_sag is not null)
                    this.value_sag = value_sag;
                if (surface_id is not null)
                    this.surface_id = surface_id;
                if (geom_type is not null)
                    this.geom_type = geom_type;
            }
        }
        /// <summary>
        /// class SolidLoad
        /// </summary>
        [Serializable]
        public class SolidLoad
        {
            /// <summary>
            /// Gets a load identifier
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// Gets the identifier of the solid(solids)
            /// </summary>
            public List<Solid> solid { get; private set; } = new List<Solid>();
            /// <summary>
            /// Loaded DB
            /// </summary>
            public List<List<Solid>> solid_list { get; private set; } = new List<List<Solid>>();

            /// <summary>
            /// elements stays null when the XML has no element list or an empty one. It becomes a
            /// list only when at least one element id is given, so callers must null-check it.
            /// </summary>
            public List<int>? elements { get; private set; } = null;
            /// <summary>
            /// Gets base loads
            /// </summary>
            public SolidLoad_base? load { get; private set; } = null;
            /// <summary>
            /// Creates a new solid
            /// </summary>
            /// <param name="SL"></param>
            public SolidLoad(ref SolverMi.XML.solid_load_base SL, ref VelkaData VD)
            {

                // This constructor serves ordinary solid loads: it fills solid from the flat id
                // list and leaves solid_list empty.
                this.id = (int)SL.id;
                for (int j = 0; j < SL.solids.Length; j++)
                {
                    // Ids are resolved through VD.solids in input order; a repeated id gives a
                    // repeated entry.
                    this.solid.Add(VD.solids.GetSolidById((int)SL.solids[j]));  // solid identifier - all solids are created before
                }
                // The null-conditional makes a missing array compare as false, so both null and
                // empty arrays skip the list.
                if(SL.elements?.Length > 0)
                {
                    this.elements = new List<int>();
                    for (int j = 0; j < SL.elements.Length; j++)
                    {
                        this.elements.Add((int)SL.elements[j]);
                    }
                }

                // Subtype dispatch on the runtime XML type. Only the force branch passes VD on,
                // for rotations in uniform forces. Any other type throws, so a new solid load kind
                // needs its own branch here.
                if (SL is SolverMi.XML.solid_force solid_force)
                {
                    this.load = new SolidLoad_Force(solid_force, VD as VelkaData);
                }
                else if (SL is SolverMi.XML.solid_temperature solid_temperature)
                {
                    this.load = new SolidLoad_Temperature(solid_temperature);
                }
                else if (SL is SolverMi.XML.solid_strain solid_strain)
                {
                    this.load = new SolidLoad_Strain(solid_strain);
                }
                else if (SL is SolverMi.XML.solid_mass solid_mass)
                {
                    this.load = new SolidLoad_Mass(solid_mass);
                }

                else if (SL is SolverMi.XML.solid_rotary_motion solid_rotary_motion)
                {
                    this.load = new SolidLoad_rotary_motion(solid_rotary_motion);
                }
                else
                {
                    throw new Exception("Unknown surface load ID:\"" + this.id + "\".");
                }
            }
            /// <summary>
            /// This constructor serves form-finding solid loads: each solid_set becomes one list in
            /// solid_list, and solid stays empty.
            /// </summary>
            public SolidLoad(ref SolverMi.XML.solid_load_ff_base ml, ref VelkaData VD)
            {
                this.id = (int)ml.id;
                for (int j = 0; j < ml.solid_set.Length; j++)
                {
                    this.solid_list.Add(CreateSolidSet(ml.solid_set[j].solids, ref VD));  // solid identifier - all solids are created before
                }

                // Only solid_form_finding is handled; any other subtype of the form-finding base
                // throws after the sets have been resolved.
                if (ml is SolverMi.XML.solid_form_finding solid_form_finding)
                {
                    this.load = new SolidLoad_Formfinding(solid_form_finding, ref VD);
                }
                else
                {
                    throw new Exception("Unknown solid load ID:\"" + this.id + "\".");
                }
            }
            /// <summary>
            /// Builds loads in input order. A null array gives an empty list, and an element of
            /// neither base type throws, which aborts the whole import.
            /// </summary>
            public static List<SolidLoad> CreateSolidLoad(SolverMi.XML.solid_load_base_all[] mls, ref VelkaData vd)
            {
                List<SolidLoad> SL_list = new List<SolidLoad>();
                if (mls != null)
                {
                    for (int i = 0; i < mls.Length; i++)
                    {
                        // The pattern variables are locals, so they can be passed by ref to the
                        // constructors, which take their XML argument that way.
                        if (mls[i] is SolverMi.XML.solid_load_base SL_base)
                        {
                            SL_list.Add(new SolidLoad(ref SL_base, ref vd));
                        }
                        else if(mls[i] is SolverMi.XML.solid_load_ff_base SL_ff_base)
                        {
                            SL_list.Add(new SolidLoad(ref SL_ff_base, ref vd));
                        }
                        else
                        {
                            throw new Exception("Unknown solid load ID:\"" + mls[i].id + "\".");
                        }
                    }
                }
                return SL_list;
            }
            /// <summary>
            /// Resolves ids through VD.GetSolidById, whereas the first constructor goes through
            /// VD.solids.GetSolidById. An empty id array gives an empty set.
            /// </summary>
            public static List<Solid> CreateSolidSet(uint[] solids, ref VelkaData VD)
            {
                List<Solid> solid_set = new List<Solid>();
                for (int i = 0; i < solids.Length; i++)
                {
                    solid_set.Add(VD.GetSolidById((int)solids[i]));
                }
                return solid_set;
            }
            /// <summary>
            /// Removes deleted solids from this load. In solid, matching solids are filtered out
            /// one by one, but in solid_list a whole set is dropped as soon as it contains any
            /// deleted id.
            /// </summary>
            public void DeleteSolids(List<int> solidIds)
            {
                // Where with ToList builds a new list, so a caller still holding the old solid
                // list keeps its old contents.
                this.solid = this.solid.Where(x => !solidIds.Contains(x.id)).ToList();

                // Walking backwards keeps the indices of sets not yet visited stable after
                // RemoveAt. Example: sets [[1,2],[3],[2,4]] with solidIds [2] check index 2
                // (removed), then 1 (kept), then 0 (removed), leaving [[3]].
                for (int i = this.solid_list.Count - 1; i > -1; i--)
                {
                    if (this.solid_list[i].Any(x => solidIds.Contains(x.id)))
                        this.solid_list.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Common base for the typed solid loads stored in SolidLoad.load.
        /// </summary>
        [Serializable]
        public class SolidLoad_base
        {
            public SolidLoad_base()
            {
            }
        }

        [Serializable]
        public class SolidLoad_Force : SolidLoad_base
        {
            /// <summary>
            /// Components keep XML order within each kind, with all uniform forces placed before
            /// all buoyancy loads.
            /// </summary>
            public List<SolidLoad_Force_base> components { get; private set; } = new List<SolidLoad_Force_base>();
            public SolidLoad_Force(SolverMi.XML.solid_force mf, VelkaData vd)
            {
                if (mf.uniform_force is not null)
                    foreach (SolverMi.XML.solid_load_uniform_force m in mf.uniform_force)
                    {
                        this.components.Add(new SolidLoad_uniform_force(m, vd));
                    }
                if (mf.buoyancy_load is not null)
                    foreach (SolverMi.XML.solid_load_buoyancy m in mf.buoyancy_load)
                    {
                        this.components.Add(new SolidLoad_buoyancy(m));
                    }
            }
        }

        [Serializable]
        public class SolidLoad_Temperature : SolidLoad_base
        {
            /// <summary>
            /// Uniform temperatures are added before linear ones, each kind in XML order.
            /// </summary>
            public List<SolidLoad_Temperature_base> components { get; private set; } = new List<SolidLoad_Temperature_base>();
            public SolidLoad_Temperature(SolverMi.XML.solid_temperature mf)
            {
                if (mf.uniform_temperature is not null)
                    foreach (SolverMi.XML.solid_load_uniform_temperature m in mf.uniform_temperature)
                    {
                        this.components.Add(new SolidLoad_temperature_uniform(m));
                    }
                if (mf.linear_in_temperature is not null)
                    foreach (SolverMi.XML.solid_load_linear_in_temperature m in mf.linear_in_temperature)
                    {
                        this.components.Add(new SolidLoad_temperature_linear(m));
                    }
            }
        }

        [Serializable]
        public class SolidLoad_Strain : SolidLoad_base
        {
            /// <summary>
            /// Uniform strains are added before linear ones, each kind in XML order.
            /// </summary>
            public List<SolidLoad_Strain_base> components { get; private set; } = new List<SolidLoad_Strain_base>();
            public SolidLoad_Strain(SolverMi.XML.solid_strain ss)
            {
                if (ss.uniform_strain is not null)
                    foreach (SolverMi.XML.solid_load_uniform_strain m in ss.uniform_strain)
                    {
                        this.components.Add(new SolidLoad_strain_uniform(m));
                    }
                if (ss.linear_in_strain is not null)
                    foreach (SolverMi.XML.solid_load_linear_in_strain m in ss.linear_in_strain)
                    {
                        this.components.Add(new SolidLoad_strain_linear(m));
                    }
            }
        }

        [Serializable]
        public class SolidLoad_Mass : SolidLoad_base
        {
            /// <summary>
            /// Only uniform global mass entries are read; a solid_mass without them gives an empty
            /// component list.
            /// </summary>
            public List<SolidLoad_Mass_base> components { get; private set; } = new List<SolidLoad_Mass_base>();
            public SolidLoad_Mass(SolverMi.XML.solid_mass ss)
            {
                if (ss.uniform_global_mass is not null)
                    foreach (SolverMi.XML.solid_load_uniform_mass m in ss.uniform_global_mass)
                    {
                        this.components.Add(new SolidLoad_mass_uniform_global(m));
                    }
            }
        }

        [Serializable]
        public class SolidLoad_rotary_motion : SolidLoad_base
        {
            /// <summary>
            /// Each XML rotary-motion entry becomes one Solid_rotary_motion_base, in input order;
            /// none gives an empty list.
            /// </summary>
            public List<SolidLoad_rotary_motion_base> components { get; private set; } = new List<SolidLoad_rotary_motion_base>();
            public SolidLoad_rotary_motion(SolverMi.XML.solid_rotary_motion mrm)
            {
                if (mrm.rotary_motion is not null)
                    foreach (var m in mrm.rotary_motion)
                    {
                        components.Add(new VelkaData.Solid_rotary_motion_base(m));
                    }

            }
        }

        [Serializable]
        public class SolidLoad_Force_base
        {
            /// <summary>
            /// Reads a public property named direction by reflection. Any subclass that declares
            /// one, as SolidLoad_uniform_force and SolidLoad_buoyancy do, reports it without
            /// overriding anything, and a subclass without it yields null.
            /// </summary>
            public direction? GetDirection()
            {
                direction? ret = null; // default direction undefined

                var prop = this.GetType().GetProperty("direction"); // ak existuje, nemusí byť v žiadnej triede
                if (prop is not null)
                {
                    // A property holding null passes through as a null result.
                    ret = (direction?)prop.GetValue(this);   // ak existuje, pretypuj a vráť hodnotu
                }

                return ret;
            }
        }

        [Serializable]
        public class SolidLoad_Temperature_base
        {
        }

        [Serializable]
        public class SolidLoad_Strain_base
        {
        }

        [Serializable]
        public class SolidLoad_Mass_base
        {
        }

        [Serializable]
        public class SolidLoad_rotary_motion_base
        {
        }

        /// <summary>
        /// Uniform force on a solid: an optional direction, a magnitude, and a rotation built only
        /// when the XML supplies one.
        /// </summary>
        [Serializable]
        public class SolidLoad_uniform_force : SolidLoad_Force_base
        {
            /// <summary>
            /// Gets and sets a direction of the force.
            /// </summary>
            public direction? direction { get; private set; } = null;
            /// <summary>
            /// Force magnitude
            /// </summary>
            public double value { get; private set; } = double.NaN;
            /// <summary>
            /// Specifies the rotation of the load direction
            /// </summary>
            public Rotation? rotation { get; private set; } = null;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="m"></param>
            public SolidLoad_uniform_force(SolverMi.XML.solid_load_uniform_force m, VelkaData vd)
            {
                // rotation stays null without an XML rotation, which is why the property is
                // declared nullable.
                this.direction = ConvertDirection(m.direction);
                this.value = m.value;
                if (m.rotation is not null)
                    this.rotation = Rotation.AssignRotation(m.rotation, vd);
            }
        }

        [Serializable]
        public class SolidLoad_buoyancy : SolidLoad_Force_base
        {
            /// <summary>
            /// Gets and sets a direction of the force.
            /// </summary>
            public direction? direction { get; private set; } = null;
            /// <summary>
            /// Force magnitude
            /// </summary>
            public double value { get; private set; } = double.NaN;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="m"></param>
            public SolidLoad_buoyancy(SolverMi.XML.solid_load_buoyancy m)
            {
                // Buoyancy is always along z. The XML provides only the value, and the fixed
                // direction is still reported through GetDirection.
                this.direction = VelkaData.direction.z;
                this.value = m.value;
            }
        }


        [Serializable]
        public class SolidLoad_temperature_uniform : SolidLoad_Temperature_base
        {
            /// <summary>
            /// The single uniform temperature value, copied from the XML element.
            /// </summary>
            public double value { get; private set; }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="m"></param>
            public SolidLoad_temperature_uniform(SolverMi.XML.solid_load_uniform_temperature m)
            {
                this.value = m.value;
            }
        }

        [Serializable]
        public class SolidLoad_temperature_linear : SolidLoad_Temperature_base
        {
            /// <summary>
            /// Specifies in which axis the load is linear-in.
            /// </summary>
            public direction? linear_in { get; private set; }
            /// <summary>
            /// values is stored as given, and nodes is converted from uint by ConvertUintArray, as
            /// in the linear surface loads.
            /// </summary>
            public double[] values { get; private set; }
            public int[] nodes { get; private set; }
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="m"></param>
            public SolidLoad_temperature_linear(SolverMi.XML.solid_load_linear_in_temperature m)
            {
                this.linear_in = ConvertDirection(m.linear_in);
                this.values = m.values;
                this.nodes = VelkaData.ConvertUintArray(m.nodes);
            }
        }
        [Serializable]
        public partial class SolidLoad_strain_uniform : SolidLoad_Strain_base
        {
            /// <summary>
            /// The three strain components have private setters, so only code inside this partial
            /// class can set them.
            /// </summary>
            public double epsilon_x { get; private set; }
            public double epsilon_y { get; private set; }
            public double epsilon_z { get; private set; }
        }

    }

}
