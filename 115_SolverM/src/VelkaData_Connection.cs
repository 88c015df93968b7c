/*
 * Turns one XML line-to-line connection definition into solver data. The constructor reads the XML
 * subtype (rigid, elastic or weld) to fill the spring components. It then copies the master and
 * slave line ids and parts, the optional rotation, and the eccentricity, given either as a local
 * point or as a relative split. Elastic connections take their springs from a line release type
 * looked up on the VelkaData passed in, while welds build six springs from the weld height and
 * material. Modify runs on a built connection and rescales linear spring stiffness through a
 * release modification, cloning an elastic list before it changes anything.
 */
using System;
using System.Collections.Generic;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Nested type that holds one line connection. Every property has a private setter, so
        /// apart from the constructor only Modify reassigns a property, and the only one it
        /// reassigns is components.
        /// </summary>
        [Serializable]
        public class Connection
        {
            /// <summary>
            /// Records how the connection was given. It stays none when the XML object matches no
            /// case of the constructor's switch.
            /// </summary>
            public enum input_type { none, rigid, elastic, weld }
            public input_type input { get; private set; }
            /// <summary>
            /// Set only for elastic connections; for rigid and weld connections it stays false
            /// whatever argument is passed.
            /// </summary>
            public bool old_merge {  get; private set; }
            /// <summary>
            /// Local eccentricity point, filled only by a local location and null otherwise; a
            /// non-null value makes ignore_distance throw.
            /// </summary>
            public double[] ecc { get; private set; }
            public Rotation1d rotation { get; private set; }
            public int general_id { get; private set; }
            public int id { get; private set; }
            public int ix { get; private set; }
            public enum connection_type { line_line = 0, surface_line = 1, line_surface = 2 }
            public int master_object { get; private set; }
            public int slave_object { get; private set; }
            /// <summary>
            /// Part of the master line as read from XML. When only one side's part is given, the
            /// other side is set to [0, 1].
            /// </summary>
            public double[] master_part { get; private set; }
            public double[] slave_part { get; private set; }
            /// <summary>
            /// Relative split of the distance between the lines. The two entries stay exactly 1
            /// apart unless ignore_distance sets both to 0.
            /// </summary>
            public double[] eccentricity_distribution { get; private set; } = new double[2] { .5, -.5 };
            public connection_type connection_typ { get; private set; }
            /// <summary>
            /// For welds, six springs in the order x, y, z, phi_x, phi_y, phi_z. For elastic
            /// connections it is the list returned by the release type's components property.
            /// </summary>
            public List<Spring_base> components { get; private set; } = new List<Spring_base>();

            /// <summary>
            /// The checked casts throw OverflowException when the XML id or a line id does not fit
            /// in an int.
            /// </summary>
            public Connection(SolverMi.XML.line_connection_base RS, int index, VelkaData VD, int general_id, bool old_merge = false)
            {
                this.general_id = general_id;
                id = checked((int)RS.id);
                ix = index;
                switch (RS)
                {
                    case SolverMi.XML.line_connection_rigid rigid:
                        input = input_type.rigid;
                        break;
                    case SolverMi.XML.line_connection_elastic elastic:
                        input = input_type.elastic;
                        this.old_merge = old_merge;
                        if (elastic.release_typeSpecified)
                        {
                            // Runs only when a release type is given; without one, an elastic
                            // connection keeps the empty list from the field initializer.
                            LineReleaseType LRT = VD.GetLineReleaseTypeById(ConvertUint(elastic.release_type));
                            components = LRT.components;
                        }
                        // Elastic connections reject ignore_distance here, while other types
                        // handle it at the end of the constructor by setting the split to zeros.
                        if (RS.ignore_distanceSpecified && RS.ignore_distance) throw new Exception($"Line_connection_elastic cannot be combined with \"ignore_distance\".");
                        break;
                    case SolverMi.XML.line_connection_weld weld:
                        input = input_type.weld;
                        // Weld stiffness, yield and plastic values are all scaled by the weld
                        // height t; for example, t = 4 and E = 210000 give 840000 for each
                        // translational spring under norm_i.
                        double t = weld.height;
                        switch (weld.material)
                        {
                            case SolverMi.XML.line_connection_weld_plasticity_norm_i norm_i:
                                components.Add(new Spring_weld(direction.x, t * norm_i.E, false, t * norm_i.fy, t * norm_i.Ep));
                                components.Add(new Spring_weld(direction.y, t * norm_i.E, false, t * norm_i.fy, t * norm_i.Ep));
                                components.Add(new Spring_weld(direction.z, t * norm_i.E, false, t * norm_i.fy, t * norm_i.Ep));
                                // The rotational directions get linear springs with stiffness 0,
                                // so the weld adds no rotational stiffness.
                                components.Add(new Spring_linear(direction.phi_x, 0, false, null, null, null));
                                components.Add(new Spring_linear(direction.phi_y, 0, false, null, null, null));
                                components.Add(new Spring_linear(direction.phi_z, 0, false, null, null, null));
                                break;
                            case SolverMi.XML.line_connection_weld_plasticity_norm_ii norm_ii:
                                // Norm_ii uses the shear modulus E / (2(1 + poisson_ratio)) in x
                                // and z and uses E only in y; E = 210000 with poisson_ratio 0.3
                                // gives about 80769 before scaling by t.
                                components.Add(new Spring_weld(direction.x, t * norm_ii.E / (2 * (1 + norm_ii.poisson_ratio)), false, t * norm_ii.fy, t * norm_ii.Ep));
                                components.Add(new Spring_weld(direction.y, t * norm_ii.E, false, t * norm_ii.fy, t * norm_ii.Ep));
                                components.Add(new Spring_weld(direction.z, t * norm_ii.E / (2 * (1 + norm_ii.poisson_ratio)), false, t * norm_ii.fy, t * norm_ii.Ep));
                                components.Add(new Spring_linear(direction.phi_x, 0, false, null, null, null));
                                components.Add(new Spring_linear(direction.phi_y, 0, false, null, null, null));
                                components.Add(new Spring_linear(direction.phi_z, 0, false, null, null, null));
                                break;
                            default:
                                throw new Exception($"Unsupported weld material {weld.material}");
                        }
                        break;
                }
                // Always line_line here; this constructor never sets the other enum values.
                connection_typ = connection_type.line_line;
                master_object = checked((int)RS.master_line);
                slave_object = checked((int)RS.slave_line);
                master_part = RS.master_line_part;
                slave_part = RS.slave_line_part;
                // A missing part on one side becomes the full range [0, 1] only when the other
                // side has a part; if both are null, both stay null.
                if (RS.master_line_part != null && RS.slave_line_part == null) slave_part = [0.0, 1.0];
                if (RS.slave_line_part != null && RS.master_line_part == null) master_part = [0.0, 1.0];
                
                if (RS.rotation != null)
                {
                    switch (RS.rotation)
                    {
                        case SolverMi.XML.line_connection_rotation_angle rAngle:
                            rotation = new RotationByAngle(rAngle.angle);
                            break;
                        case SolverMi.XML.line_connection_rotation_help_node rNode:
                            rotation = new RotationByNode(rNode);
                            break;
                        case SolverMi.XML.line_connection_rotation_z_by_surface rSurface:
                            rotation = new RotationByIdObject(ConvertUint(rSurface.surface));
                            break;
                        default:
                            throw new Exception($"Unsupported rotation of line_connection {RS.rotation}");
                    }
                }
                if (RS.location != null)
                {
                    switch (RS.location)
                    {
                        case SolverMi.XML.line_connections_location_local rLocalPoint:
                            // Unspecified coordinates are passed as null, so ConvertPoint can tell
                            // which axes were set.
                            ecc = ConvertPoint(rLocalPoint.xSpecified ? rLocalPoint.x : null,
                            rLocalPoint.ySpecified ? rLocalPoint.y : null,
                            rLocalPoint.zSpecified ? rLocalPoint.z : null);
                            break;
                        case SolverMi.XML.line_connections_location_relative rRelativePoint:
                            // The second entry is derived as location - 1; for example, location
                            // 0.25 gives [0.25, -0.75].
                            eccentricity_distribution[0] = rRelativePoint.location;
                            eccentricity_distribution[1] = eccentricity_distribution[0] - 1;
                            break;
                        default:
                            throw new Exception($"Unsupported location of line_connection {RS.location}");
                    }
                }
                // Runs after the location switch so that a local eccentricity set above can be
                // rejected; a relative split is overwritten with zeros instead of being rejected.
                if (RS.ignore_distanceSpecified && RS.ignore_distance)
                {
                    if (ecc != null) throw new Exception($"Eccentricity of line_connection cannot be combined with \"ignore_distance\".");
                    for (int i = 0; i < eccentricity_distribution.Length; i++) eccentricity_distribution[i] = 0;
                }
            }
            /// <summary>
            /// Applies a line release modification one spring at a time. A coefficient of exactly 1
            /// from GetCoef leaves the spring alone. Linear springs get a factor from
            /// CalcModifiedC, additive springs stay unchanged, and any other spring type throws.
            /// </summary>
            public void Modify(StructureModification.LineReleaseModification m)
            {
                // An elastic list comes from the release type looked up in the constructor, so it
                // is replaced by DeepClone's result before any spring is changed; weld lists are
                // built for each connection.
                if (input == input_type.elastic && components.Count > 0) components = DeepClone(components);
                for (int i = 0; i < components.Count; i++)
                {
                    double kk = m.GetCoef(components[i].direction);
                    if (kk != 1)
                    {
                        switch (components[i])
                        {
                            case Spring_linear spring_linear:
                                // The factor is recomputed from the current stiffness c, so
                                // GetCoef only decides whether the spring is touched.
                                kk = m.CalcModifiedC(spring_linear.c, spring_linear.direction);
                                // Factors within 1e-21 of 1 count as no change.
                                if (Math.Abs(kk - 1) > 1e-21) spring_linear.ModifyC(kk);
                                continue;
                            case Spring_Add spring_add:
                                break;
                            default:
                              throw new Exception($"Unknown Connection spring type \"{components[i].GetType()}\" in modification.");
                        }
                    }
                }
            }
        }
    }
}
