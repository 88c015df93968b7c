/*
 * Builds the solver's release model from the XML input. Release types for nodes, lines and
 * surfaces each hold a list of spring components, one per released degree of freedom. Release
 * objects resolve member, surface and solid IDs into references and store an optional nonzero
 * eccentricity. NodeRelease and LineRelease bind a release type, looked up by ID through
 * VD.contacts, to one or two node or line IDs, with a rotation and a control location. The types
 * must therefore be loaded into contacts before any release that names them is read. Later, the
 * Modify overloads change the types in place, or swap the type a release points to.
 */
using System;
using System.Collections.Generic;
using SolverM;
using Newtonsoft.Json;
using System.Linq;

namespace SolverM {
    public partial class VelkaData {

        #region Releases

        /// <summary>
        /// Common base for node and line releases. It holds the ID, the index and the released
        /// objects resolved from their IDs. Each of the three object arrays and ecc may stay null
        /// when the input gives nothing, so readers must null-check them rather than expect empty
        /// arrays.
        /// </summary>
        [Serializable]
        public class Release {
            /// <summary>
            /// System ID.
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// Internal order number (index).
            /// </summary>
            public int ix { get; private set; }
            /// <summary>
            /// The structure member by ID, if the release is on the member.
            /// </summary>
            public Member[] relesed_member { get; private set; }
            /// <summary>
            /// The structure surface by ID, if the release is on the surface.
            /// </summary>
            public Surface[] relesed_surface { get; private set; }
            /// <summary>
            /// The structure solid by ID, if the release is on the solid.
            /// </summary>
            public Solid[] relesed_solid { get; private set; }
            /// <summary>
            /// Eccentricity of the center of the hinge from the original location.
            /// </summary>
            public double[] ecc { get; private set; }

            /// <summary>
            /// The members, surfaces and solids must already be in VD, because each ID is resolved
            /// at once through its lookup. Arrays keep the input order, so element rm of each
            /// result matches element rm of the XML array.
            /// </summary>
            public Release(SolverMi.XML.releases_base rb, int index, VelkaData VD) {
                id = (int)rb.id;
                ix = index;
                if(rb.released_member != null) {
                    this.relesed_member = new Member[rb.released_member.Length];
                    for(int rm = 0; rm < rb.released_member.Length; rm++) {
                        relesed_member[rm] = VD.GetMemberById((int)rb.released_member[rm]);
                    }
                }
                if(rb.released_surfaces != null) {
                    this.relesed_surface = new Surface[rb.released_surfaces.Length];
                    for(int rm = 0; rm < rb.released_surfaces.Length; rm++) {
                        relesed_surface[rm] = VD.GetSurfaceById((int)rb.released_surfaces[rm]);
                    }
                }
                if(rb.released_solids != null) {
                    this.relesed_solid = new Solid[rb.released_solids.Length];
                    for(int rm = 0; rm < rb.released_solids.Length; rm++) {
                        relesed_solid[rm] = VD.solids.GetSolidById((int)rb.released_solids[rm]);
                    }
                }
                // Only the first eccentricity entry is read. ConvertPoint turns it into a
                // coordinate array.
                if(rb.eccentricity != null) {
                    ecc = ConvertPoint(rb.eccentricity[0]);
                    // An all-zero offset such as {0, 0, 0} is turned into null, so ecc != null
                    // means a real shift. {0, 0.1, 0} is kept as it is.
                    if(!ecc.Any(x => x != 0)) {
                        ecc = null;
                    }
                }
            }

            /// <summary>
            /// Builds a release that was not read from input. The ID is derived as index + 1, so
            /// index 4 gives id 5. The member and solid arrays and ecc stay null. A surface ID,
            /// when given, becomes a one-element surface array.
            /// </summary>
            public Release(int index, VelkaData VD, int? release_surface = null) {
                id = index + 1;
                ix = index;
                if(release_surface != null) {
                    relesed_surface = new Surface[1];
                    relesed_surface[0] = VD.GetSurfaceById((int)release_surface);
                }
            }
        }

        #endregion

        #region ReleaseTypes

        /// <summary>
        /// Release type for nodes. It holds a list of springs, each tagged with the direction it
        /// acts in, plus an optional rotation that NodeRelease uses as its default.
        /// </summary>
        [Serializable]
        public class NodeReleaseType {
            /// <summary>
            /// System ID.
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// ID with which this Node_release_type was originally loaded.
            /// </summary>
            public int? id_org { get; private set; }
            /// <summary>
            /// Internal order number (index).
            /// </summary>
            public int ix { get; private set; }
            /// <summary>
            /// Components of the node release type.
            /// </summary>
            public List<Spring_base> components { get; private set; } = new List<Spring_base>();
            /// <summary>
            /// Rotation matrix.
            /// </summary>
            public Rotation rotation { get; private set; }

            /// <summary>
            /// Used by CreateHingeReleaseType, which then fills the identifiers through SetIdIx and
            /// adds the components directly.
            /// </summary>
            private NodeReleaseType() {
            }

            /// <summary>
            /// Convert MemberHinge_type to NodeReleaseType
            /// </summary>
            /// <param name="RS">Release type (XML)</param>
            /// <param name="VD">Main structural data</param>
            /// <param name="index">Index</param>
            public NodeReleaseType(ref SolverMi.XML.member_hinge_type RS, ref VelkaData VD, int index) {
                // A component is added only for each XML degree of freedom that is present. They
                // are added in the fixed order x, y, z, phi_x, phi_y, phi_z, so an absent
                // direction has no entry at all rather than a placeholder. id_org stays null on
                // this path.
                ix = index;
                id = (int)RS.id;
                if(RS.x != null) {
                    components.Add(CreateSpringComponent(RS.x, direction.x, VD));
                }
                if(RS.y != null) {
                    components.Add(CreateSpringComponent(RS.y, direction.y, VD));
                }
                if(RS.z != null) {
                    components.Add(CreateSpringComponent(RS.z, direction.z, VD));
                }
                if(RS.phi_x != null) {
                    components.Add(CreateSpringComponent(RS.phi_x, direction.phi_x, VD));
                }
                if(RS.phi_y != null) {
                    components.Add(CreateSpringComponent(RS.phi_y, direction.phi_y, VD));
                }
                if(RS.phi_z != null) {
                    components.Add(CreateSpringComponent(RS.phi_z, direction.phi_z, VD));
                }
                // Without an XML rotation this stays null. A NodeRelease using this type must then
                // supply its own rotation, or its constructor throws.
                if(RS.rotation != null) {
                    rotation = Rotation.AssignRotation(RS.rotation, VD);
                }
            }

            /// <summary>
            /// Builds a pure rotational hinge: zero-stiffness linear springs about phi_x, phi_y and
            /// phi_z. Translations get no component. The dof_7 spring is added only when
            /// setWarpingFree is true. id_org is null and rotation stays null.
            /// </summary>
            public static NodeReleaseType CreateHingeReleaseType(int id, int index, bool setWarpingFree) {
                NodeReleaseType val = new NodeReleaseType();
                val.SetIdIx(null, id, index);
                val.components.Add(new Spring_linear(direction.phi_x, 0));
                val.components.Add(new Spring_linear(direction.phi_y, 0));
                val.components.Add(new Spring_linear(direction.phi_z, 0));
                if(setWarpingFree) {
                    val.components.Add(new Spring_linear(direction.dof_7, 0));
                }
                return val;
            }

            /// <summary>
            /// Modifying release type because of release application.
            /// </summary>
            /// <param name="makeRigid">TRUE = make result release RIGID</param>
            /// <param name="deactivateNonlin">TRUE = deactivate nonlinearities in release application</param>
            public void Modify(bool makeRigid, bool deactivateNonlin, List<direction> specDirections) {
                // The three modes are exclusive, and makeRigid wins over deactivateNonlin. With
                // both flags false, every component is removed. A null specDirections applies the
                // rigid change to every component. Otherwise the listed directions keep their
                // springs. For example, with components x and phi_y and specDirections {x}, only
                // phi_y becomes rigid.
                if(makeRigid) {
                    for(int i = 0; i < components.Count; i++) {
                        if(specDirections == null || !specDirections.Contains(components[i].direction)) {
                            // Any spring type, nonlinear ones included, is swapped for a new rigid
                            // linear spring in the same direction. ModifyIndication(1) then marks
                            // the replacement.
                            components[i] = new Spring_linear(components[i].direction, rigid: true);
                            components[i].ModifyIndication(1);
                        }
                    }
                } else if(deactivateNonlin) {
                    for(int i = 0; i < components.Count; i++) {
                        // Only linear springs are rebuilt in this mode; other component types are
                        // left as they are. The rebuilt spring keeps its direction, rigid flag and
                        // multiplier. A rigid spring gets NaN as its stiffness, while any other
                        // spring copies c.
                        Spring_linear spL = components[i] as Spring_linear;
                        if(spL != null) {
                            components[i] = new Spring_linear(spL.direction, spL.rigid == true ? double.NaN : spL.c, spL.rigid, multiplier: spL.multiplier);
                            components[i].ModifyIndication(1);
                        }
                    }
                } else {
                    // Neither flag set: all components are dropped, so the type no longer holds a
                    // spring in any direction.
                    components.Clear();
                }
            }

            /// <summary>
            /// Modify release type by StructureModification pro Node_release.
            /// </summary>
            /// <param name="m">Modification structure.</param>
            public void Modify(StructureModification.NodeReleaseModification m) {
                // A coefficient of exactly 1 from GetCoef means the direction is untouched, and it
                // is skipped. Otherwise a linear spring gets a factor recomputed by CalcModifiedC
                // from its current c. ModifyC applies that factor in place only when it differs
                // from 1 by more than 1e-21. Any other component type with a coefficient other
                // than 1 throws.
                for(int i = 0; i < components.Count; i++) {
                    double coef = m.GetCoef(components[i].direction);
                    if(coef != 1) {
                        Spring_linear sl = components[i] as Spring_linear;
                        if(sl != null) {
                            coef = m.CalcModifiedC(sl.c, sl.direction);
                            if(Math.Abs(coef - 1.0) > 1e-21) {
                                sl.ModifyC(coef);
                            }
                        } else {
                            throw new Exception("Unknown MemberHinge type \"" + this.GetType() + "\".");
                        }
                    }
                }
            }

            /// <summary>
            /// Overwrites all three identifiers together. Passing null for id_org marks a type that
            /// was built by code rather than loaded from input.
            /// </summary>
            public void SetIdIx(int? id_org, int id, int ix) {
                this.id_org = id_org;
                this.id = id;
                this.ix = ix;
            }
        }


        /// <summary>
        /// Release type for lines. Besides the spring components, it may carry pile data. It may
        /// also hold Spring_Add placeholders for directions that get no spring of their own.
        /// </summary>
        [Serializable]
        public class LineReleaseType {
            /// <summary>
            /// System ID.
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// ID with which this Line_release_type was originally loaded.
            /// </summary>
            public int? id_org { get; private set; }
            /// <summary>
            /// Internal order number (index).
            /// </summary>
            public int ix { get; private set; }
            /// <summary>
            /// Set only when the XML carries a pile definition; otherwise null.
            /// </summary>
            public Pile pile { get; private set; }
            /// <summary>
            /// Components of the line release type.
            /// </summary>
            public List<Spring_base> components { get; private set; } = new List<Spring_base>();

            private LineReleaseType() {
            }

            /// <summary>
            /// Convert Line_hinge_type to LineReleaseType
            /// </summary>
            /// <param name="RS">Release type (XML)</param>
            /// <param name="VD">Main structural data</param>
            /// <param name="index">Index</param>
            public LineReleaseType(ref SolverMi.XML.line_release_type RS, ref VelkaData VD, int index) {
                ix = index;
                id = (int)RS.id;
                // True when at least one of x, y, z or phi_x uses a coupled spring diagram. It
                // decides which missing directions receive Spring_Add placeholders below.
                bool coupled = RS.translation_x is SolverMi.XML.spring_diagram_coupled || RS.translation_y is SolverMi.XML.spring_diagram_coupled || RS.translation_z is SolverMi.XML.spring_diagram_coupled || RS.phi_x is SolverMi.XML.spring_diagram_coupled;
                // With a pile, each translation that has no XML spring first gets a free linear
                // spring of zero stiffness. These entries come before every other component in the
                // list.
                if(RS.pile_definition != null) {
                    pile = new Pile(RS.pile_definition);
                    if(RS.translation_x == null) {
                        components.Add(new Spring_linear(direction.x, 0, rigid: false));
                    }
                    if(RS.translation_y == null) {
                        components.Add(new Spring_linear(direction.y, 0, rigid: false));
                    }
                    if(RS.translation_z == null) {
                        components.Add(new Spring_linear(direction.z, 0, rigid: false));
                    }
                }
                // Each direction follows the same rule: an XML spring becomes a real component,
                // and a missing one becomes a Spring_Add placeholder only when coupled. For
                // example, if only translation_x is coupled, x is real and y, z, phi_x, phi_y and
                // phi_z are all placeholders.
                if(RS.translation_x != null) {
                    components.Add(CreateSpringComponent(RS.translation_x, direction.x, VD));
                } else {
                    if(coupled) {
                        components.Add(new Spring_Add(direction.x));
                    }
                }
                if(RS.translation_y != null) {
                    components.Add(CreateSpringComponent(RS.translation_y, direction.y, VD));
                } else {
                    if(coupled) {
                        components.Add(new Spring_Add(direction.y));
                    }
                }
                if(RS.translation_z != null) {
                    components.Add(CreateSpringComponent(RS.translation_z, direction.z, VD));
                } else {
                    if(coupled) {
                        components.Add(new Spring_Add(direction.z));
                    }
                }
                if(RS.phi_x != null) {
                    components.Add(CreateSpringComponent(RS.phi_x, direction.phi_x, VD));
                } else {
                    if(coupled) {
                        components.Add(new Spring_Add(direction.phi_x));
                    }
                }
                if(RS.phi_y != null) {
                    components.Add(CreateSpringComponent(RS.phi_y, direction.phi_y, VD));
                } else {
                    // phi_y also gets a placeholder when translation_z is present, even without
                    // coupling. So a type with only an uncoupled translation_z ends up with z and
                    // a Spring_Add for phi_y.
                    if(coupled || RS.translation_z != null) {
                        components.Add(new Spring_Add(direction.phi_y));
                    }
                }
                if(RS.phi_z != null) {
                    components.Add(CreateSpringComponent(RS.phi_z, direction.phi_z, VD));
                } else {
                    // The same extra rule ties a phi_z placeholder to a present translation_y.
                    if(coupled || RS.translation_y != null) {
                        components.Add(new Spring_Add(direction.phi_z));
                    }
                }
                // The warping degree of freedom is added only when present and never gets a
                // placeholder.
                if(RS.dof_7 != null) {
                    components.Add(CreateSpringComponent(RS.dof_7, direction.dof_7, VD));
                }
            }

            /// <summary>
            /// Create completely new hinge - used if near release is out of actual line
            /// </summary>
            internal static LineReleaseType CreateHingeReleaseType(int id, int index, bool setWarpingFree) {
                // Builds the same rotational hinge as the node version. Pile stays null and id_org
                // is null.
                LineReleaseType val = new LineReleaseType();
                val.SetIdIx(null, id, index);
                val.components.Add(new Spring_linear(direction.phi_x, 0));
                val.components.Add(new Spring_linear(direction.phi_y, 0));
                val.components.Add(new Spring_linear(direction.phi_z, 0));
                if(setWarpingFree) {
                    val.components.Add(new Spring_linear(direction.dof_7, 0));
                }
                return val;
            }

            /// <summary>
            /// When a list is given, it is stored as the same reference rather than a copy, so
            /// later changes the caller makes to it show up here. A null list keeps the empty list
            /// from the initializer.
            /// </summary>
            public LineReleaseType(int id, int ix, List<Spring_base> components, int? id_org = null) {
                this.ix = ix;
                this.id = id;
                if(components != null) {
                    this.components = components;
                }
            }

            public void SetIdIx(int? id_org, int id, int ix) {
                this.id_org = id_org;
                this.id = id;
                this.ix = ix;
            }

            /// <summary>
            /// Modify release type by StructureModification pro Line_release.
            /// </summary>
            /// <param name="m">Modification structure.</param>
            public void Modify(StructureModification.LineReleaseModification m) {
                // Same scaling rule as the node version, with one difference: Spring_Add
                // placeholders with a coefficient other than 1 are skipped instead of throwing.
                // Only linear springs are rescaled.
                for(int i = 0; i < components.Count; i++) {
                    double coef = m.GetCoef(components[i].direction);
                    if(coef != 1) {
                        Spring_linear sl = components[i] as Spring_linear;
                        if(sl != null) {
                            coef = m.CalcModifiedC(sl.c, sl.direction);
                            if(Math.Abs(coef - 1.0) > 1e-21) {
                                sl.ModifyC(coef);
                            }
                        } else if(components[i] is Spring_Add) {
                            continue;
                        } else {
                            throw new Exception("Unknown MemberHinge type \"" + this.GetType() + "\".");
                        }
                    }
                }
            }

            /// <summary>
            /// Modifying release type because of release application.
            /// </summary>
            /// <param name="makeRigid">TRUE = make result release RIGID</param>
            /// <param name="deactivateNonlin">TRUE = deactivate nonlinearities in release application</param>
            public void Modify(bool makeRigid, bool deactivateNonlin, List<direction> specDirections) {
                // In rigid mode, Spring_Add placeholders and pile springs are also replaced by
                // rigid linear springs, unless their direction is listed in specDirections. The
                // other two modes behave as in the node version.
                if(makeRigid) {
                    for(int i = 0; i < components.Count; i++) {
                        if(specDirections == null || !specDirections.Contains(components[i].direction)) {
                            components[i] = new Spring_linear(components[i].direction, rigid: true);
                            components[i].ModifyIndication(1);
                        }
                    }
                } else if(deactivateNonlin) {
                    for(int i = 0; i < components.Count; i++) {
                        Spring_linear spL = components[i] as Spring_linear;
                        if(spL != null) {
                            components[i] = new Spring_linear(spL.direction, spL.rigid == true ? double.NaN : spL.c, spL.rigid, multiplier: spL.multiplier);
                            components[i].ModifyIndication(1);
                        }
                    }
                } else {
                    components.Clear();
                }
            }

            /// <summary>
            /// Pile data for a line release: a table of property rows given at distances along the
            /// pile, plus the distance type and a member ID.
            /// </summary>
            [Serializable]
            public class Pile {
                public List<PileDefinition> definition { get; private set; }
                public distance_type distance_type { get; private set; }
                public int member { get; private set; }

                /// <summary>
                /// Copies each input row in order, so PD.input must not be null. The distance type
                /// and the member ID are converted from their XML forms.
                /// </summary>
                public Pile(SolverMi.XML.pile_definition PD) {
                    definition = new List<PileDefinition>(PD.input.Length);
                    foreach(var iD in PD.input) {
                        definition.Add(new PileDefinition(iD.distance, iD.diameter, iD.poisson_ratio, iD.shear_strength, iD.shear_stiffness));
                    }
                    distance_type = ConvertDistanceType(PD.distance_type);
                    member = ConvertUint(PD.member);
                }

                /// <summary>
                /// Builds one aggregated row for the range from _od to _do. Each of the five
                /// properties is passed to CalcAverage together with the distance values and the
                /// two bounds. The distance field is itself averaged in the same way, so it is a
                /// derived value rather than one from the input.
                /// </summary>
                public PileDefinition GetIntegratedValues(double _od, double _do) {
                    double[] dist = definition.Select(x => x.distance).ToArray();
                    return new PileDefinition(
                        SolverMc.Functions.CalcAverage(dist, definition.Select(x => x.distance).ToArray(), _od, _do),
                        SolverMc.Functions.CalcAverage(dist, definition.Select(x => x.diameter).ToArray(), _od, _do),
                        SolverMc.Functions.CalcAverage(dist, definition.Select(x => x.poisson_ratio).ToArray(), _od, _do),
                        SolverMc.Functions.CalcAverage(dist, definition.Select(x => x.shear_strength).ToArray(), _od, _do),
                        SolverMc.Functions.CalcAverage(dist, definition.Select(x => x.shear_stiffness).ToArray(), _od, _do) );
                }

                /// <summary>
                /// Immutable value type, so each assignment or list read yields a copy. Its values
                /// can change only through the constructor.
                /// </summary>
                [Serializable]
                public struct PileDefinition {
                    public double distance { get; private set; }
                    public double diameter { get; private set; }
                    public double poisson_ratio { get; private set; }
                    public double shear_strength { get; private set; }
                    public double shear_stiffness { get; private set; }

                    public PileDefinition(double distance, double diameter, double poisson_ratio, double shear_strength, double shear_stiffness) {
                        this.distance = distance;
                        this.diameter = diameter;
                        this.poisson_ratio = poisson_ratio;
                        this.shear_strength = shear_strength;
                        this.shear_stiffness = shear_stiffness;
                    }
                }
            }
        }


        /// <summary>
        /// Release type for surfaces. Components read from XML are only translational; the hinge
        /// factory adds only rotational ones.
        /// </summary>
        [Serializable]
        public class SurfaceReleaseType {
            /// <summary>
            /// ID with which this Surface_release_type was originally loaded.
            /// </summary>
            public int? id_org { get; private set; }
            /// <summary>
            /// System ID.
            /// </summary>
            public int id { get; private set; }
            /// <summary>
            /// Internal order number (index).
            /// </summary>
            public int ix { get; private set; }
            /// <summary>
            /// Components of the surface release type.
            /// </summary>
            public List<Spring_base> components { get; private set; } = new List<Spring_base>();

            private SurfaceReleaseType() {
            }

            /// <summary>
            /// Convert Surface_release_type to SurfaceReleaseType
            /// </summary>
            /// <param name="RS">Release type (XML)</param>
            /// <param name="VD">Main structural data</param>
            /// <param name="index">Index</param>
            public SurfaceReleaseType(ref SolverMi.XML.surface_release_type RS, ref VelkaData VD, int index) {
                // Only translation_x, translation_y and translation_z are read, each added only
                // when present. id_org stays null on this path.
                ix = index;
                id = (int)RS.id;
                if(RS.translation_x != null) {
                    components.Add(CreateSpringComponent(RS.translation_x, direction.x, VD));
                }
                if(RS.translation_y != null) {
                    components.Add(CreateSpringComponent(RS.translation_y, direction.y, VD));
                }
                if(RS.translation_z != null) {
                    components.Add(CreateSpringComponent(RS.translation_z, direction.z, VD));
                }
            }

            /// <summary>
            /// Sets id and ix directly, not through SetIdIx. id_org keeps its default of null,
            /// which gives the same result as SetIdIx(null, id, index).
            /// </summary>
            public static SurfaceReleaseType CreateHingeReleaseType(int id, int index, bool setWarpingFree) {
                SurfaceReleaseType val = new SurfaceReleaseType();
                val.id = id;
                val.ix = index;
                val.components.Add(new Spring_linear(direction.phi_x, 0));
                val.components.Add(new Spring_linear(direction.phi_y, 0));
                val.components.Add(new Spring_linear(direction.phi_z, 0));
                if(setWarpingFree) {
                    val.components.Add(new Spring_linear(direction.dof_7, 0));
                }
                return val;
            }

            public void SetIdIx(int? id_org, int id, int ix) {
                this.id_org = id_org;
                this.id = id;
                this.ix = ix;
            }

            /// <summary>
            /// Modify release type by StructureModification pro Surface_release.
            /// </summary>
            /// <param name="m">Modification structure.</param>
            public void Modify(StructureModification.SurfaceReleaseModification m) {
                // Same rule as the line version. Linear springs are rescaled through CalcModifiedC
                // when the factor is far enough from 1, and Spring_Add entries are skipped. Any
                // other type with a coefficient other than 1 throws.
                for(int i = 0; i < components.Count; i++) {
                    double coef = m.GetCoef(components[i].direction);
                    if(coef != 1) {
                        Spring_linear sl = components[i] as Spring_linear;
                        if(sl != null) {
                            coef = m.CalcModifiedC(sl.c, sl.direction);
                            if(Math.Abs(coef - 1.0) > 1e-21) {
                                sl.ModifyC(coef);
                            }
                        } else if(components[i] is Spring_Add) {
                            continue;
                        } else {
                            throw new Exception("Unknown MemberHinge type \"" + this.GetType() + "\".");
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Release at a node. It stores node IDs (not node objects), a reference to its
        /// NodeReleaseType, a control location and a rotation.
        /// </summary>
        [Serializable]
        public class NodeRelease : Release {
            /// <summary>
            /// Local axis for eccentricity.
            /// </summary>
            public local_axis? axis { get; private set; }
            /// <summary>
            /// Nodes of the release: original node and released node.
            /// </summary>
            public int?[] nodes { get; private set; } = new int?[2];
            /// <summary>
            /// Location of the release object.
            /// </summary>
            public release_location? location { get; private set; }
            /// <summary>
            /// Type of the node release.
            /// </summary>
            public NodeReleaseType release { get; private set; }
            /// <summary>
            /// Rotation matrix.
            /// </summary>
            public Rotation rotation { get; private set; }

            /// <summary>
            /// Clear node release for rigid release
            /// </summary>
            public NodeRelease(int nodeId, NodeReleaseType releaseType, VelkaData VD, int index)
                : base(index, VD, null) {
                // Single-node release with no released node. The base call passes no surface, so
                // id becomes index + 1 and no released objects are set. The rotation is the
                // identity 3×3 matrix with ID -1 and a zero vector. location and axis stay null.
                this.nodes[0] = nodeId;
                this.nodes[1] = null;
                this.release = releaseType;
                this.rotation = new RotationMatrix(-1, [1,0,0,0,1,0,0,0,1], [0,0,0]);
            }

            public NodeRelease(Contacts c, ref SolverMi.XML.node_release RS, VelkaData VD, int index)
                : base(RS, index, VD) {

                // The base constructor has already resolved objects and eccentricity. The type is
                // then looked up by its converted ID, so it must already be in VD.contacts.
                release = VD.contacts.GetNodeReleaseTypeById(VelkaData.ConvertUint(RS.release_type));
                // Only the looked-up node's id is stored. The released node is filled only when
                // the XML flags it as specified; otherwise it is null.
                nodes[0] = VD.GetNodeById((int)RS.original).id;
                if(RS.releasedSpecified) {
                    nodes[1] = VD.GetNodeById((int)RS.released).id;
                } else {
                    nodes[1] = null;
                }
                // Maps the XML control object to release_location. Any other value throws.
                switch(RS.control_object) {
                    case SolverMi.XML.release_location_of_object_release.ORIGINAL:
                        location = release_location.Original;
                        break;
                    case SolverMi.XML.release_location_of_object_release.RELEASE:
                        location = release_location.Released;
                        break;
                    default:
                        throw new Exception("Unknown surface_release_location_of_surface_release : \"" + RS.control_object.GetType().ToString() + "\".");
                }
                // The type's rotation is the default, and a rotation given on the release itself
                // overrides it. If neither exists, loading fails with an exception.
                rotation = release.rotation;
                if(RS.rotation != null) {
                    rotation = Rotation.AssignRotation(RS.rotation, VD);
                }
                if(rotation == null) {
                    throw new Exception("Missing rotation definition at node_release id=" + RS.id + ".");
                }
                if(RS.additional_rotation != null) {
                    if(rotation == null) {
                        throw new Exception("additional_rotation at node_release id=" + RS.id + " is assigned without any other Rotation, that is not allowed.");
                    }
                    // The additional rotation is attached to whichever rotation was chosen above.
                    rotation.additional_rotation = Rotation.AssignRotation(RS.additional_rotation, VD);
                }
            }


            /// <summary>
            /// Modifies type of node_release.
            /// </summary>
            /// <param name="releaseType">New release type ID for node_release.</param>
            public void Modify(NodeReleaseType releaseType) {
                // A null argument keeps the current type. Otherwise the release now points to the
                // given instance.
                if(releaseType != null) {
                    release = releaseType;
                }
            }
        }


        /// <summary>
        /// Release along a line. It mirrors NodeRelease but holds line IDs, a general_id supplied
        /// by the caller, and two flags.
        /// </summary>
        [Serializable]
        public class LineRelease : Release {
            public int general_id { get; private set; }
            /// <summary>
            /// Local axis for eccentricity.
            /// </summary>
            public local_axis? axis { get; private set; }
            /// <summary>
            /// Lines of the release: original line and released line.
            /// </summary>
            public int?[] lines { get; private set; } = new int?[2];
            /// <summary>
            /// Location of the release object.
            /// </summary>
            public release_location? location { get; private set; }
            /// <summary>
            /// Type of the line release.
            /// </summary>
            public LineReleaseType release { get; private set; }
            /// <summary>
            /// Rotation matrix.
            /// </summary>
            public Rotation_base rotation { get; private set; }

            /// <summary>
            /// Public fields set from the constructors' optional arguments, false by default. They
            /// are not used anywhere in this class.
            /// </summary>
            public bool surf_hinge = false, old_merge = false;

            public LineRelease(Contacts c, ref SolverMi.XML.line_release RS, ref VelkaData VD, int index, int general_id, bool surf_hinge = false, bool old_merge = false) : base(RS, index, VD) {
                this.general_id = general_id;
                this.surf_hinge = surf_hinge;
                this.old_merge = old_merge;
                // As with nodes, the release type must already be in VD.contacts. Only the IDs of
                // the original line and, when specified, the released line are stored.
                release = VD.contacts.GetLineReleaseTypeById(VelkaData.ConvertUint(RS.release_type));
                lines[0] = VD.GetLineById((int)RS.original).id;
                if(RS.releasedSpecified) {
                    lines[1] = VD.GetLineById((int)RS.released).id;
                } else {
                    lines[1] = null;
                }
                // The rotation is built from the angle, the help node, an optional surface ID and
                // the rotation element. The surface ID is passed only when its Specified flag is
                // set. The result may be null.
                rotation = Rotation_base.AssignRotation(VD, RS.rotation_angle, null, RS.rotation_help_node, RS.rotation_z_axis_perpendicular_to_surfaceSpecified ? (int?)RS.rotation_z_axis_perpendicular_to_surface : null, null, null, RS.rotation);
                // When no rotation came out above, the additional rotation is wrapped in
                // RotationAdditionOnly, so rotation ends up non-null. Otherwise the additional
                // rotation is attached to the existing one.
                if(RS.additional_rotation != null) { 
                    if(rotation == null) {
                        rotation = new RotationAdditionOnly(Rotation.AssignRotation(RS.additional_rotation, VD));
                    } else {
                        rotation.additional_rotation = Rotation.AssignRotation(RS.additional_rotation, VD);
                    }
                }
                // Same mapping of the control object as for node releases, again throwing on any
                // other value.
                switch(RS.control_object) {
                    case SolverMi.XML.release_location_of_object_release.ORIGINAL:
                        location = release_location.Original;
                        break;
                    case SolverMi.XML.release_location_of_object_release.RELEASE:
                        location = release_location.Released;
                        break;
                    default:
                        throw new Exception("Unknown surface_release_location_of_surface_release : \"" + RS.control_object.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// Builds a release that was not read from input. The released line is null and
            /// location is always Released. The identity rotation is replaced by a
            /// RotationByIdObject for the surface whenever a surface ID is given. That same ID also
            /// fills the one-element surface array in the base.
            /// </summary>
            public LineRelease(int index, int general_id, LineReleaseType realese_type, int line_id, int? release_surface_id, VelkaData VD, bool surf_hinge = false, bool old_merge = false)
                : base(index, VD, release_surface_id) {
                this.general_id = general_id;
                this.surf_hinge = surf_hinge;
                this.old_merge = old_merge;
                this.release = realese_type;
                this.lines[0] = line_id;
                this.lines[1] = null;
                this.rotation = new RotationMatrix(-1, new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }, [0, 0, 0]);
                if(release_surface_id != null) {
                    rotation = new RotationByIdObject((int)release_surface_id);
                }
                this.location = release_location.Released;
            }


            /// <summary>
            /// Modifies type of line_release.
            /// </summary>
            /// <param name="releaseType">New release type ID for line_release.</param>
            public void Modify(LineReleaseType releaseType) {
                // A null argument leaves the current release type in place.
                if(releaseType != null) {
                    release = releaseType;
                }
            }
        }



        [Serializable]
        public partial class SurfaceRelease : Release {
            /// <summary>
            /// Local axis for eccentricity.
            /// </summary>
            public local_axis? axis { get; private set; }
        }
        #endregion
    }
}
