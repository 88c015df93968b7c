/*
 * Converts XML nodal loads into NodalLoad objects. Each one holds an id, a list of node ids and a
 * payload derived from NodalLoad_base, chosen by the runtime type of the XML element:
 * force/moment, mass, prescribed deformation or multiphysics. Force/moment payloads collect
 * per-direction components, with an optional rotation, an eccentricity and a varying load.
 * Deformation payloads keep one component per specified degree of freedom. Their nested
 * ImportDeformation packs the selected directions of imported deformations into bit masks, which
 * later code reads back as six DOF flags.
 */
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        #region NodalLoad

        /// <summary>
        /// Empty common base, so NodalLoad.load can hold any payload kind; users of it tell the
        /// kinds apart by type checks.
        /// </summary>
        [Serializable]
        public class NodalLoad_base
        {
            public NodalLoad_base() { }
        }

        [Serializable]
        public class NodalLoad
        {
            public int id { get; private set; }
            public List<int> node { get; private set; }

            public NodalLoad_base load { get; private set; }
            

            #region Constructors

            public NodalLoad(ref SolverMi.XML.nodal_load_base RNL, ref VelkaData VD)
            {
                id = (int)RNL.id;
                node = ConvertUintArrayToList(RNL.nodes);

                // Dispatches on the runtime XML subtype. Any subtype without a case here throws,
                // naming the type.
                switch (RNL)
                {
                    case SolverMi.XML.nodal_force_moment nfm:
                        load = new NodalLoad_force_moment(nfm, VD);
                        break;
                    case SolverMi.XML.nodal_mass nm:
                        load = new NodalLoad_mass(nm);
                        break;
                    case SolverMi.XML.nodal_deformation nd:
                        load = new NodalLoad_deformation(nd);
                        break;
                    case SolverMi.XML.nodal_multiphysics nd:
                        load = new NodalLoad_MultiPhysics(nd);
                        break;
                    default:
                        throw new Exception("Unknow nodal load type: \"" + RNL.GetType().ToString() + "\".");
                }
            }

            public NodalLoad(int id, int node, NodalLoad_base load)
            {
                this.id = id;
                // Wraps the single node into a one-element list, so every NodalLoad exposes the
                // same list shape.
                this.node = new List<int>() { node };
                this.load = load;
            }

            public NodalLoad(int id, List<int> node, NodalLoad_base load)
            {
                this.id = id;
                // The caller's list reference is stored as it is, so any later change the caller
                // makes to that list shows here until DeleteNodes replaces it.
                this.node = node;
                this.load = load;
            }

            #endregion

            #region Methods

            public void DeleteNodes(List<int> nodesIds)
            {
                // Except has set semantics, so duplicates are dropped as well. For example, nodes
                // [1, 2, 2, 3] minus [2] gives [1, 3]. A null argument throws.
                node = node.Except(nodesIds).ToList();
            }

            #endregion
        }

        #region NodalLoad_component

        /// <summary>
        /// One degree-of-freedom entry: a direction and its value. Both are always set by the
        /// constructor, so the NaN default never survives construction.
        /// </summary>
        [Serializable]
        public class NodalLoad_component_base
        {
            public direction? direction { get; private set; }
            public double value { get; private set; } = Double.NaN;

            #region Constructors

            public NodalLoad_component_base(direction Idirection, double Ivalue)
            {
                this.direction = Idirection;
                this.value = Ivalue;
            }

            #endregion
        }

        #endregion

        #region NodalLoad_mass

        [Serializable]
        public class NodalLoad_mass : NodalLoad_base
        {
            public List<NodalLoad_component_base> components { get; private set; } = new List<NodalLoad_component_base>();

            #region Constructors

            public NodalLoad_mass(SolverMi.XML.nodal_mass RNM)
            {
                // RNM.mass is iterated without a null check, so the mass array must be present.
                foreach (SolverMi.XML.nodal_load_mass_base item in RNM.mass)
                {
                    components.Add(new NodalLoad_component_base(ConvertDirection(item.direction), item.value));
                }
            }

            #endregion
        }

        #endregion

        #region NodalLoad

        [Serializable]
        public class NodalLoad_force_moment : NodalLoad_base
        {
            public List<NodalLoad_component_base> components { get; private set; } = new List<NodalLoad_component_base>();
            public Rotation rotation { get; private set; }
            public VaryingLoad_in_direction varying_load { get; private set; }
            public double[] ecc { get; private set; }

            /// <summary>
            /// Builds a force/moment load from ready components; the list is kept by reference.
            /// Rotation and eccentricity are optional, and varying_load stays null.
            /// </summary>
            public NodalLoad_force_moment(List<NodalLoad_component_base> components, Rotation rotation = null, double[] ecc = null)
            {
                this.components = components;
                this.rotation = rotation;
                this.ecc = ecc;
            }
            public NodalLoad_force_moment(SolverMi.XML.nodal_force_moment RNF, VelkaData vd)
            {
                int numF = 0;
                int numM = 0;
                if (RNF.force != null) numF = RNF.force.Length;
                if (RNF.moment != null) numM = RNF.moment.Length;

                // All forces are added before all moments, so component order is forces first, in
                // input order. A missing array counts as zero entries.
                for (int ix = 0; ix < numF; ix++)
                {
                    components.Add(new NodalLoad_component_base(ConvertDirection(RNF.force[ix].direction), RNF.force[ix].value));
                }

                for (int ix = 0; ix < numM; ix++)
                {
                    components.Add(new NodalLoad_component_base(ConvertDirection(RNF.moment[ix].direction), RNF.moment[ix].value));
                }
                // Each optional part stays null when the XML omits it.
                if (RNF.rotation != null) rotation = Rotation.AssignRotation(RNF.rotation, vd);
                if (RNF.eccentricity != null) ecc = CreateEcc(RNF.eccentricity);
                if (RNF.varying_load_in_direction != null) varying_load = new VaryingLoad_in_direction(RNF.varying_load_in_direction, vd);
            }

            #region Methods

            /// <summary>
            /// Appends the moment M = e × F of each translational component about the node, taking
            /// ecc as (x, y, z) offsets. For example, Fx = 10 with ecc = (0, 0.5, 0.2) adds phi_z =
            /// -5 and phi_y = 2. Offset parts with magnitude up to 1e-12 add nothing. The original
            /// components are kept, and the new moments are appended without merging, so one
            /// direction can occur several times. Each further call appends the moments again. ecc
            /// needs at least three entries.
            /// </summary>
            void TransformComponentsToMoments()
            {
                if (this.ecc != null)
                {
                    // The count is taken before the loop, so moments appended during the loop are
                    // not visited again.
                    int cnt = components.Count;
                    for (int ix = 0; ix < cnt; ix++)
                    {
                        switch (components[ix].direction)
                        {
                            case direction.phi_x:
                            case direction.phi_y:
                            case direction.phi_z:
                                continue;
                            case direction.x:
                                if (Math.Abs(this.ecc[1]) > 1e-12) components.Add(new NodalLoad_component_base(direction.phi_z, -components[ix].value * this.ecc[1]));
                                if (Math.Abs(this.ecc[2]) > 1e-12) components.Add(new NodalLoad_component_base(direction.phi_y, components[ix].value * this.ecc[2]));
                                break;
                            case direction.y:
                                if (Math.Abs(this.ecc[0]) > 1e-12) components.Add(new NodalLoad_component_base(direction.phi_z, components[ix].value * this.ecc[0]));
                                if (Math.Abs(this.ecc[2]) > 1e-12) components.Add(new NodalLoad_component_base(direction.phi_x, -components[ix].value * this.ecc[2]));
                                break;
                            case direction.z:
                                if (Math.Abs(this.ecc[0]) > 1e-12) components.Add(new NodalLoad_component_base(direction.phi_y, -components[ix].value * this.ecc[0]));
                                if (Math.Abs(this.ecc[1]) > 1e-12) components.Add(new NodalLoad_component_base(direction.phi_x, components[ix].value * this.ecc[1]));
                                break;
                            default:
                                // A null direction also ends up in this branch and throws.
                                throw new Exception("Unknown direction: \"" + components[ix].direction.ToString() + "\".");
                        }
                    }
                }
            }

            #endregion
        }

        #endregion

        #region NodalLoad_deformation

        [System.Serializable]
        public class NodalLoad_deformation : NodalLoad_base
        {
            public Rotation rotation { get; private set; }
            public System.Collections.Generic.List<NodalLoad_component_base> components { get; private set; } = new System.Collections.Generic.List<NodalLoad_component_base>();

            #region Constructors

            /// <summary>
            /// Adds one component for each axis present in the XML, in the fixed order x, y, z,
            /// phi_x, phi_y, phi_z. A null RND yields an empty list.
            /// </summary>
            public NodalLoad_deformation(SolverMi.XML.nodal_deformation RND, ImportDeformation importDeformation = null)
            {
                if (RND != null)
                {
                    if (RND.x != null) components.Add(new NodalLoad_component_base(direction.x, RND.x.value));
                    if (RND.y != null) components.Add(new NodalLoad_component_base(direction.y, RND.y.value));
                    if (RND.z != null) components.Add(new NodalLoad_component_base(direction.z, RND.z.value));
                    if (RND.phi_x != null) components.Add(new NodalLoad_component_base(direction.phi_x, RND.phi_x.value));
                    if (RND.phi_y != null) components.Add(new NodalLoad_component_base(direction.phi_y, RND.phi_y.value));
                    if (RND.phi_z != null) components.Add(new NodalLoad_component_base(direction.phi_z, RND.phi_z.value));
                }
            }

            public NodalLoad_deformation(System.Collections.Generic.List<NodalLoad_component_base> components)
            {
                // A null argument keeps the empty default list instead of storing null.
                if (components != null) this.components = components;
            }

            #endregion

            #region NestedClass

            /// <summary>
            /// Describes deformations imported from another analysis, and optionally from another
            /// model file. For nodes, lines and surfaces it keeps lists of (reference ids,
            /// direction bit mask, coordinate system). A list stays null when the input has no
            /// entries for it.
            /// </summary>
            [Serializable]
            public class ImportDeformation
            {
                public string model_path = string.Empty;
                public int analysis;
                public List<(List<int> refs, int bitInfo, coordinete_system direction)> nodes;
                public List<(List<int> refs, int bitInfo, coordinete_system direction)> lines;
                public List<(List<int> refs, int bitInfo, coordinete_system direction)> surfaces;

                public List<int> selected_surfaces;

                #region Constructors

                public ImportDeformation(SolverMi.XML.submodel_import_deformations sid)
                {
                    analysis = ConvertUint(sid.model_reference.analysis);
                    // model_path is set only for a reference to a different model. Otherwise it
                    // keeps its initial value.
                    if (sid.model_reference is SolverMi.XML.submodel_reference_different_model srdm) model_path = srdm.model_path;
                    if (sid.nodes != null)
                    {
                        nodes = new List<(List<int> refs, int bitInfo, coordinete_system direction)>(sid.nodes.Length);
                        foreach (SolverMi.XML.submodel_deformations_definition definition in sid.nodes) nodes.Add(Convert(definition));
                    }
                    if (sid.lines != null)
                    {
                        lines = new List<(List<int> refs, int bitInfo, coordinete_system direction)>(sid.lines.Length);
                        foreach (SolverMi.XML.submodel_deformations_definition definition in sid.lines) lines.Add(Convert(definition));
                    }
                    if (sid.surfaces != null)
                    {
                        surfaces = new List<(List<int> refs, int bitInfo, coordinete_system direction)>(sid.surfaces.Length);
                        foreach (SolverMi.XML.submodel_deformations_definition definition in sid.surfaces) surfaces.Add(Convert(definition));
                    }
                }

                /// <summary>
                /// Variant used for visualization shapes. The analysis id is given by the caller
                /// instead of read from the XML, model_path is never set, and the calculated
                /// surfaces are also recorded.
                /// </summary>
                public ImportDeformation(SolverMi.XML.artificial_shape_for_visualization sid, int analysisId)
                {
                    analysis = analysisId;

                    if (sid.nodes != null)
                    {
                        nodes = new List<(List<int> refs, int bitInfo, coordinete_system direction)>(sid.nodes.Length);
                        foreach (SolverMi.XML.submodel_deformations_definition definition in sid.nodes) nodes.Add(Convert(definition));
                    }
                    if (sid.lines != null)
                    {
                        lines = new List<(List<int> refs, int bitInfo, coordinete_system direction)>(sid.lines.Length);
                        foreach (SolverMi.XML.submodel_deformations_definition definition in sid.lines) lines.Add(Convert(definition));
                    }
                    if (sid.surfaces != null)
                    {
                        surfaces = new List<(List<int> refs, int bitInfo, coordinete_system direction)>(sid.surfaces.Length);
                        foreach (SolverMi.XML.submodel_deformations_definition definition in sid.surfaces) surfaces.Add(Convert(definition));
                    }

                    selected_surfaces = ConvertUintArrayToList(sid.calculated_surfaces);
                }

                /// <summary>
                /// Sets one bit per listed direction, using the integer value of the converted
                /// direction as the bit index. With no direction list only the wRest bit is set,
                /// which the readers below treat as all six DOFs. A present but empty list gives a
                /// mask of zero, so no DOF is selected. The coordinate system is always Global. The
                /// readers test these bits through e_defInfo values, so the integer values of
                /// direction and e_defInfo must agree.
                /// </summary>
                private static (List<int> refs, int bitInfo, coordinete_system direction) Convert(SolverMi.XML.submodel_deformations_definition sdd)
                {
                    int bitInfo = 0;

                    if (sdd.specific_directions != null)
                    {
                        foreach (SolverMi.XML.direction d in sdd.specific_directions) bitInfo = Functions.BitSet(bitInfo, (int)ConvertDirection(d));
                    }
                    else
                    {
                        bitInfo = Functions.BitSet(bitInfo, (int)VelkaData.e_defInfo.wRest);
                    }

                    return (ConvertUintArrayToList(sdd.refs), bitInfo, coordinete_system.Global);
                }

                /// <summary>
                /// Indices 0 to 5 stand for uX, uY, uZ, rX, rY, rZ, and wRest makes all six true.
                /// For example, a mask with only uY set is true for index 1 alone. Indices outside
                /// 0 to 5 give false.
                /// </summary>
                public static bool IsDirectionIndexUsed(int zeroBasedIndex, int bitInfo)
                {
                    if (zeroBasedIndex == 0 && (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.uX))) return true;
                    if (zeroBasedIndex == 1 && (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.uY))) return true;
                    if (zeroBasedIndex == 2 && (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.uZ))) return true;
                    if (zeroBasedIndex == 3 && (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.rX))) return true;
                    if (zeroBasedIndex == 4 && (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.rY))) return true;
                    if (zeroBasedIndex == 5 && (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.rZ))) return true;
                    return false;
                }

                /// <summary>
                /// Packs the flags into bits 0 to 5 in the order uX, uY, uZ, rX, rY, rZ. For
                /// example, uZ and rX give bits 2 and 3, and wRest gives all six low bits.
                /// </summary>
                public static int ConvertToMapedBits(int bitInfo)
                {
                    int mapedBits = 0;

                    if (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.uX)) mapedBits = Functions.BitSet(mapedBits, 0);
                    if (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.uY)) mapedBits = Functions.BitSet(mapedBits, 1);
                    if (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.uZ)) mapedBits = Functions.BitSet(mapedBits, 2);
                    if (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.rX)) mapedBits = Functions.BitSet(mapedBits, 3);
                    if (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.rY)) mapedBits = Functions.BitSet(mapedBits, 4);
                    if (Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.wRest) || Functions.BitIsSet(bitInfo, (int)VelkaData.e_defInfo.rZ)) mapedBits = Functions.BitSet(mapedBits, 5);

                    return mapedBits;
                }

                #endregion
            }

            #endregion

        }
        
        #endregion

        #region NodalLoad_MultiPhysics

        /// <summary>
        /// Holds at most one heat and one fluid boundary component for a node.
        /// </summary>
        [Serializable]
        public class NodalLoad_MultiPhysics : NodalLoad_base
        {
            public Component heat { get; private set; }
            public Component fluid { get; private set; }

            #region Constructors

            public NodalLoad_MultiPhysics(SolverMi.XML.nodal_multiphysics ld)
            {
                // A null section or an unmatched subtype leaves the property null. Transfer types
                // carry a second value (alfa or phi); the other types leave value_2 as NaN.
                if (ld.heat_conduction != null)
                {
                    switch (ld.heat_conduction)
                    {
                        case SolverMi.XML.nodal_heat_temperature hT:
                            heat = new Component(Component.e_type.Temperature, hT.temperature);
                            break;
                        case SolverMi.XML.nodal_heat_flux hF:
                            heat = new Component(Component.e_type.HeatFlux, hF.flux);
                            break;
                        case SolverMi.XML.nodal_heat_transfer hTr:
                            heat = new Component(Component.e_type.HeatTransfer, hTr.temperature, hTr.alfa);
                            break;
                    }
                }

                if (ld.fluid_flow != null)
                {
                    switch (ld.fluid_flow)
                    {
                        case SolverMi.XML.nodal_fluid_pressure fP:
                            fluid = new Component(Component.e_type.Pressure, fP.pressure);
                            break;
                        case SolverMi.XML.nodal_fluid_flux fF:
                            fluid = new Component(Component.e_type.FluidFlux, fF.flux);
                            break;
                        case SolverMi.XML.nodal_fluid_transfer fTr:
                            fluid = new Component(Component.e_type.FluidTransfer, fTr.pressure, fTr.phi);
                            break;
                    }
                }
            }

            #endregion

            #region NestedClass

            /// <summary>
            /// A tagged pair of values; NaN marks a value that was not given.
            /// </summary>
            [Serializable]
            public class Component
            {
                public e_type type { get; private set; }
                public double value_1 { get; private set; } = Double.NaN;
                public double value_2 { get; private set; } = Double.NaN;

                #region Constructors

                public Component(e_type type, double value_1, double value_2 = Double.NaN)
                {
                    this.type = type;
                    this.value_1 = value_1;
                    this.value_2 = value_2;
                }

                #endregion

                #region Enum

                public enum e_type { Temperature, Pressure, HeatFlux, FluidFlux, HeatTransfer, FluidTransfer }

                #endregion
            }

            #endregion
        }

        #endregion



        #endregion
    }
}
