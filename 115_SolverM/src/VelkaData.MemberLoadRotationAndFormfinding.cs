/*
 * Converts deserialized records from the SolverMi.XML input model into the solver's own objects
 * for variable strain, member rotation and form-finding loads, all nested in VelkaData.
 * MemberLoad_Rotation and MemberLoad_Formfinding each walk the optional arrays of their XML record
 * in a fixed order and append one typed component per entry to a components list, so list order is
 * kind order first and array order second. Component constructors copy values, convert enums
 * through shared helpers and resolve rotations, nodes and members through the VelkaData instance
 * they receive. Form-finding forces tied to the start or end of a member set use TryFindNode to
 * find that set's free end node from member geometry, so the members and nodes have to be
 * reachable through VelkaData lookups when these constructors run. MemberLoad finally pairs an id
 * and a member list with one such load.
 */
using static SolverMi.XML;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class MemberLoad_variable_strain : MemberLoad_Strain_base
        {
            #region properties
            /// <summary>
            /// Always set from the XML 'on' field, unlike distance_on, which depends on a presence
            /// flag.
            /// </summary>
            public projection on { get; private set; }
            public Rotation rotation { get; private set; }
            #endregion
            /// <summary>
            /// Builds the solver-side variable strain load from its XML record; vd is used only to
            /// resolve the optional rotation.
            /// </summary>
            public MemberLoad_variable_strain(member_load_variable_strain m, VelkaData vd)
            {
                // Converted through the shared VelkaData helpers, so an XML value the helper does
                // not handle fails here while the model is read.
                direction = ConvertDirection(m.direction);
                // Arrays are assigned, not copied, so this load and the XML record share the same
                // values and distances arrays; no check ties their lengths together.
                values = m.values;
                distances = m.distances;
                distance_type = VelkaData.ConvertDistanceType(m.type);
                on = ConvertProjection(m.on);
                // XmlSerializer reports an optional value-type element through a companion
                // Specified flag; when it is false, distance_on is left untouched and keeps
                // whatever value it already holds.
                if (m.distance_onSpecified)
                {
                    distance_on = ConvertProjection(m.distance_on);
                }

                // Without a rotation element the rotation property stays null, so consumers must
                // check it before use.
                if (m.rotation != null)
                {
                    rotation = VelkaData.Rotation.AssignRotation(m.rotation, vd);
                }
            }
        }


        #region member rotation
        /// <summary>
        /// Groups every rotation-load entry of one XML member_rotation record into a single load,
        /// one component per entry.
        /// </summary>
        [Serializable]
        public class MemberLoad_Rotation : MemberLoad_base
        {
            #region properties
            /// <summary>
            /// Rotation load components
            /// </summary>
            public List<MemberLoad_Rotation_base> components { get; private set; } = new List<MemberLoad_Rotation_base>();
            #endregion

            #region constructor
            /// <summary>
            /// Create a rotation  object
            /// </summary>
            /// <param name="mr">Neccesarry values from SolverM.xml</param>
            public MemberLoad_Rotation(member_rotation mr, VelkaData vd)
            {
                // Kinds are added in a fixed order: uniform_local, uniform, concentrated_local,
                // concentrated, variable_local, variable. A null array is skipped, so a record
                // with no arrays yields an empty components list. Only the global-axis kinds
                // receive vd, because only they can resolve a Rotation.
                if (mr.uniform_local != null)
                    for (int n = 0; n < mr.uniform_local.Length; n++)
                        components.Add(new MemberLoad_uniform_local_rotation(mr.uniform_local[n]));
                if (mr.uniform != null)
                    for (int n = 0; n < mr.uniform.Length; n++)
                        components.Add(new MemberLoad_uniform_rotation(mr.uniform[n], vd));
                if (mr.concentrated_local != null)
                    for (int n = 0; n < mr.concentrated_local.Length; n++)
                        components.Add(new MemberLoad_concentrated_local_rotation(mr.concentrated_local[n]));
                if (mr.concentrated != null)
                    for (int n = 0; n < mr.concentrated.Length; n++)
                        components.Add(new MemberLoad_concentrated_rotation(mr.concentrated[n], vd));
                if (mr.variable_local != null)
                    for (int n = 0; n < mr.variable_local.Length; n++)
                        components.Add(new MemberLoad_variable_local_rotation(mr.variable_local[n]));
                if (mr.variable != null)
                    for (int n = 0; n < mr.variable.Length; n++)
                        components.Add(new MemberLoad_variable_rotation(mr.variable[n], vd));
            }
            #endregion
        }

        /// <summary>
        /// Common base for rotation-load components; it holds no data and only provides
        /// GetDirection for callers that handle components generically.
        /// </summary>
        [Serializable]
        public class MemberLoad_Rotation_base
        {

            /// <summary>
            /// Return the direction in weihch the load acts. Will return NULL if the load has no direction property
            /// </summary>
            /// <returns></returns>
            public direction? GetDirection()
            {
                // Defaults to null, which is also the result for any subclass that declares no
                // public property named direction.
                direction? d = null;
                // The property is found by name at run time on the concrete type, so the lookup
                // succeeds for each rotation component in this file, since each one declares
                // direction as direction?.
                PropertyInfo m = this.GetType().GetProperty("direction");
                if (m != null)
                    d = (direction?)m.GetValue(this);
                return d;
            }
        }
        
        [Serializable]
        public class MemberLoad_uniform_local_rotation : MemberLoad_Rotation_base
        {
            #region properties
            /// <summary>
            /// Nullable because ConvertDirection returns a direction?, so a component can carry no
            /// direction at all.
            /// </summary>
            public direction? direction { get; private set; }
            public double value { get; private set; } = double.NaN;
            #endregion
            /// <summary>
            /// Local-axis uniform rotation: only a direction and one value, no projection and no
            /// rotation, so it takes no VelkaData.
            /// </summary>
            public MemberLoad_uniform_local_rotation(member_load_uniform_local_rotation m)
            {
                direction = ConvertDirection(m.direction);
                value = m.value;
            }
        }
        /// <summary>
        /// Global-axis uniform rotation: adds a projection ('on') and an optional Rotation resolved
        /// through vd.
        /// </summary>
        [Serializable]
        public class MemberLoad_uniform_rotation : MemberLoad_Rotation_base
        {
            public double value { get; private set; } = double.NaN;
            public direction? direction { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; }

            /// <summary>
            /// Always sets direction, value and projection; rotation is assigned only when the XML
            /// record has one.
            /// </summary>
            public MemberLoad_uniform_rotation(member_load_uniform_rotation m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                value = m.value;
                on = ConvertProjection(m.on);

                // Left null when the XML has no rotation element.
                if (m.rotation != null)
                {
                    rotation = VelkaData.Rotation.AssignRotation(m.rotation, vd);
                }

            }
        }
        /// <summary>
        /// Local-axis concentrated rotation; values and distances are taken from XML as given and
        /// interpreted according to distance_type.
        /// </summary>
        [Serializable]
        public class MemberLoad_concentrated_local_rotation : MemberLoad_Rotation_base
        {
            #region properties
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            /// <summary>
            /// Define, if "distances" are relative to element length (between 0 and 1) or absolute distances in meters. - LOCAL-AXES
            /// </summary>
            public distance_type distance_type { get; private set; }
            #endregion
            /// <summary>
            /// distance_type comes from the XML 'type' field, converted by the shared helper.
            /// </summary>
            public MemberLoad_concentrated_local_rotation(member_load_concentrated_local_rotation m)
            {
                direction = ConvertDirection(m.direction);
                // Both arrays are shared with the XML record rather than copied, and their lengths
                // are not compared.
                values = m.values;
                distances = m.distances;
                distance_type = VelkaData.ConvertDistanceType(m.type);
            }
        }
        /// <summary>
        /// Global-axis concentrated rotation: like the local variant, plus an optional distance
        /// projection and an optional Rotation.
        /// </summary>
        [Serializable]
        public class MemberLoad_concentrated_rotation : MemberLoad_Rotation_base
        {
            #region properties
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            /// <summary>
            /// Define, if "distances" are relative to element length (between 0 and 1) or absolute distances in meters. - LOCAL-AXES
            /// </summary>
            public distance_type distance_type { get; private set; }
            /// <summary>
            /// Nullable so that 'not specified in XML' stays distinguishable: it is set only when
            /// distance_onSpecified is true.
            /// </summary>
            public projection? distance_on { get; private set; }
            public Rotation rotation { get; private set; }
            #endregion
            /// <summary>
            /// Needs vd only to resolve the optional Rotation; all other fields are copied or
            /// converted directly.
            /// </summary>
            public MemberLoad_concentrated_rotation(member_load_concentrated_rotation m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                distances = m.distances;
                distance_type = VelkaData.ConvertDistanceType(m.type);
                // Relies on the XmlSerializer Specified flag; without it distance_on remains null.
                if (m.distance_onSpecified)
                {
                    distance_on = ConvertProjection(m.distance_on);
                }

                // Null rotation in XML leaves the property null.
                if (m.rotation != null)
                {
                    rotation = VelkaData.Rotation.AssignRotation(m.rotation, vd);
                }
            }
        }
        /// <summary>
        /// Local-axis variable rotation; same fields as the concentrated local variant, with values
        /// and distances read as a profile along the member as far as distance_type allows.
        /// </summary>
        [Serializable]
        public class MemberLoad_variable_local_rotation : MemberLoad_Rotation_base
        {
            #region properties
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            /// <summary>
            /// Define, if "distances" are relative to element length (between 0 and 1) or absolute distances in meters. - LOCAL-AXES
            /// </summary>
            public distance_type distance_type { get; private set; }
            #endregion
            /// <summary>
            /// Copies the direction, both arrays and the converted distance type; nothing here
            /// needs VelkaData.
            /// </summary>
            public MemberLoad_variable_local_rotation(member_load_variable_local_rotation m)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                distances = m.distances;
                distance_type = VelkaData.ConvertDistanceType(m.type);
            }
        }
        /// <summary>
        /// Global-axis variable rotation: carries both a load projection ('on', always set) and a
        /// distance projection (distance_on, set only when flagged).
        /// </summary>
        [Serializable]
        public class MemberLoad_variable_rotation : MemberLoad_Rotation_base
        {
            #region properties
            public direction? direction { get; private set; }
            public double[] values { get; private set; }
            public double[] distances { get; private set; }
            /// <summary>
            /// Define, if "distances" are relative to element length (between 0 and 1) or absolute distances in meters.
            /// </summary>
            public distance_type distance_type { get; private set; }
            /// <summary>
            /// Null when the XML did not flag distance_on as specified.
            /// </summary>
            public projection? distance_on { get; private set; }
            public projection on { get; private set; }
            public Rotation rotation { get; private set; }
            #endregion
            /// <summary>
            /// Same steps as the variable strain constructor: convert, share arrays, optional
            /// distance projection, optional Rotation.
            /// </summary>
            public MemberLoad_variable_rotation(member_load_variable_rotation m, VelkaData vd)
            {
                direction = ConvertDirection(m.direction);
                values = m.values;
                distances = m.distances;
                distance_type = VelkaData.ConvertDistanceType(m.type);
                on = ConvertProjection(m.on);
                if (m.distance_onSpecified)
                {
                    distance_on = ConvertProjection(m.distance_on);
                }

                // Rotation is resolved through vd only when present in XML; otherwise it stays
                // null.
                if (m.rotation != null)
                {
                    rotation = VelkaData.Rotation.AssignRotation(m.rotation, vd);
                }
            }
        }
        #endregion


        #region FormFinding
        /// <summary>
        /// Groups all form-finding entries of one XML member_form_finding record into components of
        /// four shapes: force loads, length targets, sag targets and end prestress.
        /// </summary>
        [Serializable]
        public class MemberLoad_Formfinding : MemberLoad_base
        {
            #region properties
            /// <summary>
            /// Form finding load components
            /// </summary>
            public List<MemberLoad_Formfinding_base> components { get; private set; } = new List<MemberLoad_Formfinding_base>();
            #endregion

            #region constructor
            /// <summary>
            /// Create a form finding load object
            /// </summary>
            /// <param name="mp">Neccesarry values from SolverM.xml</param>
            public MemberLoad_Formfinding(member_form_finding mp, ref VelkaData VD)
            {
                // Average, minimal, maximal, density and horizontal force kinds pass null member
                // sets, so their node_ids lists stay empty.
                if (mp.average_load != null)
                    for (int n = 0; n < mp.average_load.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.average_load[n].value,
                            mp.average_load[n].direction_type, 
                            MemberLoad_Formfinding.load_type_form_finding.AverageForce,
                            mp.average_load[n].load_type,
                            null,
                            ref VD));

                if (mp.minimal_load != null)
                    for (int n = 0; n < mp.minimal_load.Length; n++)
                    components.Add(new MemberLoad_formfinding_load(mp.minimal_load[n].value,
                            mp.minimal_load[n].direction_type,
                            MemberLoad_Formfinding.load_type_form_finding.MinimalForce,
                            mp.minimal_load[n].load_type,
                            null,
                            ref VD));

                if (mp.maximal_load != null)
                    for (int n = 0; n < mp.maximal_load.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.maximal_load[n].value,
                                mp.maximal_load[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.MaximalForce,
                                mp.maximal_load[n].load_type,
                                null,
                                ref VD));

                if (mp.load_density != null)
                    for (int n = 0; n < mp.load_density.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.load_density[n].value,
                                mp.load_density[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.ForceDensity,
                                mp.load_density[n].load_type,
                                null,
                                ref VD));
                if (mp.horizontal_load_component != null)
                    for (int n = 0; n < mp.horizontal_load_component.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.horizontal_load_component[n].value,
                                mp.horizontal_load_component[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.HorizontalForceComponent,
                                mp.horizontal_load_component[n].load_type,
                                null,
                                ref VD));
                // Start and end kinds pass the record's member_set array, so each entry resolves
                // one node per set via TryFindNode; every entry of the same kind gets the same
                // node list because the sets are shared by the whole record.
                if (mp.load_at_the_start != null)
                    for (int n = 0; n < mp.load_at_the_start.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.load_at_the_start[n].value,
                                mp.load_at_the_start[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.ForceAtTheStart, 
                                mp.load_at_the_start[n].load_type,
                                mp.member_set,
                                ref VD));
                if (mp.load_at_the_end != null)
                    for (int n = 0; n < mp.load_at_the_end.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.load_at_the_end[n].value,
                                mp.load_at_the_end[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.ForceAtTheEnd,
                                mp.load_at_the_end[n].load_type,
                                mp.member_set,
                                ref VD));
                // Minimum start and end kinds are handled by TryFindNode the same way as the plain
                // start and end kinds.
                if (mp.minimum_load_at_the_start != null)
                    for (int n = 0; n < mp.minimum_load_at_the_start.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.minimum_load_at_the_start[n].value,
                                mp.minimum_load_at_the_start[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheStart,
                                mp.minimum_load_at_the_start[n].load_type,
                                mp.member_set,
                                ref VD));
                if (mp.minimum_load_at_the_end != null)
                    for (int n = 0; n < mp.minimum_load_at_the_end.Length; n++)
                        components.Add(new MemberLoad_formfinding_load(mp.minimum_load_at_the_end[n].value,
                                mp.minimum_load_at_the_end[n].direction_type,
                                MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheEnd,
                                mp.minimum_load_at_the_end[n].load_type,
                                mp.member_set,
                                ref VD));
                // Length kinds carry only a value and a length_type, with no direction or member
                // set.
                if (mp.lenght_resulting_absolute != null)
                    for (int n = 0; n < mp.lenght_resulting_absolute.Length; n++)
                        components.Add(new MemberLoad_formfinding_lenght(mp.lenght_resulting_absolute[n].value,
                                MemberLoad_Formfinding.lenght_type.ResultingAbsolute));
                if (mp.lenght_resulting_relative != null)
                    for (int n = 0; n < mp.lenght_resulting_relative.Length; n++)
                        components.Add(new MemberLoad_formfinding_lenght(mp.lenght_resulting_relative[n].value,
                                MemberLoad_Formfinding.lenght_type.ResultingRelative));
                if (mp.lenght_undeformed_absolute != null)
                    for (int n = 0; n < mp.lenght_undeformed_absolute.Length; n++)
                        components.Add(new MemberLoad_formfinding_lenght(mp.lenght_undeformed_absolute[n].value,
                                MemberLoad_Formfinding.lenght_type.UndeformedAbsolute));
                if (mp.lenght_undeformed_relative != null)
                    for (int n = 0; n < mp.lenght_undeformed_relative.Length; n++)
                        components.Add(new MemberLoad_formfinding_lenght(mp.lenght_undeformed_relative[n].value,
                                MemberLoad_Formfinding.lenght_type.UndeformedRelative));
                // Resulting sag kinds have no reference node, so the node argument is null.
                if (mp.sag_resulting_absolute != null)
                    for (int n = 0; n < mp.sag_resulting_absolute.Length; n++)
                        components.Add(new MemberLoad_formfinding_sag(mp.sag_resulting_absolute[n].value,
                                mp.sag_resulting_absolute[n].direction_type,
                                MemberLoad_Formfinding.sag_type.ResultingAbsolute, 
                                null));
                if (mp.sag_resulting_relative != null)
                    for (int n = 0; n < mp.sag_resulting_relative.Length; n++)
                        components.Add(new MemberLoad_formfinding_sag(mp.sag_resulting_relative[n].value,
                                mp.sag_resulting_relative[n].direction_type,
                                MemberLoad_Formfinding.sag_type.ResultingRelative, 
                                null));
                // Low-point sag kinds look up their node by id; the checked cast throws
                // OverflowException when the XML id does not fit in an int, before GetNodeById is
                // called.
                if (mp.sag_low_point_absolute != null)
                    for (int n = 0; n < mp.sag_low_point_absolute.Length; n++)
                        components.Add(new MemberLoad_formfinding_sag(mp.sag_low_point_absolute[n].value,
                                mp.sag_low_point_absolute[n].direction_type,
                                MemberLoad_Formfinding.sag_type.LowPointAbsolute, VD.GetNodeById(checked((int)mp.sag_low_point_absolute[n].node))));
                if (mp.sag_low_point_relative != null)
                    for (int n = 0; n < mp.sag_low_point_relative.Length; n++)
                        components.Add(new MemberLoad_formfinding_sag(mp.sag_low_point_relative[n].value,
                                mp.sag_low_point_relative[n].direction_type,
                                MemberLoad_Formfinding.sag_type.LowPointRelative, VD.GetNodeById(checked((int)mp.sag_low_point_relative[n].node))));
                // End prestress takes no direction and no member sets; its force_type is always
                // EndPrestress.
                if (mp.end_prestress != null)
                    for (int n = 0; n < mp.end_prestress.Length; n++)
                        components.Add(new MemberLoad_formfinding_end_prestress(mp.end_prestress[n].value,
                                MemberLoad_Formfinding.load_type_form_finding.EndPrestress,
                                mp.end_prestress[n].load_type));
            }
            #endregion


            /// <summary>
            /// Identifies which form-finding force quantity a component prescribes; the start and
            /// end members drive node lookup in TryFindNode.
            /// </summary>
            public  enum load_type_form_finding
            {
                AverageForce,
                MinimalForce,
                MaximalForce,
                ForceDensity,
                HorizontalForceComponent,
                ForceAtTheStart,
                ForceAtTheEnd,
                MinimumForceAtTheStart,
                MinimumForceAtTheEnd,
                EndPrestress
            }
            /// <summary>
            /// Solver-side copy of the XML load_type; ConvertMemberFormFindingType maps the values
            /// one to one.
            /// </summary>
            public enum load_type
            {
                force,
                stress,
                surface,
                sag,
                endprestress
            }
            /// <summary>
            /// Selects whether a length target refers to the resulting or the undeformed length,
            /// given absolutely or relative.
            /// </summary>
            public enum lenght_type
            {
                ResultingAbsolute,
                ResultingRelative,
                UndeformedAbsolute,
                UndeformedRelative
            }
            /// <summary>
            /// Selects the sag definition; only the LowPoint kinds come with a node from the XML
            /// record.
            /// </summary>
            public enum sag_type
            {
                ResultingAbsolute,
                ResultingRelative,
                LowPointAbsolute,
                LowPointRelative
            }

            /// <summary>
            /// Maps each of the five XML load_type values to the member of the same name here.
            /// </summary>
            public static load_type ConvertMemberFormFindingType(SolverMi.XML.load_type d)
            {
                load_type o;
                switch(d)
                {
                    case SolverMi.XML.load_type.FORCE:
                        o = load_type.force;
                        break;
                    case SolverMi.XML.load_type.STRESS:
                        o = load_type.stress;
                        break;
                    case SolverMi.XML.load_type.SURFACE:
                        o = load_type.surface;
                        break;
                    case SolverMi.XML.load_type.SAG:
                        o = load_type.sag;
                        break;
                    case SolverMi.XML.load_type.ENDPRESTRESS:
                        o = load_type.endprestress;
                        break;
                    // Any other XML value throws, stopping the whole form-finding load from being
                    // built.
                    default:
                        throw new Exception("Unknow formfinding load type type :\"" + d.GetType().ToString());
                }
                return o;
            }

            /// <summary>
            /// Base of the form-finding direction specifications; the concrete subclass records
            /// which XML direction form was used.
            /// </summary>
            [Serializable]
            public class Direction
            {
                /// <summary>
                /// Convert direction_type_base class and its inheritance to class Direction
                /// </summary>
                /// <param name="d"></param>
                /// <returns></returns>
                public static Direction ConvertDirectionFormFinding(direction_type_base d)
                {
                    Direction o;
                    // A null d matches none of the type patterns and reaches default, where
                    // d.GetType() raises NullReferenceException.
                    switch (d)
                    {
                        case direction_local r1:
                            o = new Local(r1);
                            break;
                        case direction_global r2:
                            o = new Global(r2);
                            break;
                        case direction_vector r3:
                            o = new Vector(r3);
                            break;
                        case direction_general r4:
                            o = new General(r4);
                            break;
                        default:
                            throw new Exception("Unknow direction type :\"" + d.GetType().ToString());
                    }
                    return o;
                }


                /// <summary>
                /// Direction along a global axis, stored as the converted direction value.
                /// </summary>
                [Serializable]
                public class Global : Direction
                {
                    public direction? direction { get; private set; }

                    public Global(direction_global d)
                    {
                        direction = ConvertDirection(d.direction);
                    }
                }
                /// <summary>
                /// Same shape as Global; only the type tells a consumer that the axis is local to
                /// the member.
                /// </summary>
                [Serializable]
                public class Local : Direction
                {
                    #region properties
                    public direction? direction { get; private set; }
                    #endregion


                    public Local(direction_local d)
                    {
                        direction = ConvertDirection(d.direction);
                    }
                }

                /// <summary>
                /// Explicit direction vector taken from the XML components.
                /// </summary>
                [Serializable]
                public class Vector : Direction
                {
                    #region properties
                    /// <summary>
                    /// Fixed length 3, filled as x at index 0, y at index 1 and z at index 2.
                    /// </summary>
                    public double[] vector { get; private set; } = new double[3];
                    #endregion
                    /// <summary>
                    /// Copies the components as given; the vector is not normalized or checked for
                    /// zero length.
                    /// </summary>
                    public Vector(direction_vector d)
                    {
                        vector[0] = d.x;
                        vector[1] = d.y;
                        vector[2] = d.z;
                    }
                }

                /// <summary>
                /// Holds no data from the XML record; consumers can tell it apart only by its type.
                /// </summary>
                [Serializable]
                public class General : Direction
                {
                    public General(direction_general d)
                    {

                    }
                }
            }

            /// <summary>
            /// Finds the free end node of a member set for start or end force kinds and returns
            /// true; for any other kind it returns false with node left at -1.
            /// </summary>
            public static bool TryFindNode(MemberLoad_Formfinding.load_type_form_finding type, member_set_type member_set, ref VelkaData VD, out int node)
            {
                node = -1;
                bool check = false;
                // With two or more members, orientation is inferred from the neighbouring member,
                // because the first or last member may be stored in either direction.
                if (member_set.members.Length > 1)
                {
                    // Start kinds: m0 is the first member, m1 the second. If m0's last node is
                    // shared with m1, m0's first node is the free start; otherwise m0's last node
                    // is. Example: members 5 (nodes 1 to 2) and 6 (nodes 2 to 3) give node 1; with
                    // member 5 stored as 2 to 1, its last node 1 matches neither node of 6, so the
                    // result is again 1.
                    if (type == MemberLoad_Formfinding.load_type_form_finding.ForceAtTheStart ||
                        type == MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheStart)
                    {
                        Member m0 = VD.GetMemberById(checked((int)member_set.members.First()));
                        Member m1 = VD.GetMemberById(checked((int)member_set.members[1]));
                        // Nodes are compared with ==, so a shared node has to compare equal here,
                        // either as the same object or through an overloaded operator.
                        if (m0.line.node.Last() == m1.line.node.First() || m0.line.node.Last() == m1.line.node.Last())
                        {
                            node = m0.line.node.First().id;
                        }
                        else
                        {
                            node = m0.line.node.Last().id;
                        }
                        check = true;
                    }
                    else if (type == MemberLoad_Formfinding.load_type_form_finding.ForceAtTheEnd ||
                        type == MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheEnd)
                    {
                        Member m0 = VD.GetMemberById(checked((int)member_set.members.Last()));
                        // Only the last two members are inspected; the order of members in between
                        // is never checked.
                        Member m1 = VD.GetMemberById(checked((int)member_set.members[member_set.members.Length - 2]));
                        if (m0.line.node.Last() == m1.line.node.First() || m0.line.node.Last() == m1.line.node.Last())
                        {
                            node = m0.line.node.First().id;
                        }
                        else
                        {
                            node = m0.line.node.Last().id;
                        }
                        check = true;
                    }
                }
                else
                {
                    // An empty members array also lands here, and First or Last then throws
                    // InvalidOperationException for start and end kinds.
                    if (type == MemberLoad_Formfinding.load_type_form_finding.ForceAtTheStart ||
                        type == MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheStart)
                    {
                        Member m0 = VD.GetMemberById(checked((int)member_set.members.First()));
                        node = m0.line.node.First().id;
                        check = true;
                    }
                    else if (type == MemberLoad_Formfinding.load_type_form_finding.ForceAtTheEnd ||
                        type == MemberLoad_Formfinding.load_type_form_finding.MinimumForceAtTheEnd)
                    {
                        Member m0 = VD.GetMemberById(checked((int)member_set.members.Last()));
                        node = m0.line.node.Last().id;
                        check = true;
                    }
                }
                // True only when one of the four start or end kinds was matched.
                return check;
            }
        }

        /// <summary>
        /// Common base for form-finding components; it carries no members, so consumers must check
        /// the concrete type.
        /// </summary>
        [Serializable]
        public class MemberLoad_Formfinding_base
        {

        }

        /// <summary>
        /// Form-finding force load: a value with its direction, force kind and unit kind, plus end
        /// nodes for start and end kinds.
        /// </summary>
        [Serializable]
        public class MemberLoad_formfinding_load : MemberLoad_Formfinding_base
        {
            #region properties
            public MemberLoad_Formfinding.Direction direction_type { get; private set; }
            public MemberLoad_Formfinding.load_type_form_finding force_type { get; private set; }
            public MemberLoad_Formfinding.load_type load_type { get; private set; }
            public double value { get; private set; } = double.NaN;
            /// <summary>
            /// Starts empty and stays empty unless member sets are passed in.
            /// </summary>
            public List<int> node_ids { get; private set; } = new List<int>();
            #endregion
            /// <summary>
            /// member_sets is null for kinds that need no node, which skips the node search
            /// entirely.
            /// </summary>
            public MemberLoad_formfinding_load(double value, direction_type_base d, MemberLoad_Formfinding.load_type_form_finding type,
                SolverMi.XML.load_type load_type, member_set_type[] member_sets, ref VelkaData VD)
            {
                this.value = value;
                // Throws for an unknown direction form, so a bad direction stops construction of
                // the whole form-finding load.
                this.direction_type = MemberLoad_Formfinding.Direction.ConvertDirectionFormFinding(d);
                this.force_type = type;
                // Throws for an unmapped load_type value, after value, direction_type and
                // force_type are already set.
                this.load_type = MemberLoad_Formfinding.ConvertMemberFormFindingType(load_type);
                if (member_sets != null)
                {
                    for (int n = 0; n < member_sets.Length; n++)
                    {
                        // Sets for which TryFindNode returns false are skipped, so a node_ids
                        // index does not have to match a member_sets index.
                        if(MemberLoad_Formfinding.TryFindNode(type, member_sets[n], ref VD, out int node))
                        {
                            node_ids.Add(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Length target for form finding: a value and whether it is resulting or undeformed,
        /// absolute or relative.
        /// </summary>
        [Serializable]
        public class MemberLoad_formfinding_lenght : MemberLoad_Formfinding_base
        {
            #region properties
            public MemberLoad_Formfinding.lenght_type lenght_type { get; private set; }
            public double value { get; private set; } = double.NaN;
            #endregion
            /// <summary>
            /// Stores both arguments as given, with no range check on the value.
            /// </summary>
            public MemberLoad_formfinding_lenght(double value, MemberLoad_Formfinding.lenght_type type)
            {
                this.value = value;
                this.lenght_type = type;
            }
        }

        /// <summary>
        /// Sag target with a direction; node is filled only for the low-point sag kinds and is null
        /// otherwise.
        /// </summary>
        [Serializable]
        public class MemberLoad_formfinding_sag : MemberLoad_Formfinding_base
        {
            #region properties
            public MemberLoad_Formfinding.Direction direction_type { get; private set; }
            public double value { get; private set; } = double.NaN;
            public MemberLoad_Formfinding.sag_type sag_type { get; private set; }
            public Node node { get; private set; }
            #endregion
            /// <summary>
            /// Converts the direction first, so an unknown direction form throws before the sag
            /// type and node are stored.
            /// </summary>
            public MemberLoad_formfinding_sag(double value, direction_type_base d, MemberLoad_Formfinding.sag_type type, Node node)
            {
                this.value = value;
                this.direction_type = MemberLoad_Formfinding.Direction.ConvertDirectionFormFinding(d);
                this.sag_type = type;
                this.node = node;
            }
        }

        /// <summary>
        /// End prestress component; force_type is always EndPrestress when built from
        /// MemberLoad_Formfinding.
        /// </summary>
        [Serializable]
        public class MemberLoad_formfinding_end_prestress : MemberLoad_Formfinding_base
        {
            #region properties
            public MemberLoad_Formfinding.load_type_form_finding force_type { get; private set; }
            public MemberLoad_Formfinding.load_type load_type { get; private set; }
            public double value { get; private set; } = double.NaN;
            /// <summary>
            /// Never filled by this constructor, so it stays empty for loads built here.
            /// </summary>
            public List<int> node_ids { get; private set; } = new List<int>();
            #endregion
            /// <summary>
            /// Only the value and the two kinds are taken; the load_type conversion throws for an
            /// unmapped XML value.
            /// </summary>
            public MemberLoad_formfinding_end_prestress(double value, MemberLoad_Formfinding.load_type_form_finding type,
                SolverMi.XML.load_type load_type)
            {
                this.value = value;
                this.force_type = type;
                this.load_type = MemberLoad_Formfinding.ConvertMemberFormFindingType(load_type);
            }
        }


        #endregion




        [Serializable]
        public partial class MemberLoad
        {
            #region public parameters

            /// <summary>
            /// Identifier of this member load, as passed to the constructor.
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// Not assigned by the constructor, so it stays null unless set elsewhere in the class.
            /// </summary>
            public List<int> elements { get; private set; }
            /// <summary>
            /// Replaced by the constructor argument, so the initial empty list is discarded and the
            /// caller's list is stored, not copied.
            /// </summary>
            public List<Member> member { get; private set; } = new List<Member>();
            /// <summary>
            /// Starts as an empty list with zero initial capacity and is not filled by this
            /// constructor.
            /// </summary>
            public List<List<Member>> member_list { get; private set; } = new List<List<Member>>(0);
            /// <summary>
            /// Holds one load of any MemberLoad_base kind, such as MemberLoad_Rotation or
            /// MemberLoad_Formfinding.
            /// </summary>
            public MemberLoad_base load { get; private set; }
            #endregion
            /// <summary>
            /// Stores the id, the caller's member list and the load without validation; a null
            /// member or load is kept as given.
            /// </summary>
            public MemberLoad(int id, List<Member> member, MemberLoad_base load)
            {
                this.id = id;
                this.member = member;
                this.load = load;
            }
        }

    }




}
