/*
 * Turns deserialized surface and solid modification records into the solver's SurfaceModification
 * and SolidModification objects, and holds the DeactivationModification container of per-category
 * deactivation lists. Each Try-create method converts the record's refs to ids and returns false
 * with no object when there are none. Otherwise it fills only the fields carried by the concrete
 * record type, and it throws for record types it does not handle. MergeSurfaceModifications folds
 * several surface modifications into one, and GetCuringTime reads the curing time stored in a
 * surface's material changes. Solid modifications also keep a bisection factor pair that SetLambda
 * rolls forward.
 */
using System;
using System.Numerics;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using Serilog;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        #region [nested types]
        public partial class StructureModification
        {
            public partial class SurfaceModification
            {
                /// <param name="typ">0: from Macro TO; 1: NOT</param>
                public long? GetCuringTime(e_curingTimeTyp typ, int? macro_elem_id, int? layer = null, Mesh mesh = null)
                {
                    // res stays null, meaning no curing time, unless a matching material change
                    // with a non-null curing time is found.
                    long? res = null;
                    int? macro_id = null;
                    if (macro_elem_id != null)
                    {
                        // For the elem kind the id is a 2D element id and is resolved through mesh
                        // to its owning macro, so mesh must be given in that case; any other kind
                        // takes the id as the macro id itself.
                        macro_id = typ == e_curingTimeTyp.elem ? mesh.mto.GetMacro2dBy2dElem(macro_elem_id.Value).macro : macro_elem_id;
                    }

                    // A surface modification without material changes has no curing time and
                    // returns null.
                    if (material_change?.Count > 0)
                    {
                        // A null macro_id means no surface filter, so the lookup runs for any
                        // surface set; otherwise the macro must be one of this modification's
                        // surfaces.
                        if (macro_id == null || surfaces.Contains(macro_id.Value))
                        {
                            for (int i = material_change.Count - 1; i > -1; i--)
                            {
                                // Picks the last entry that has a curing time and whose layer list
                                // holds the requested layer, so layer must have a value here.
                                // Example: entries ([2],100), ([-1],50), ([2],null) with layer 2
                                // give index 0, because the last entry has no curing time, and the
                                // result is 100.
                                ix = material_change.FindLastIndex(xx => xx.Item5 != null && xx.Item1.Any(xxx => xxx == layer.Value));
                                // When no entry names the layer, the last entry that lists -1 and
                                // has a curing time is used instead. In the example above, layer 3
                                // falls through to index 1 and yields 50.
                                if (ix < 0) ix = material_change.FindLastIndex(xx => xx.Item5 != null && xx.Item1.Any(xxx => xxx == -1));
                                if (ix > -1)
                                {
                                    // Item5 is the curing time slot of the material change tuple
                                    // built in TryCreateSurfaceModification.
                                    res = material_change[ix].Item5;
                                    break;
                                }
                            }
                        }
                    }

                    return res;
                }

                /// <summary>
                /// Returns null for a null or empty list. Otherwise it starts from an empty
                /// SurfaceModification and merges every input into it in list order, so whatever
                /// Merge does with repeated fields follows that order.
                /// </summary>
                public static SolverM.VelkaData.StructureModification.SurfaceModification MergeSurfaceModifications(List<SolverM.VelkaData.StructureModification.SurfaceModification> modifications)
                {
                    SolverM.VelkaData.StructureModification.SurfaceModification modification = null;

                    if (modifications != null && modifications.Count > 0)
                    {
                        modification = new VelkaData.StructureModification.SurfaceModification();
                        for (int i = 0; i < modifications.Count; i++)
                        {
                            modification.Merge(modifications[i]);
                        }
                    }

                    return modification;
                }

                /// <summary>
                /// Returns false and leaves modification null when the record references no
                /// surfaces. Otherwise it builds a modification over those refs, sets only the
                /// fields of the matched record kind and returns true. An unrecognised record type
                /// throws NotImplementedException instead of returning false.
                /// </summary>
                public static bool TryCreateSurfaceModification(surface_modification_base m, out VelkaData.StructureModification.SurfaceModification modification)
                {
                    bool isSucessfull = false;
                    modification = null;

                    var loc_refs = VelkaData.ConvertUintArrayToList(m.refs);
                    if (loc_refs.Count > 0)
                    {
                        modification = new VelkaData.StructureModification.SurfaceModification(loc_refs);

                        if(m is surface_section_swap_modification surfaceSectionSwapModif)
                        {
                            // A section swap record only replaces the section id; all other fields
                            // keep their defaults.
                            modification.new_section = VelkaData.ConvertUint(surfaceSectionSwapModif.new_section);
                        }
                        else if(m is surface_modification_material surfaceModificationMaterial)
                        {
                            // A material record yields a single tuple: the layers; the material
                            // id, or 0 if absent; the visco parameter and initial strain, each
                            // null when its deactivation flag is set, its id when specified and 0
                            // otherwise; and the curing time as a long, or null when absent. The
                            // deactivation flag is checked first, so it wins over a specified id.
                            modification.material_change = new List<(List<int>, int, int?, int?, long?)>(1);
                            modification.material_change.Add(new(
                                VelkaData.ConvertUintArrayToList(surfaceModificationMaterial.layers, true),
                                surfaceModificationMaterial.materialSpecified ? VelkaData.ConvertUint(surfaceModificationMaterial.material) : 0,
                                surfaceModificationMaterial.material_visco_parameter_deactivation ? null : surfaceModificationMaterial.material_visco_parameterSpecified ? VelkaData.ConvertUint(surfaceModificationMaterial.material_visco_parameter) : 0,
                                surfaceModificationMaterial.material_initial_strain_deactivation ? null : surfaceModificationMaterial.material_initial_strainSpecified ? VelkaData.ConvertUint(surfaceModificationMaterial.material_initial_strain) : 0,
                                surfaceModificationMaterial.curing_timeSpecified ? Convert.ToInt64(surfaceModificationMaterial.curing_time) : null
                            ));
                        }
                        else if (m is surface_modification_deactivate)
                        {
                            modification.deactivate = true;
                        }
                        else if (m is surface_modification_creep surfaceModificationCreep)
                        {
                            // The coefficient must exceed -1: at exactly -1 the divisor below is
                            // zero, and below -1 the factor turns negative.
                            if(surfaceModificationCreep.creep_coefficient <= -1) throw new Exception($"Creep_coefficient at {JsonConvert.SerializeObject(surfaceModificationCreep, Newtonsoft.Json.Formatting.None)} is out of its bounderies (-1;∞)!");
                            // Stores the reduction factor rather than the coefficient. For
                            // example, a creep coefficient of 2 gives 1 / 3, about 0.333, and a
                            // coefficient of 0 leaves the factor at 1.
                            double m_factor = 1 / (1 + surfaceModificationCreep.creep_coefficient);
                            modification.creep = m_factor;
                        }
                        else if (m is surface_modification_total_stiffness_factor surfaceModificationTotalStiffnessFactor)
                        {
                            // One factor is copied into all 21 stiffness terms, the same terms the
                            // partial-factor branch below splits into bending and torsional,
                            // shear, membrane and eccentric groups. Weight and mass factors are
                            // not touched.
                            modification.k11 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k12 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k13 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k22 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k23 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k33 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k44 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k45 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k55 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k66 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k67 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k68 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k77 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k78 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k88 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k16 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k17 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k18 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k27 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k28 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                            modification.k38 = surfaceModificationTotalStiffnessFactor.total_stiffness_factor;
                        }
                        else if (m is surface_modification_stiffness_matrix_factors surfaceModificationStiffnessFactors)
                        {
                            // Only terms flagged as specified are written, so the others keep
                            // whatever value the constructor gave them. This branch also carries
                            // the weight and mass factors.
                            if (surfaceModificationStiffnessFactors.k11Specified) modification.k11 = surfaceModificationStiffnessFactors.k11;
                            if (surfaceModificationStiffnessFactors.k12Specified) modification.k12 = surfaceModificationStiffnessFactors.k12;
                            if (surfaceModificationStiffnessFactors.k13Specified) modification.k13 = surfaceModificationStiffnessFactors.k13;
                            if (surfaceModificationStiffnessFactors.k22Specified) modification.k22 = surfaceModificationStiffnessFactors.k22;
                            if (surfaceModificationStiffnessFactors.k23Specified) modification.k23 = surfaceModificationStiffnessFactors.k23;
                            if (surfaceModificationStiffnessFactors.k33Specified) modification.k33 = surfaceModificationStiffnessFactors.k33;
                            if (surfaceModificationStiffnessFactors.k44Specified) modification.k44 = surfaceModificationStiffnessFactors.k44;
                            if (surfaceModificationStiffnessFactors.k45Specified) modification.k45 = surfaceModificationStiffnessFactors.k45;
                            if (surfaceModificationStiffnessFactors.k55Specified) modification.k55 = surfaceModificationStiffnessFactors.k55;
                            if (surfaceModificationStiffnessFactors.k66Specified) modification.k66 = surfaceModificationStiffnessFactors.k66;
                            if (surfaceModificationStiffnessFactors.k67Specified) modification.k67 = surfaceModificationStiffnessFactors.k67;
                            if (surfaceModificationStiffnessFactors.k68Specified) modification.k68 = surfaceModificationStiffnessFactors.k68;
                            if (surfaceModificationStiffnessFactors.k77Specified) modification.k77 = surfaceModificationStiffnessFactors.k77;
                            if (surfaceModificationStiffnessFactors.k78Specified) modification.k78 = surfaceModificationStiffnessFactors.k78;
                            if (surfaceModificationStiffnessFactors.k88Specified) modification.k88 = surfaceModificationStiffnessFactors.k88;
                            if (surfaceModificationStiffnessFactors.k16Specified) modification.k16 = surfaceModificationStiffnessFactors.k16;
                            if (surfaceModificationStiffnessFactors.k17Specified) modification.k17 = surfaceModificationStiffnessFactors.k17;
                            if (surfaceModificationStiffnessFactors.k18Specified) modification.k18 = surfaceModificationStiffnessFactors.k18;
                            if (surfaceModificationStiffnessFactors.k27Specified) modification.k27 = surfaceModificationStiffnessFactors.k27;
                            if (surfaceModificationStiffnessFactors.k28Specified) modification.k28 = surfaceModificationStiffnessFactors.k28;
                            if (surfaceModificationStiffnessFactors.k38Specified) modification.k38 = surfaceModificationStiffnessFactors.k38;
                            if (surfaceModificationStiffnessFactors.weight_factorSpecified) modification.factor_weight = surfaceModificationStiffnessFactors.weight_factor;
                            if (surfaceModificationStiffnessFactors.mass_factorSpecified) modification.factor_mass = surfaceModificationStiffnessFactors.mass_factor;
                        }
                        else if (m is surface_modification_partial_factors surfaceModificationPartialFactors)
                        {
                            // Each group factor is applied only when specified. Bending and
                            // torsional covers k11 to k33, shear covers k44, k45 and k55, membrane
                            // covers k66 to k88, and eccentric effects covers k16, k17, k18, k27,
                            // k28 and k38.
                            if (surfaceModificationPartialFactors.bending_and_torsional_stiffness_factorSpecified)
                            {
                                modification.k11 = surfaceModificationPartialFactors.bending_and_torsional_stiffness_factor;
                                modification.k12 = surfaceModificationPartialFactors.bending_and_torsional_stiffness_factor;
                                modification.k13 = surfaceModificationPartialFactors.bending_and_torsional_stiffness_factor;
                                modification.k22 = surfaceModificationPartialFactors.bending_and_torsional_stiffness_factor;
                                modification.k23 = surfaceModificationPartialFactors.bending_and_torsional_stiffness_factor;
                                modification.k33 = surfaceModificationPartialFactors.bending_and_torsional_stiffness_factor;
                            }
                            if (surfaceModificationPartialFactors.shear_stiffness_factorSpecified)
                            {
                                modification.k44 = surfaceModificationPartialFactors.shear_stiffness_factor;
                                modification.k45 = surfaceModificationPartialFactors.shear_stiffness_factor;
                                modification.k55 = surfaceModificationPartialFactors.shear_stiffness_factor;
                            }
                            if (surfaceModificationPartialFactors.membrane_stiffness_factorSpecified)
                            {
                                modification.k66 = surfaceModificationPartialFactors.membrane_stiffness_factor;
                                modification.k67 = surfaceModificationPartialFactors.membrane_stiffness_factor;
                                modification.k68 = surfaceModificationPartialFactors.membrane_stiffness_factor;
                                modification.k77 = surfaceModificationPartialFactors.membrane_stiffness_factor;
                                modification.k78 = surfaceModificationPartialFactors.membrane_stiffness_factor;
                                modification.k88 = surfaceModificationPartialFactors.membrane_stiffness_factor;
                            }
                            if (surfaceModificationPartialFactors.eccentric_effects_stiffness_factorSpecified)
                            {
                                modification.k16 = surfaceModificationPartialFactors.eccentric_effects_stiffness_factor;
                                modification.k17 = surfaceModificationPartialFactors.eccentric_effects_stiffness_factor;
                                modification.k18 = surfaceModificationPartialFactors.eccentric_effects_stiffness_factor;
                                modification.k27 = surfaceModificationPartialFactors.eccentric_effects_stiffness_factor;
                                modification.k28 = surfaceModificationPartialFactors.eccentric_effects_stiffness_factor;
                                modification.k38 = surfaceModificationPartialFactors.eccentric_effects_stiffness_factor;
                            }
                            if (surfaceModificationPartialFactors.weight_factorSpecified) modification.factor_weight = surfaceModificationPartialFactors.weight_factor;
                            if (surfaceModificationPartialFactors.mass_factorSpecified) modification.factor_mass = surfaceModificationPartialFactors.mass_factor;
                            // The shear coupling switch and deactivation flags are copied only
                            // when specified, leaving their defaults otherwise.
                            if (surfaceModificationPartialFactors.shear_coupling_switchSpecified) modification.shear_coupling_switch = surfaceModificationPartialFactors.shear_coupling_switch;
                            if (surfaceModificationPartialFactors.shear_coupling_deactivationSpecified) modification.shear_coupling_deactivation = surfaceModificationPartialFactors.shear_coupling_deactivation;
                        }
                        else if (m is surface_modification_semirigid surfaceModificationSemirigid)
                        {
                            // The diaphragm type is converted first, so an unsupported type throws
                            // before anything is stored; the line release list starts empty.
                            modification.semirigid_diaph_type = new(ConvertSemirigidDiaphType(surfaceModificationSemirigid.type), new List<LineRelease>());
                        }
                        else throw new NotImplementedException($"This Surface modification \"{m.ToString()}\" is not supported yet!");

                        // Only the handled branches reach this point, since unknown record types
                        // throw above.
                        isSucessfull = true;
                    }

                    return isSucessfull;
                }

                /// <summary>
                /// Maps the schema's semi-rigid type to the solver's enum. Only Default is mapped,
                /// to Def, and every other value throws.
                /// </summary>
                private static VelkaData.semirigid_diaphragm_type ConvertSemirigidDiaphType(semirigid_type SRDT)
                {
                    switch (SRDT)
                    {
                        case semirigid_type.Default:
                            return VelkaData.semirigid_diaphragm_type.Def;
                        default:
                            throw new Exception($"Unknown type of semi-rigid diaphragm: \"{SRDT.GetType().ToString()}\".");
                    }
                }
            }

            /// <summary>
            /// Solid counterpart of SurfaceModification: the solid ids it applies to, plus optional
            /// deactivation, bisection factors, material changes and initial gas parameters.
            /// </summary>
            [Serializable]
            public class SolidModification
            {
                public List<int> solids = new List<int>();
                public bool deactivate;
                /// <summary>
                /// Pair of the current and previous bisection lambda; null until a lambda is
                /// supplied through the constructor or SetLambda.
                /// </summary>
                public (double, double)? factor_bisection;
                /// <summary>
                /// Each tuple holds material, visco parameter and initial strain ids. Null marks a
                /// deactivated parameter and 0 one the source left out.
                /// </summary>
                public List<(int, int?, int?)> material_change;

                /// <summary>
                /// Set only by an initial-conditions record whose gas parameters are specified.
                /// </summary>
                public int? initial_gas_parameters;

                /// <summary>
                /// The solids list is stored as passed, not copied. A given lambda starts the pair
                /// with 1.0 as the previous value.
                /// </summary>
                public SolidModification(List<int> solids, double? bisection_lambda = null, List<(int, int?, int?)> material_change = null, int? initial_gas_parameters = null)
                {
                    this.solids = solids;

                    if (bisection_lambda != null) this.factor_bisection = ((double)bisection_lambda, 1.0);
                    this.material_change = material_change;
                    this.initial_gas_parameters = initial_gas_parameters;
                }

                public void SetLambda(double lambda)
                {
                    // Shifts the current lambda into the second slot before storing the new one;
                    // for example, (0.5, 1.0) followed by SetLambda(0.25) gives (0.25, 0.5). With
                    // no pair yet, the previous value is taken as 1.
                    if (factor_bisection != null) this.factor_bisection = (lambda, factor_bisection.Value.Item1);
                    else this.factor_bisection = (lambda, 1);
                }

                /// <summary>
                /// Returns false with a null modification when refs are empty. Otherwise it builds
                /// the modification and fills the fields of the matched record kind. Unsupported
                /// record types throw NotImplementedException.
                /// </summary>
                public static bool TryCreateSolidModification(solid_modification_base m, out VelkaData.StructureModification.SolidModification modification)
                {
                    bool isSucessfull = false;
                    modification = null;

                    var loc_refs = VelkaData.ConvertUintArrayToList(m.refs);
                    if (loc_refs.Count > 0)
                    {
                        modification = new VelkaData.StructureModification.SolidModification(loc_refs);

                        if (m is solid_modification_material solidModificationMaterial)
                        {
                            modification.material_change = new List<(int, int?, int?)>(1);
                            // Same encoding as the surface material change, but without layers or
                            // curing time.
                            modification.material_change.Add(new(
                                solidModificationMaterial.materialSpecified ? VelkaData.ConvertUint(solidModificationMaterial.material) : 0,
                                solidModificationMaterial.material_visco_parameter_deactivation ? null : solidModificationMaterial.material_visco_parameterSpecified ? VelkaData.ConvertUint(solidModificationMaterial.material_visco_parameter) : 0,
                                solidModificationMaterial.material_initial_strain_deactivation ? null : solidModificationMaterial.material_initial_strainSpecified ? VelkaData.ConvertUint(solidModificationMaterial.material_initial_strain) : 0
                            ));
                        }
                        else if (m is solid_modification_initial_conditions solidModificationInitia)
                        {
                            // Without gas parameters the method returns false, yet modification
                            // already holds the new object with only its solids set, so callers
                            // should check the result before using the out value.
                            if(solidModificationInitia.gas_parametersSpecified) modification.initial_gas_parameters = VelkaData.ConvertUint(solidModificationInitia.gas_parameters);
                            else return isSucessfull;
                        }
                        else if (m is solid_modification_deactivate)
                        {
                            // A deactivate record only sets the flag; the solids list is the sole
                            // other content.
                            modification.deactivate = true;
                        }
                        else throw new NotImplementedException($"This Surface modification \"{m.ToString()}\" is not supported yet!");

                        isSucessfull = true;
                    }

                    return isSucessfull;
                }
            }

            [Serializable]
            public partial class DeactivationModification
            {
                /// <summary>
                /// Each category starts as an empty list, so callers can add ids without a null
                /// check unless a setter has assigned null.
                /// </summary>
                private List<int> nodes = new List<int>();
                public List<int> Nodes { get => nodes; set => nodes = value; }
                private List<int> members = new List<int>();
                public List<int> Members { get => members; set => members = value; }
                private List<int> surfaces = new List<int>();
                public List<int> Surfaces { get => surfaces; set => surfaces = value; }
                private List<int> solids = new List<int>();
                public List<int> Solids { get => solids; set => solids = value; }
                private List<DeactivationContacts> contacts = new List<DeactivationContacts>();
                public List<DeactivationContacts> Contacts { get => contacts; set => contacts = value; }
                private List<int> subsoil_on_members = new List<int>();
                public List<int> Subsoil_on_members { get => subsoil_on_members; set => subsoil_on_members = value; }
                private List<int> subsoil_on_surfaces = new List<int>();
                public List<int> Subsoil_on_surfaces { get => subsoil_on_surfaces; set => subsoil_on_surfaces = value; }
                private List<DeactivationNodalSupportModification> nodal_supports = new List<DeactivationNodalSupportModification>();
                public List<DeactivationNodalSupportModification> Nodal_supports { get => nodal_supports; set => nodal_supports = value; }
                private List<DeactivationLineSupportModification> line_supports = new List<DeactivationLineSupportModification>();
                public List<DeactivationLineSupportModification> Line_supports { get => line_supports; set => line_supports = value; }
                private List<DeactivationSurfaceSupportModification> surface_supports = new List<DeactivationSurfaceSupportModification>();
                public List<DeactivationSurfaceSupportModification> Surface_supports { get => surface_supports; set => surface_supports = value; }
                private List<DeactivationSurfaceSectionLayer> surface_section_layers = new List<DeactivationSurfaceSectionLayer>();
                public List<DeactivationSurfaceSectionLayer> Surface_section_layers { get => surface_section_layers; set => surface_section_layers = value; }
                private List<DeactivationMemberSectionPhysicalPart> member_section_parts = new List<DeactivationMemberSectionPhysicalPart>();
                public List<DeactivationMemberSectionPhysicalPart> Member_section_parts { get => member_section_parts; set => member_section_parts = value; }
                /// <summary>
                /// Nonlinearities starts as an empty instance, so TryAddDeactivationModification
                /// can merge into it straight away.
                /// </summary>
                private DeactivationNonlinearities nonlinearities = new DeactivationNonlinearities();
                public DeactivationNonlinearities Nonlinearities { get => nonlinearities; set => nonlinearities = value; }
                private bool deactivate_section_warping;
                public bool Deactivate_section_warping { get => deactivate_section_warping; set => deactivate_section_warping = value; }
                private List<Loads_deactivation> loads = new List<Loads_deactivation>();
                public List<Loads_deactivation> Loads { get => loads; set => loads = value; }

                public DeactivationModification() { }

                /// <summary>
                /// Converts the record and merges it into Nonlinearities when creation succeeds. It
                /// also returns true when m is null or when creation fails, and in those cases
                /// Nonlinearities is left as it was.
                /// </summary>
                public bool TryAddDeactivationModification(deactivate_nonlinearities m)
                {
                    bool isSuccessfull = false;

                    if(this is not null)
                    {
                        if(m is not null)
                        {
                            if(SolverM.VelkaData.StructureModification.DeactivationNonlinearities.TryCreateDeactivationNonlinearitiesModification(m, out var tdnm)) this.Nonlinearities.Merge(tdnm);
                        }
                        isSuccessfull = true;
                    }

                    return isSuccessfull;
                }
            }
        }
    }
        #endregion
    }
