/*
 * Translates a deserialized solver_input model into a JavaScript script of create and
 * property-assignment statements, and writes it to disk together with a list of items it could not
 * translate. TryCreate drives the work: it calls one Create step per part of the model in a fixed
 * order, and each step appends text blocks to the shared List_lines and messages about unhandled
 * types to List_no_implement, both passed by ref. TryCreate adds three empty entries at indices 2,
 * 3 and 4, and CreateMaterials and CreateAnalyses later overwrite them to switch on add-ons, so
 * those steps depend on the list's early layout. The internal Write helpers and the nested
 * CommonFunctions class build shared fragments such as quoted id lists, spring settings, material
 * properties and stress-strain diagrams. All number formatting relies on TryCreate switching the
 * current culture to the invariant culture for the whole run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using static SolverMi.XML;

namespace SolverM
{
    /// <summary>
    /// Holds no instance state. Every generator method is static, and the only state passed from
    /// step to step is the two string lists, so the class works as a grouping of translation steps
    /// rather than as an object with data.
    /// </summary>
    public class FileScriptJS
    {
        /// <summary>
        /// Parameterless constructor with no body. No member reads instance fields, so TryCreate
        /// and CreateMaterials can be called without creating an object.
        /// </summary>
        public FileScriptJS() { }


        /// <summary>
        /// materials
        /// </summary>
        public static void CreateMaterials(material_base[] materials, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            // A null array writes nothing, not even the section header. An empty array writes only
            // the header and leaves the add-on placeholder untouched.
            if (materials != null)
            {
                // The header is its own list entry. File.WriteAllLines later writes each entry as
                // one line, so an entry that itself contains Environment.NewLine, like the
                // material blocks below, spans several lines of the file.
                List_lines.Add("//materials" + Environment.NewLine);

                // One flag is shared across the whole loop, so a single nonlinear material is
                // enough to switch the nonlinear material add-on on after the loop. The linear
                // elastic case and the default branch are the only paths that leave it unchanged.
                bool analysis_necessary = false;

                for (int i = 0; i < materials.Length; i++)
                {
                    // str collects the complete text block of one material and is added as a
                    // single list entry at the end of the iteration.
                    string str = string.Empty;
                    string help = string.Empty;
                    string fail = string.Empty;

                    // help is the property-access prefix for this material. For example, id 5
                    // gives "materials[5]." so later lines read
                    // "materials[5].elasticity_modulus_global = ...". The variable fail holds the
                    // material model constant here, not an error message.
                    help = "materials[" + materials[i].id.ToString() + "].";
                    fail = null;

                    // The create call always comes first in the block so every later assignment
                    // refers to an existing object. This line is written for every material,
                    // including unknown types that end in the default branch.
                    str = str + "materials.create(" + materials[i].id.ToString() + ");" + Environment.NewLine;

                    // A type-pattern switch on the runtime material type. Each case chooses the
                    // model constant and, for the yield-criterion families, a failure hypothesis
                    // constant, then calls the shared helpers to write the property lines.
                    switch (materials[i])
                    {
                        case (material_isotropic_linear_elastic mat):
                            // The model constant carries its own trailing semicolon because
                            // WriteMaterialProperties appends it without a terminator. Linear
                            // elastic passes null as the failure hypothesis, so no
                            // stress_failure_hypothesis line is written, and no diagram follows
                            // for this model.
                            fail = "MODEL_ISOTROPIC_LINEAR_ELASTIC;";

                            WriteMaterialProperties(ref str, help, fail, null,
                                mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            break;


                        case material_isotropic_nonlinear_elastic_mises mat:

                            // Every nonlinear family sets the flag. That later makes
                            // CreateMaterials overwrite placeholder index 2 with the call that
                            // activates material nonlinear analysis.
                            analysis_necessary = true;
                            fail = "MODEL_ISOTROPIC_NONLINEAR_ELASTIC_2D_3D;";
                            // mat_2 is declared in this switch section, and the following sections
                            // reuse it because all sections of one switch share a single scope.
                            // Each later case assigns it before passing it on.
                            string mat_2 = "STRESS_FAILURE_HYPOTHESIS_VON_MISES";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            // Nonlinear models also write their stress-strain diagram after the
                            // basic properties. The diagram points are numbered from 1 in the
                            // script.
                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_nonlinear_elastic_tresca mat:

                            analysis_necessary = true;
                            // Uses the same model constant as the von Mises case. Only the failure
                            // hypothesis passed as mat_2 distinguishes the Tresca variant in the
                            // script.
                            fail = "MODEL_ISOTROPIC_NONLINEAR_ELASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_TRESCA";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_nonlinear_elastic_drucker_prager mat:

                            analysis_necessary = true;
                            fail = "MODEL_ISOTROPIC_NONLINEAR_ELASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_DRUCKER_PRAGER";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_nonlinear_elastic_mohr_coulomb mat:

                            analysis_necessary = true;
                            fail = "MODEL_ISOTROPIC_NONLINEAR_ELASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_MOHR_COULOMB";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_plastic_mises mat:

                            analysis_necessary = true;
                            // The plastic family has its own model constant but pairs it with the
                            // same four failure hypotheses as the nonlinear elastic family, each
                            // followed by a diagram.
                            fail = "MODEL_ISOTROPIC_PLASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_VON_MISES";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_plastic_tresca mat:

                            analysis_necessary = true;
                            fail = "MODEL_ISOTROPIC_PLASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_TRESCA";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_plastic_drucker_prager mat:

                            analysis_necessary = true;
                            fail = "MODEL_ISOTROPIC_PLASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_DRUCKER_PRAGER";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_plastic_mohr_coulomb mat:

                            analysis_necessary = true;
                            fail = "MODEL_ISOTROPIC_PLASTIC_2D_3D;";
                            mat_2 = "STRESS_FAILURE_HYPOTHESIS_MOHR_COULOMB";

                            WriteMaterialProperties(ref str, help, fail, mat_2,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_nonlinear_elastic_without_wall_tension_surface mat:

                            analysis_necessary = true;
                            // This model passes no failure hypothesis and writes no stress-strain
                            // diagram, unlike the other nonlinear models, yet it still switches on
                            // the nonlinear add-on through the flag.
                            fail = "ISOTROPIC_NONLINEAR_ELASTIC_WITHOUT_WALL_TENSION_SURFACE;";

                            WriteMaterialProperties(ref str, help, fail, null,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            break;

                        case material_isotropic_damage_mazars mat:

                            analysis_necessary = true;
                            // The damage and reinforcement models pass null for the hypothesis.
                            // They write only the model constant, the five basic properties and
                            // the diagram.
                            fail = "ISOTROPIC_DAMAGE_MAZARS;";

                            WriteMaterialProperties(ref str, help, fail, null,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_damage_faria mat:

                            analysis_necessary = true;
                            fail = "ISOTROPIC_DAMAGE_FARIA;";

                            WriteMaterialProperties(ref str, help, fail, null,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_anisotropic_damage_concrete mat:

                            analysis_necessary = true;
                            fail = "ANISOTROPIC_DAMAGE_CONCRETE;";

                            WriteMaterialProperties(ref str, help, fail, null,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        case material_isotropic_reinforcement mat:

                            analysis_necessary = true;
                            fail = "ISOTROPIC_REINFORCEMENT;";

                            WriteMaterialProperties(ref str, help, fail, null,
                            mat.elasticity_modulus,
                            mat.shear_modulus,
                            mat.poisson_ratio,
                            mat.specific_weight,
                            mat.thermal_expansion_coefficient);

                            WriteStressStrainDiagram(ref str, help, mat.diagram_stress_strain);

                            break;

                        default:
                            // Unknown material types are recorded for the .js_fail file. The
                            // create, name, comment and material_type lines below are still
                            // written for them, so the script holds an object with only those
                            // fields.
                            List_no_implement.Add("Unknown material type \"" + materials[i].GetType().ToString() + "\"!");
                            break;

                    }


                    // Name and comment both take the runtime type's full name rather than any
                    // value from the input. GetType never returns null, so the null-conditional
                    // operator has no effect on the result.
                    str += help + "name = \"" + materials[i].GetType()?.ToString() + "\";" + Environment.NewLine;
                    str += help + "comment = \"" + materials[i].GetType()?.ToString() + "\";" + Environment.NewLine;
                    str += help + "material_type = materials.TYPE_BASIC" + Environment.NewLine;

                    // The whole material block goes into the list as one entry, directly after the
                    // header and any earlier materials.
                    List_lines.Add(str);
                }

                // Sets the placeholder at index 2 that TryCreate reserves by adding exactly two
                // header lines first. The index is fixed, not searched for, so a caller that
                // passes a shorter list would make the List indexer throw
                // ArgumentOutOfRangeException.
                if (analysis_necessary)
                {
                    List_lines[2] = "MATERIAL_NONLINEAR_ANALYSIS.setActive(true);";
                }
            }
        }

        /// <summary>
        /// nodes
        /// </summary>
        private static void CreateNodes(node_base[]? nodes, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            // A null array is skipped entirely. Each translated node becomes one createNode line
            // and one list entry.
            if (nodes != null)
            {
                List_lines.Add("//nodes");

                for (int i = 0; i < nodes.Length; i++)
                {
                    // Only normal_node is translated. The as operator yields null for any other
                    // subtype, which is then reported instead of written.
                    normal_node? node = nodes[i] as normal_node;

                    if (node == null)
                    {
                        List_no_implement.Add("Unknown Node: \"" + nodes[i].GetType().ToString() + "\"!");
                    }

                    if (node != null)
                    {
                        // Coordinates come out with a decimal point because TryCreate has set the
                        // invariant culture. For example, node 7 at (1.5, 0, 2) gives
                        // createNode(7, $V([1.5,0,2]));.
                        List_lines.Add("createNode(" + node.id.ToString() + ", $V(["
                            + node.x.ToString() + "," + node.y.ToString() + "," + node.z.ToString() + "]));");
                    }
                }

                // Adds an entry holding just a newline, which WriteAllLines turns into blank lines
                // that separate the node block from what follows.
                List_lines.Add(Environment.NewLine);
            }
        }

        /// <summary>
        /// lines
        /// </summary>
        private static void CreateLines(line_base[]? line, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (line != null)
            {
                List_lines.Add("//line");
                for (int i = 0; i < line.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    help = "lines[" + line[i].id.ToString() + "].";
                    str = str + "lines.create(" + line[i].id.ToString() + ");" + Environment.NewLine;

                    switch (line[i])
                    {
                        // An arc takes its first two definition nodes as arc_first_node and
                        // arc_second_node. definition_nodes must hold at least two ids, or the
                        // array indexer throws IndexOutOfRangeException.
                        case arc_line lin:
                            str += help + "type = lines.TYPE_ARC;" + Environment.NewLine;
                            str += help + "arc_first_node = " + lin.definition_nodes[0].ToString() + Environment.NewLine;
                            str += help + "arc_second_node = " + lin.definition_nodes[1].ToString() + Environment.NewLine;

                            break;


                        // A polyline passes the type constant, including its semicolon, to
                        // WriteLineType, which writes the type and the quoted list of definition
                        // node ids.
                        case poly_line lin:
                            help_2 = "TYPE_POLYLINE;";

                            WriteLineType(ref str, help, help_2, lin.definition_nodes);

                            break;

                        // A single straight line is written with the same polyline type as
                        // poly_line, and its definition nodes go through the same helper.
                        case single_line lin:
                            help_2 = "TYPE_POLYLINE;";

                            WriteLineType(ref str, help, help_2, lin.definition_nodes);

                            break;



                        // Unknown line types are reported, but their create call is still added
                        // below, so the script holds an untyped line with that id.
                        default:
                            List_no_implement.Add("Unknown Line: \"" + line[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// member sections
        /// </summary>
        private static void CreateMemberSections(member_section_base[] section, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            // Local helper that returns the JavaScript literal for shear deactivation. It returns
            // "true" only when the flag was specified in the input and also set. In every other
            // case it returns "false", so an unspecified flag counts as not deactivated.
            static string shear_deactivated(bool deactivated_specifield, bool deactivated)
            {
                string tmp = "false";

                if (deactivated_specifield)
                {
                    if (deactivated)
                    {
                        tmp = "true";
                    }
                }

                return tmp;
            }

            // Only member_section_properties is translated. Other section kinds are reported and
            // leave only their create call in the script.
            if (section != null)
            {
                List_lines.Add("//Member section");

                for (int i = 0; i < section.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    // Member sections are written as "sections" objects in the script, for example
                    // sections.create(2); followed by lines prefixed with "sections[2].".
                    help = "sections[" + section[i].id.ToString() + "].";
                    str = str + "sections.create(" + section[i].id.ToString() + ");" + Environment.NewLine;

                    switch (section[i])
                    {
                        case member_section_properties tmp:

                            // The shear flag is turned into "true" or "false" before the call.
                            // WriteSectionProperties then compares that string to decide whether
                            // the two shear areas are written.
                            WriteSectionProperties(ref str, help, tmp.axial_area, shear_deactivated(tmp.shear_deactivationSpecified, tmp.shear_deactivation), tmp.area_shear_u, tmp.area_shear_v, tmp.material, tmp.moment_of_bending_u, tmp.moment_of_bending_v, tmp.moment_of_inertia_torsion, tmp.depth_for_temperature_load, tmp.width_for_temperature_load);

                            break;

                        default:
                            List_no_implement.Add("Unknown MemberSection: \"" + section[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }


        /// <summary>
        /// surface sections
        /// </summary>
        private static void CreateSurfaceSections(surface_section_base[] section, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (section != null)
            {
                List_lines.Add("//Surface section");

                for (int i = 0; i < section.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    // Surface sections become "thicknesses" objects in the script. Id 2, for
                    // example, gives thicknesses.create(2); and the prefix "thicknesses[2].",
                    // which surfaces later refer to through their thickness field.
                    help = "thicknesses[" + section[i].id.ToString() + "].";
                    str = str + "thicknesses.create(" + section[i].id.ToString() + ");" + Environment.NewLine;

                    // The material line is written only when the optional material was set in the
                    // input. It is written before the type-specific lines, for every section type,
                    // including unknown ones.
                    if (section[i].materialSpecified)
                    {
                        str = str + help + "material = " + section[i].material.ToString() + ";" + Environment.NewLine;
                    }

                    switch (section[i])
                    {
                        case surface_section_uniform tmp:
                            // A uniform section writes one type constant and one thickness value.
                            str += help + "type = thicknesses.TYPE_UNIFORM;" + Environment.NewLine;
                            str += help + "uniform_thickness = " + tmp.thickness.ToString() + ";" + Environment.NewLine;
                            break;

                        case surface_section_variable tmp:
                            str += help + "type = thicknesses.TYPE_VARIABLE_THREE_NODES;" + Environment.NewLine;

                            // Writes numbered node and thickness pairs starting at 1. The loop
                            // follows the length of definition_nodes, so thicknesses must have at
                            // least as many entries. For example, nodes {3,5,8} with thicknesses
                            // {0.2,0.25,0.3} give node_1 = 3 and thickness_1 = 0.2 through node_3
                            // = 8 and thickness_3 = 0.3.
                            for (int j = 0; j < tmp.definition_nodes.Length; j++)
                            {
                                str += help + "node_" + (j + 1).ToString() + " = " + tmp.definition_nodes[j].ToString() + ";" + Environment.NewLine;
                                str += help + "thickness_" + (j + 1).ToString() + " = " + tmp.thicknesses[j].ToString() + ";" + Environment.NewLine;
                            }

                            break;

                        case surface_section_variable_direction tmp:
                            str += help + "type = thicknesses.TYPE_VARIABLE_TWO_NODES_AND_DIRECTION;" + Environment.NewLine;

                            // The same numbered pairing as the three-node variant, followed by a
                            // single direction line.
                            for (int j = 0; j < tmp.definition_nodes.Length; j++)
                            {
                                str += help + "node_" + (j + 1).ToString() + " = " + tmp.definition_nodes[j].ToString() + ";" + Environment.NewLine;
                                str += help + "thickness_" + (j + 1).ToString() + " = " + tmp.thicknesses[j].ToString() + ";" + Environment.NewLine;
                            }

                            // Maps the X, Y and Z directions to the small-axis direction
                            // constants. Any other enum value writes no direction line and is not
                            // reported.
                            switch (tmp.direction)
                            {
                                case plate_thickness_direction.X:
                                    str += help + "direction = thicknesses.THICKNESS_DIRECTION_IN_SMALL_X;" + Environment.NewLine;
                                    break;
                                case plate_thickness_direction.Y:
                                    str += help + "direction = thicknesses.THICKNESS_DIRECTION_IN_SMALL_Y;" + Environment.NewLine;
                                    break;
                                case plate_thickness_direction.Z:
                                    str += help + "direction = thicknesses.THICKNESS_DIRECTION_IN_SMALL_Z;" + Environment.NewLine;
                                    break;
                            }
                            break;

                        case surface_section_variable_circle tmp:
                            str += help + "type = thicknesses.TYPE_VARIABLE_CIRCLE;" + Environment.NewLine;

                            str += help + "thickness_circle_center = " + tmp.center_circle?.ToString() + ";" + Environment.NewLine;
                            str += help + "thickness_circle_line = " + tmp.thickness_center.ToString() + ";" + Environment.NewLine;
                            break;

                        case surface_section_stiffness_matrix tmp:
                            // A stiffness matrix section defines its self weight directly, taking
                            // the value from self_thickness. The matrix entries follow as
                            // individual D fields.
                            str += help + "type = thicknesses.TYPE_STIFFNESS_MATRIX;" + Environment.NewLine;
                            str += help + "self_weight_definition_type = thicknesses.SELF_WEIGHT_DEFINED_VIA_WEIGHT;" + Environment.NewLine;
                            str += help + "self_weight = " + tmp.self_thickness.ToString() + ";" + Environment.NewLine;

                            // The matrix entries are written block by block: D11 to D33, then D44
                            // to D55, then D66 to D88. The off-block entries D16 to D38 follow,
                            // and the rotation comes last.
                            str += help + "D11 = " + tmp.stiffness_matrix.d11.ToString() + ";" + Environment.NewLine;
                            str += help + "D12 = " + tmp.stiffness_matrix.d12.ToString() + ";" + Environment.NewLine;
                            str += help + "D13 = " + tmp.stiffness_matrix.d13.ToString() + ";" + Environment.NewLine;
                            str += help + "D22 = " + tmp.stiffness_matrix.d22.ToString() + ";" + Environment.NewLine;
                            str += help + "D23 = " + tmp.stiffness_matrix.d23.ToString() + ";" + Environment.NewLine;
                            str += help + "D33 = " + tmp.stiffness_matrix.d33.ToString() + ";" + Environment.NewLine;

                            str += help + "D44 = " + tmp.stiffness_matrix.d44.ToString() + ";" + Environment.NewLine;
                            str += help + "D45 = " + tmp.stiffness_matrix.d45.ToString() + ";" + Environment.NewLine;
                            str += help + "D55 = " + tmp.stiffness_matrix.d55.ToString() + ";" + Environment.NewLine;
                            str += help + "D66 = " + tmp.stiffness_matrix.d66.ToString() + ";" + Environment.NewLine;
                            str += help + "D67 = " + tmp.stiffness_matrix.d67.ToString() + ";" + Environment.NewLine;
                            str += help + "D68 = " + tmp.stiffness_matrix.d68.ToString() + ";" + Environment.NewLine;
                            str += help + "D77 = " + tmp.stiffness_matrix.d77.ToString() + ";" + Environment.NewLine;
                            str += help + "D78 = " + tmp.stiffness_matrix.d78.ToString() + ";" + Environment.NewLine;
                            str += help + "D88 = " + tmp.stiffness_matrix.d88.ToString() + ";" + Environment.NewLine;

                            str += help + "D16 = " + tmp.stiffness_matrix.d16.ToString() + ";" + Environment.NewLine;
                            str += help + "D17 = " + tmp.stiffness_matrix.d17.ToString() + ";" + Environment.NewLine;
                            str += help + "D18 = " + tmp.stiffness_matrix.d18.ToString() + ";" + Environment.NewLine;
                            str += help + "D27 = " + tmp.stiffness_matrix.d27.ToString() + ";" + Environment.NewLine;
                            str += help + "D28 = " + tmp.stiffness_matrix.d28.ToString() + ";" + Environment.NewLine;
                            str += help + "D38 = " + tmp.stiffness_matrix.d38.ToString() + ";" + Environment.NewLine;

                            // rotation_z_axis from the input becomes rotation_beta in the script.
                            str += help + "rotation_beta = " + tmp.stiffness_matrix.rotation_z_axis.ToString() + ";" + Environment.NewLine;
                            break;



                        default:
                            // Unknown section types keep their create call and the optional
                            // material line, but get no type.
                            List_no_implement.Add("Unknown Surface Section: \"" + section[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }



        /// <summary>
        /// member
        /// </summary>
        private static void CreateMembers(member_base[]? member, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (member != null)
            {
                List_lines.Add("//member");
                // Collects, for each support id, the ids of the beams that reference it, so the
                // assignment of members to each member support can be written once after all
                // members exist. For example, beams 1 and 3 with subsoil 2 give the entry 2 → [1,
                // 3].
                Dictionary<UInt32,List<UInt32>> member_supports = new Dictionary<UInt32, List<UInt32>>();
                for (int i = 0; i < member.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    // Every member, whatever its type, gets its create call and its line reference
                    // before the type switch, so unknown members still appear in the script with a
                    // line.
                    str = str + "members.create(" + member[i].id.ToString() + ");" + Environment.NewLine;
                    help = "members[" + member[i].id.ToString() + "].";
                    str = str + help + "line = " + member[i].line.ToString() + ";" + Environment.NewLine;

                    switch (member[i])
                    {
                        // Only beams are translated. Each beam gets a uniform section
                        // distribution, with section_start as its only section reference.
                        case member_type_beam tmp:

                            str = str + help + "type = members.TYPE_BEAM;" + Environment.NewLine;
                            str = str + help + "section_distribution_type = members.SECTION_DISTRIBUTION_TYPE_UNIFORM;" + Environment.NewLine;
                            // The section id refers to a sections object written earlier by
                            // CreateMemberSections, which TryCreate calls before this step.
                            str = str + help + "section_start = " + tmp.section.ToString() + ";" + Environment.NewLine;

                            // Hinges and eccentricities are optional and written only when their
                            // Specified flag is set. The ids are written as given, with no check
                            // that such objects exist in the script.
                            if (tmp.start_hingeSpecified)
                            {
                                str = str + help + "member_hinge_start = " + tmp.start_hinge.ToString() + ";" + Environment.NewLine;
                            }

                            if (tmp.end_hingeSpecified)
                            {
                                str = str + help + "member_hinge_end = " + tmp.end_hinge.ToString() + ";" + Environment.NewLine;
                            }

                            if (tmp.start_eccentricitySpecified)
                            {
                                str = str + help + "member_eccentricity_start = " + tmp.start_eccentricity.ToString() + ";" + Environment.NewLine;
                            }

                            if (tmp.end_eccentricitySpecified)
                            {
                                str = str + help + "member_eccentricity_end = " + tmp.end_eccentricity.ToString() + ";" + Environment.NewLine;
                            }

                            // A specified subsoil writes the support reference on the member and
                            // also records the member under that support id for the part_2 block
                            // below.
                            if (tmp.subsoilSpecified)
                            {
                                str = str + help + "support = " + tmp.subsoil.ToString() + ";" + Environment.NewLine;

                                // Groups members by support id. The first member for an id creates
                                // its list and later ones append to it, so a support used by
                                // several beams gets one entry that lists all of them.
                                if (member_supports.ContainsKey(tmp.subsoil))
                                {
                                    member_supports[tmp.subsoil].Add(tmp.id);
                                }
                                else
                                {
                                    member_supports.Add(tmp.subsoil, new List<uint>() { tmp.id });
                                }
                            }
                            break;

                        default:
                            List_no_implement.Add("Unknown Member: \"" + member[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }

                // Runs only when at least one beam had a subsoil. The block is one list entry of
                // member_supports[id].members assignments, placed after all members so every
                // listed member already exists. For example, {2 → [1, 3]} writes
                // member_supports[2].members = "1, 3";.
                if (member_supports.Count > 0)
                {
                    string str_1 = string.Empty;
                    str_1 = "//Member support part_2" + System.Environment.NewLine;
                    foreach (uint id in member_supports.Keys)
                    {
                        str_1 += "member_supports[" + id.ToString() + "].members = " + CommonFunctions.write_array(member_supports[id].ToArray()) + System.Environment.NewLine;
                    }

                    List_lines.Add(str_1);
                }
            }
        }

        /// <summary>
        /// member eccentricity
        /// </summary>
        private static void CreateMemberEccentricities(member_eccentricity_base[]? ecc, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (ecc != null)
            {
                List_lines.Add("//Member Excentricity");

                for (int i = 0; i < ecc.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    // Eccentricities are created by input id, so beams can refer to them through
                    // member_eccentricity_start and member_eccentricity_end.
                    str = str + "member_eccentricities.create(" + ecc[i].id.ToString() + ");" + Environment.NewLine;
                    help = "member_eccentricities[" + ecc[i].id.ToString() + "].";

                    // Components start at zero because a new double array is zero-filled, so an
                    // unspecified x, y or z is written as 0. For example, a local eccentricity
                    // with only z = 0.1 writes offset_x = 0, offset_y = 0 and offset_z = 0.1.
                    double[] eccentricity = new double[3];

                    switch (ecc[i])
                    {
                        case member_eccentricity_local tmp:
                            // The coordinate-system value carries its own semicolon and newline
                            // because WriteEccentricity appends it without a terminator.
                            help_2 = ("member_eccentricities.COORDINATE_SYSTEM_TYPE_LOCAL;" + Environment.NewLine);

                            if (tmp.xSpecified)
                            {
                                eccentricity[0] = tmp.x;
                            }

                            if (tmp.ySpecified)
                            {
                                eccentricity[1] = tmp.y;
                            }

                            if (tmp.zSpecified)
                            {
                                eccentricity[2] = tmp.z;
                            }

                            WriteEccentricity(ref str, help, eccentricity, help_2);
                            break;

                        case member_eccentricity_global tmp:

                            // The global variant writes the literal 1 as the coordinate system
                            // value instead of a named constant.
                            help_2 = ("1;" + Environment.NewLine);

                            if (tmp.xSpecified)
                            {
                                eccentricity[0] = tmp.x;
                            }

                            if (tmp.ySpecified)
                            {
                                eccentricity[1] = tmp.y;
                            }

                            if (tmp.zSpecified)
                            {
                                eccentricity[2] = tmp.z;
                            }

                            WriteEccentricity(ref str, help, eccentricity, help_2);

                            break;

                        default:
                            List_no_implement.Add("Unknown Member Eccentricity: \"" + ecc[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }



        /// <summary>
        /// nodal support
        /// </summary>
        private static void CreateNodalSupports(nodal_supports? sup, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            // Both the container and its nodal_support array may be null, and either one skips the
            // whole section, including the header.
            if (sup != null)
            {
                if (sup.nodal_support != null)
                {
                    List_lines.Add("//Nodal Support");
                    for (int i = 0; i < sup.nodal_support.Length; i++)
                    {
                        string str = string.Empty;
                        string help = string.Empty;
                        string fail = string.Empty;


                        // support_type and support_number are passed separately to
                        // write_spring_base, which joins them, for example nodal_supports + [3] +
                        // .spring_x.
                        string support_type = "nodal_supports";
                        string support_number = "[" + sup.nodal_support[i].id.ToString() + "]";

                        str = str + support_type + ".create(" + sup.nodal_support[i].id.ToString() + ");" + Environment.NewLine;
                        // The node list is written for every support before its type is known, as
                        // a quoted id list.
                        str = str + support_type + support_number + ".nodes = " + CommonFunctions.write_array(sup.nodal_support[i].nodes) + Environment.NewLine;

                        switch (sup.nodal_support[i])
                        {
                            // Only the general support is translated. Each of the six degrees of
                            // freedom is optional, and a null direction writes no lines at all.
                            case nodal_support_general tmp:

                                if (tmp.x != null)
                                {
                                    // Translations map to spring_x, spring_y and spring_z, and
                                    // rotations to rotational_restraint_x, _y and _z. Passing true
                                    // adds a NONLINEARITY_TYPE_NONE line after each value.
                                    help = "spring_x";
                                    CommonFunctions.write_spring_base(ref str, support_type, support_number, tmp.x, help, ref fail, true);
                                }

                                if (tmp.y != null)
                                {
                                    help = "spring_y";
                                    CommonFunctions.write_spring_base(ref str, support_type, support_number, tmp.y, help, ref fail, true);
                                }

                                if (tmp.z != null)
                                {
                                    help = "spring_z";
                                    CommonFunctions.write_spring_base(ref str, support_type, support_number, tmp.z, help, ref fail, true);
                                }

                                if (tmp.phi_x != null)
                                {
                                    help = "rotational_restraint_x";
                                    CommonFunctions.write_spring_base(ref str, support_type, support_number, tmp.phi_x, help, ref fail, true);
                                }

                                if (tmp.phi_y != null)
                                {
                                    help = "rotational_restraint_y";
                                    CommonFunctions.write_spring_base(ref str, support_type, support_number, tmp.phi_y, help, ref fail, true);
                                }

                                if (tmp.phi_z != null)
                                {
                                    help = "rotational_restraint_z";
                                    CommonFunctions.write_spring_base(ref str, support_type, support_number, tmp.phi_z, help, ref fail, true);
                                }


                                break;

                            // Other nodal support types get only their create and nodes lines, and
                            // nothing is reported for them.
                            default:
                                break;

                        }

                        // fail holds at most one message per support. write_spring_base replaces
                        // it, so when several directions use unsupported spring types, only the
                        // last one reaches the list.
                        if (fail != string.Empty)
                        {
                            List_no_implement.Add(fail);
                        }

                        List_lines.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// line supports
        /// </summary>
        private static void CreateLineSupports(line_support_base[]? sup, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (sup != null)
            {

                List_lines.Add("//Line Support");
                for (int i = 0; i < sup.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string fail = string.Empty;


                    // Line supports use the same spring helper and direction names as nodal
                    // supports but need no type switch, because the spring fields are read from
                    // the base type.
                    string support_type = "line_supports";
                    string support_number = "[" + sup[i].id.ToString() + "]";

                    str = str + support_type + ".create(" + sup[i].id.ToString() + ");" + Environment.NewLine;
                    // The supported line ids are written as a quoted list, for example lines {4,
                    // 5} on support 1 give line_supports[1].lines = "4, 5";.
                    str = str + support_type + support_number + ".lines = " + CommonFunctions.write_array(sup[i].lines) + Environment.NewLine;

                    if (sup[i].x != null)
                    {
                        help = "spring_x";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].x, help, ref fail, true);
                    }

                    if (sup[i].y != null)
                    {
                        help = "spring_y";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].y, help, ref fail, true);
                    }

                    if (sup[i].z != null)
                    {
                        help = "spring_z";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].z, help, ref fail, true);
                    }

                    if (sup[i].phi_x != null)
                    {
                        help = "rotational_restraint_x";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].phi_x, help, ref fail, true);
                    }

                    if (sup[i].phi_y != null)
                    {
                        help = "rotational_restraint_y";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].phi_y, help, ref fail, true);
                    }

                    if (sup[i].phi_z != null)
                    {
                        help = "rotational_restraint_z";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].phi_z, help, ref fail, true);
                    }

                    if (fail != string.Empty)
                    {
                        List_no_implement.Add(fail);
                    }

                    List_lines.Add(str);

                }
            }
        }

        /// <summary>
        /// member supports
        /// </summary>
        private static void CreateMemberSupports(member_subsoil_type[]? sup, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (sup != null)
            {
                // The header marks part 1. This step creates the member supports and their
                // springs, and CreateMembers later writes which members use each support, so this
                // step must run before CreateMembers.
                List_lines.Add("//Member Support part_1");

                for (int i = 0; i < sup.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string fail = string.Empty;


                    string support_type = "member_supports";
                    string support_number = "[" + sup[i].id.ToString() + "]";

                    str = str + support_type + ".create(" + sup[i].id.ToString() + ");" + Environment.NewLine;


                    if (sup[i].translation_x != null)
                    {
                        help = "spring_translation_x";
                        // Member supports pass false, so no _nonlinearity lines are written for
                        // any of their springs.
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].translation_x, help, ref fail, false);
                    }

                    if (sup[i].translation_y != null)
                    {
                        help = "spring_translation_y";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].translation_y, help, ref fail, false);
                    }

                    if (sup[i].translation_z != null)
                    {
                        help = "spring_translation_z";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].translation_z, help, ref fail, false);
                    }

                    if (sup[i].phi_x != null)
                    {
                        // The rotation about x is written to the single spring_rotation field.
                        help = "spring_rotation";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].phi_x, help, ref fail, false);
                    }

                    if (sup[i].shear_x != null)
                    {
                        help = "spring_shear_x";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].shear_x, help, ref fail, false);
                    }

                    if (sup[i].shear_y != null)
                    {
                        help = "spring_shear_y";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].shear_y, help, ref fail, false);
                    }

                    if (sup[i].shear_z != null)
                    {
                        help = "spring_shear_z";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].shear_z, help, ref fail, false);
                    }

                    if (fail != string.Empty)
                    {
                        List_no_implement.Add(fail);
                    }

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// surface supports
        /// </summary>
        private static void CreateSurfaceSupports(surface_subsoil_type[]? sup, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (sup != null)
            {

                List_lines.Add("//Surface Support");
                for (int i = 0; i < sup.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string fail = string.Empty;


                    // Surface supports also pass false. Their translation and shear fields keep
                    // the input's names without a spring_ prefix.
                    string support_type = "surface_supports";
                    string support_number = "[" + sup[i].id.ToString() + "]";

                    str = str + support_type + ".create(" + sup[i].id.ToString() + ");" + Environment.NewLine;


                    if (sup[i].translation_x != null)
                    {
                        help = "translation_x";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].translation_x, help, ref fail, false);
                    }

                    if (sup[i].translation_y != null)
                    {
                        help = "translation_y";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].translation_y, help, ref fail, false);
                    }

                    if (sup[i].translation_z != null)
                    {
                        help = "translation_z";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].translation_z, help, ref fail, false);
                    }

                    if (sup[i].shear_xz != null)
                    {
                        help = "shear_xz";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].shear_xz, help, ref fail, false);
                    }

                    if (sup[i].shear_yz != null)
                    {
                        help = "shear_yz";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, sup[i].shear_yz, help, ref fail, false);
                    }

                    if (fail != string.Empty)
                    {
                        List_no_implement.Add(fail);
                    }

                    List_lines.Add(str);

                }
            }
        }

        /// <summary>
        /// member hinges
        /// </summary>
        private static void CreateMemberHinges(member_hinge_type[]? hinge, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (hinge != null)
            {

                List_lines.Add("//Member hinge");
                for (int i = 0; i < hinge.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string fail = string.Empty;

                    // Hinges reuse the spring helper. Each released translation or rotation is
                    // written as a spring value or a rigid constant, and the coordinate system is
                    // always set to local.
                    string support_type = "member_hinges";
                    string support_number = "[" + hinge[i].id.ToString() + "]";

                    str = str + support_type + ".create(" + hinge[i].id.ToString() + ");" + Environment.NewLine;
                    str = str + support_type + support_number + ".coordinate_system = member_hinges.COORDINATE_SYSTEM_TYPE_LOCAL;";

                    if (hinge[i].x != null)
                    {
                        // x, y and z map to the axial and shear releases n, vy and vz. phi_x,
                        // phi_y and phi_z map to the moment releases mt, my and mz, each with a
                        // NONLINEARITY_TYPE_NONE line.
                        help = "axial_release_n";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, hinge[i].x, help, ref fail, true);
                    }

                    if (hinge[i].y != null)
                    {
                        help = "axial_release_vy";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, hinge[i].y, help, ref fail, true);
                    }

                    if (hinge[i].z != null)
                    {
                        help = "axial_release_vz";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, hinge[i].z, help, ref fail, true);
                    }

                    if (hinge[i].phi_x != null)
                    {
                        help = "moment_release_mt";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, hinge[i].phi_x, help, ref fail, true);
                    }

                    if (hinge[i].phi_y != null)
                    {
                        help = "moment_release_my";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, hinge[i].phi_y, help, ref fail, true);
                    }

                    if (hinge[i].phi_z != null)
                    {
                        help = "moment_release_mz";
                        CommonFunctions.write_spring_base(ref str, support_type, support_number, hinge[i].phi_z, help, ref fail, true);
                    }

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// member nonlinearities
        /// </summary>
        private static void CreateMemberNonlinearities(member_nonlinearity_base[]? nonlin, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (nonlin != null)
            {

                List_lines.Add("//Member nonlinearities");

                for (int i = 0; i < nonlin.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    help = "member_nonlinearities[" + nonlin[i].id.ToString() + "].";

                    str = str + "member_nonlinearities.create(" + nonlin[i].id.ToString() + ");" + Environment.NewLine;


                    switch (nonlin[i])
                    {
                        case member_nonlinearity_tearing tmp:

                            // Negative infinity in n_c marks a tension-side nonlinearity, and a
                            // finite n_c marks compression. A zero limit then means failure;
                            // otherwise the member tears at that force. For example, n_c = -∞ with
                            // n_t = 0 gives FAILURE_IF_TENSION, n_c = -∞ with n_t = 50 gives
                            // TEARING_IF_TENSION with tension_force = 50, and n_c = -30 gives
                            // TEARING_IF_COMPRESSION with compression_force = -30.
                            if (double.IsNegativeInfinity(tmp.n_c))
                            {
                                if (tmp.n_t == 0)
                                {
                                    str += help + "type = member_nonlinearities.TYPE_FAILURE_IF_TENSION;" + Environment.NewLine;
                                }
                                else
                                {
                                    str += help + "type = member_nonlinearities.TYPE_TEARING_IF_TENSION;" + Environment.NewLine;
                                    // The tension limit is written exactly as given, sign
                                    // included.
                                    str += help + "tension_force = " + tmp.n_t.ToString() + ";" + Environment.NewLine;

                                }
                            }
                            else
                            {
                                if (tmp.n_c == 0)
                                {
                                    str += help + "type = member_nonlinearities.TYPE_FAILURE_IF_COMPRESSION;" + Environment.NewLine;
                                }
                                else
                                {
                                    // The compression limit is also written with its input sign.
                                    // Negative infinity never reaches this branch.
                                    str += help + "type = member_nonlinearities.TYPE_TEARING_IF_COMPRESSION;" + Environment.NewLine;
                                    str += help + "compression_force = " + tmp.n_c.ToString() + ";" + Environment.NewLine;

                                }
                            }
                            break;

                        case member_nonlinearity_yielding tmp:

                            // Yielding uses the same infinity test but has no zero-limit case. The
                            // finite limit is always written as the yield force.
                            if (double.IsNegativeInfinity(tmp.n_c))
                            {
                                str += help + "type = member_nonlinearities.TYPE_YIELDING_IF_TENSION;" + Environment.NewLine;
                                str += help + "tension_force = " + tmp.n_t.ToString() + ";" + Environment.NewLine;
                            }
                            else
                            {
                                str += help + "type = member_nonlinearities.TYPE_YIELDING_IF_COMPRESSION;" + Environment.NewLine;
                                str += help + "compression_force = " + tmp.n_c.ToString() + ";" + Environment.NewLine;
                            }
                            break;

                        case member_nonlinearity_slippage tmp:

                            // Slippage tests u_c instead of n_c and writes u_t or u_c as the force
                            // value.
                            if (double.IsNegativeInfinity(tmp.u_c))
                            {
                                str += help + "type = member_nonlinearities.TYPE_FAILURE_IF_TENSION_WITH_SLIPPAGE;" + Environment.NewLine;
                                str += help + "tension_force = " + tmp.u_t.ToString() + ";" + Environment.NewLine;
                            }
                            else
                            {
                                str += help + "type = member_nonlinearities.TYPE_FAILURE_IF_COMPRESSION_WITH_SLIPPAGE;" + Environment.NewLine;
                                str += help + "compression_force = " + tmp.u_c.ToString() + ";" + Environment.NewLine;
                            }
                            break;

                        default:
                            List_no_implement.Add("Unknown Member nonlinearities: \"" + nonlin[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }



        /// <summary>
        /// openings
        /// </summary>
        private static void CreateOpenings(opening_base[]? open, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (open != null)
            {
                List_lines.Add("//Opening");

                for (int i = 0; i < open.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;
                    string help_2 = string.Empty;

                    // Only surface openings are translated. Each becomes its create call plus the
                    // quoted list of its boundary lines.
                    help = "openings[" + open[i].id.ToString() + "].";
                    str = str + "openings.create(" + open[i].id.ToString() + ");" + Environment.NewLine;

                    switch (open[i])
                    {
                        case opening_surface tmp:
                            str += help + "boundary_lines = " + CommonFunctions.write_array(tmp.lines) + Environment.NewLine;
                            break;

                        default:
                            List_no_implement.Add("Unknown Opening: \"" + open[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// surfaces
        /// </summary>
        private static void CreateSurfaces(surfaces? surfaces, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (surfaces != null)
            {
                if (surfaces.surface != null)
                {
                    surface_base[] surface = surfaces.surface;

                    List_lines.Add("//Surface");

                    Dictionary<UInt32, List<UInt32>> surface_supports = new Dictionary<UInt32, List<UInt32>>();
                    for (int i = 0; i < surface.Length; i++)
                    {
                        string str = string.Empty;
                        string help = string.Empty;
                        string help_2 = string.Empty;

                        str = str + "surfaces.create(" + surface[i].id.ToString() + ");" + Environment.NewLine;
                        help = "surfaces[" + surface[i].id.ToString() + "].";

                        // Automatic detection is turned off, so a surface contains only the
                        // integrated nodes, lines and openings listed below. Each of those lists
                        // is written only when present in the input.
                        str = str + help + "auto_detection_of_integrated_objects = false;" + Environment.NewLine;
                        // Boundary lines come from the geometry definition, which is dereferenced
                        // for every surface before its geometry type is checked.
                        str = str + help + "boundary_lines = " + CommonFunctions.write_array(surface[i].geometry_definition.definition_lines) + Environment.NewLine;

                        if (surface[i].integrated_nodes != null)
                        {
                            str = str + help + "integrated_nodes = " + CommonFunctions.write_array(surface[i].integrated_nodes) + Environment.NewLine;
                        }

                        if (surface[i].integrated_lines != null)
                        {
                            // Integrated lines and openings are quoted id lists in the same format
                            // as the boundary lines.
                            str = str + help + "integrated_lines = " + CommonFunctions.write_array(surface[i].integrated_lines) + Environment.NewLine;
                        }

                        if (surface[i].integrated_openings != null)
                        {
                            str = str + help + "integrated_openings = " + CommonFunctions.write_array(surface[i].integrated_openings) + Environment.NewLine;
                        }

                        // The geometry is chosen from the geometry_definition object's type. A
                        // type not listed here writes no geometry line and is not reported.
                        switch (surface[i].geometry_definition)
                        {

                            case surface_general_geometry_definition tmp:
                                str = str + help + "geometry = surfaces.GEOMETRY_PLANE;" + Environment.NewLine;

                                break;

                            case surface_quadrangle_geometry_definition tmp:
                                str = str + help + "geometry = surfaces.GEOMETRY_QUADRANGLE;" + Environment.NewLine;

                                break;

                            case surface_nurbs_geometry_definition tmp:
                                str = str + help + "geometry = surfaces.GEOMETRY_NURBS;" + Environment.NewLine;

                                // Each NURBS control point j, counting from 0, writes its
                                // coordinates and its weight into nurbs_control_points[j][1]. The
                                // second index is always 1.
                                for (int j = 0; j < tmp.control_point_nurbs.Length; j++)
                                {
                                    str = str + help + "nurbs_control_points[" + j.ToString() + "][1].coordinates = $V(["
                                        + tmp.control_point_nurbs[j].x.ToString() + ", "
                                        + tmp.control_point_nurbs[j].y.ToString() + ", "
                                        + tmp.control_point_nurbs[j].z.ToString() + "]);" + Environment.NewLine;

                                    str = str + help + "nurbs_control_points[" + j.ToString() + "][1].weight = "
                                        + tmp.control_point_nurbs[j].weight.ToString() + ";" + Environment.NewLine;
                                }
                                break;
                        }

                        // The surface type is chosen from the surface object's own type,
                        // independent of the geometry switch above.
                        switch (surface[i])
                        {
                            case surface_type_standard tmp:
                                str += help + "type = surfaces.TYPE_STANDARD;" + Environment.NewLine;
                                // A standard surface refers to its thickness by section id, which
                                // CreateSurfaceSections has already written as thicknesses[id].
                                str += help + "thickness = " + tmp.section.ToString() + ";" + Environment.NewLine;

                                if (tmp.eccentricitySpecified)
                                {
                                    str += help + "eccentricity = " + tmp.eccentricity.ToString() + ";" + Environment.NewLine;
                                }

                                // The support id refers to a surface support created earlier by
                                // CreateSurfaceSupports.
                                if (tmp.subsoilSpecified)
                                {
                                    str += help + "support = " + tmp.subsoil.ToString() + ";" + Environment.NewLine;
                                }

                                break;

                            case surface_type_for_modelling tmp:
                                // A surface without thickness writes no thickness or eccentricity,
                                // only an optional support.
                                str += help + "type = surfaces.TYPE_WITHOUT_THICKNESS;" + Environment.NewLine;

                                if (tmp.subsoilSpecified)
                                {
                                    str += help + "support = " + tmp.subsoil.ToString() + ";" + Environment.NewLine;
                                }

                                break;

                            // A rigid surface writes no thickness but may still have an
                            // eccentricity and a support.
                            case surface_type_rigid tmp:
                                str += help + "type = surfaces.TYPE_RIGID;" + Environment.NewLine;

                                if (tmp.eccentricitySpecified)
                                {
                                    str += help + "eccentricity = " + tmp.eccentricity.ToString() + ";" + Environment.NewLine;
                                }

                                if (tmp.subsoilSpecified)
                                {
                                    str += help + "support = " + tmp.subsoil.ToString() + ";" + Environment.NewLine;
                                }

                                break;

                            // Unknown surface types keep their create call, boundary and
                            // integrated lists and geometry, but get no type.
                            default:
                                List_no_implement.Add("Unknown Surfaces: \"" + surface[i].GetType().ToString() + "\"!");
                                break;
                        }

                        List_lines.Add(str);
                    }

                    if (surface_supports.Count > 0)
                    {
                        string str_1 = string.Empty;
                        str_1 = "//Surface support part_2" + System.Environment.NewLine;
                        foreach (uint id in surface_supports.Keys)
                        {
                            str_1 += "surface_supports[" + id.ToString() + "].surfacess = " + CommonFunctions.write_array(surface_supports[id].ToArray()) + System.Environment.NewLine;
                        }

                        List_lines.Add(str_1);
                    }
                }
            }
        }

        /// <summary>
        /// solids
        /// </summary>
        private static void CreateSolids(solids? solids, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (solids != null)
            {
                if (solids.solid != null)
                {
                    List_lines.Add("//Solid");

                    for (int i = 0; i < solids.solid.Length; i++)
                    {
                        string str = string.Empty;
                        string help = string.Empty;
                        string help_2 = string.Empty;

                        // Solids are bounded by the listed surfaces, which are written before the
                        // type switch.
                        help = "solids[" + solids.solid[i].id.ToString() + "].";
                        str = str + "solids.create(" + solids.solid[i].id.ToString() + ");" + Environment.NewLine;
                        str += help + "boundary_surfaces = " + CommonFunctions.write_array(solids.solid[i].definition_surfaces) + Environment.NewLine;

                        switch (solids.solid[i])
                        {
                            case solid_type_standard tmp:
                                // A standard solid takes its material id directly, with no
                                // thickness object in between.
                                str += help + "material = " + tmp.material.ToString() + ";" + Environment.NewLine;
                                str += help + "type = solids.TYPE_STANDARD;" + Environment.NewLine;

                                break;

                            default:
                                List_no_implement.Add("Unknown Solid: \"" + solids.solid[i].GetType().ToString() + "\"!");
                                break;

                        }


                        List_lines.Add(str);
                    }
                }
            }
        }



        /// <summary>
        /// mesh settings
        /// </summary>
        private static void CreateMeshSettings(solver_inputMesh_settings mesh, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (mesh != null)
            {
                List_lines.Add("//Mesh");

                // Each refinement kind is written by its own step, in the order nodal, line,
                // surface, solid. refinement_settings must not be null when mesh is set, because
                // it is dereferenced directly.
                CreateMeshRefinementNodal(mesh.refinement_settings.nodal_mesh_refinement, ref List_lines, ref List_no_implement);
                CreateMeshRefinementLine(mesh.refinement_settings.line_mesh_refinement, ref List_lines, ref List_no_implement);
                CreateMeshRefinementSurface(mesh.refinement_settings.surface_mesh_refinement, ref List_lines, ref List_no_implement);
                CreateMeshRefinementSolid(mesh.refinement_settings.solid_mesh_refinement, ref List_lines, ref List_no_implement);
            }
        }

        /// <summary>
        /// mesh refinement nodal
        /// </summary>
        private static void CreateMeshRefinementNodal(nodal_mesh_refinement_base[]? refim, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (refim != null)
            {
                List_lines.Add("//Mesh Refinement Nodal");

                for (int i = 0; i < refim.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    // Refinement objects are numbered by position from 1, not by an id from the
                    // input. The third array element, for example, becomes
                    // nodal_mesh_refinements[3].
                    help = "nodal_mesh_refinements[" + (i + 1).ToString() + "].";
                    str = str + "nodal_mesh_refinements.create(" + (i + 1).ToString() + ");" + Environment.NewLine;

                    switch (refim[i])
                    {
                        case nodal_mesh_refinement_circular tmp:
                            str += help + "type = nodal_mesh_refinements.TYPE_CIRCULAR;" + Environment.NewLine;
                            // A circular refinement writes its radius, its inner and outer target
                            // lengths and the nodes it refines.
                            str += help + "circular_radius = " + tmp.radius.ToString() + ";" + Environment.NewLine;
                            str += help + "circular_target_inner_length = " + tmp.inner_finite_element_length.ToString() + ";" + Environment.NewLine;
                            str += help + "circular_target_outer_length = " + tmp.outer_finite_element_length.ToString() + ";" + Environment.NewLine;
                            str += help + "nodes = " + CommonFunctions.write_array(tmp.nodes) + Environment.NewLine;
                            break;

                        // A rectangular refinement writes only its inner target length.
                        case nodal_mesh_refinement_rectangular tmp:
                            str += help + "type = nodal_mesh_refinements.TYPE_RECTANGULAR;" + Environment.NewLine;
                            str += help + "rectangular_target_inner_length = " + tmp.inside_finite_element_length.ToString() + ";" + Environment.NewLine;
                            break;

                        default:
                            List_no_implement.Add("Unknown Mesh Refinement Nodal: \"" + refim.GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// mesh refinement line
        /// </summary>
        private static void CreateMeshRefinementLine(line_mesh_refinement_base[]? refim, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (refim != null)
            {
                List_lines.Add("//Mesh Refinement Line");
                for (int i = 0; i < refim.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    help = "line_mesh_refinements[" + (i + 1).ToString() + "].";
                    str = str + "line_mesh_refinements.create(" + (i + 1).ToString() + ");" + Environment.NewLine;

                    // lines and number_of_layers are written for every line refinement, before the
                    // type is checked.
                    str += help + "lines = " + CommonFunctions.write_array(refim[i].lines) + Environment.NewLine;
                    str += help + "number_of_layers = " + refim[i].layers_count.ToString() + ";" + Environment.NewLine;

                    switch (refim[i])
                    {
                        // A fixed count of elements per line is written as
                        // elements_finite_elements.
                        case line_mesh_refinement_number_of_finite_elements tmp:
                            str += help + "type = line_mesh_refinements.TYPE_ELEMENTS;" + Environment.NewLine;
                            str += help + "elements_finite_elements = " + tmp.number_of_finite_elements.ToString() + ";" + Environment.NewLine;

                            break;

                        case line_mesh_refinement_target_finite_element_length tmp:
                            // A target element length is written as target_length.
                            str += help + "type = line_mesh_refinements.TYPE_LENGTH;" + Environment.NewLine;
                            str += help + "target_length = " + tmp.length.ToString() + ";" + Environment.NewLine;

                            break;

                        case line_mesh_refinement_gradually tmp:
                            // A gradual refinement writes its number of rows.
                            str += help + "type = line_mesh_refinements.TYPE_GRADUAL;" + Environment.NewLine;
                            str += help + "gradual_rows = " + tmp.number_of_rows.ToString() + ";" + Environment.NewLine;

                            break;

                        default:
                            List_no_implement.Add("Unknown Mesh Refinement Line: \"" + refim.GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// mesh refinement surface
        /// </summary>
        private static void CreateMeshRefinementSurface(mesh_refinement_settingsSurface_mesh_refinement[]? refim, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (refim != null)
            {
                List_lines.Add("//Mesh Refinement Surface");
                for (int i = 0; i < refim.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    help = "surface_mesh_refinements[" + (i + 1).ToString() + "].";
                    str = str + "surface_mesh_refinements.create(" + (i + 1).ToString() + ");" + Environment.NewLine;
                    // Surface and solid refinements have no subtypes. Each writes the refined
                    // objects and its average element length as target_length.
                    str += help + "surfaces = " + CommonFunctions.write_array(refim[i].surfaces) + Environment.NewLine;
                    str += help + "target_length = " + refim[i].average_finite_element_length.ToString() + ";" + Environment.NewLine;

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// mesh refinement solid
        /// </summary>
        private static void CreateMeshRefinementSolid(mesh_refinement_settingsSolid_mesh_refinement[]? refim, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (refim != null)
            {
                List_lines.Add("//Mesh Refinement Solid");
                for (int i = 0; i < refim.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    help = "solid_mesh_refinements[" + (i + 1).ToString() + "].";
                    str = str + "solid_mesh_refinements.create(" + (i + 1).ToString() + ");" + Environment.NewLine;
                    str += help + "solids = " + CommonFunctions.write_array(refim[i].solids) + Environment.NewLine;
                    str += help + "target_length = " + refim[i].average_finite_element_length.ToString() + ";" + Environment.NewLine;

                    List_lines.Add(str);
                }
            }
        }



        /// <summary>
        /// loads
        /// </summary>
        private static void CreateLoads(solver_inputLoading load, double acceleration_gravity, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (load != null)
            {
                List_lines.Add("//Loads");

                // Load cases are written before combinations because each combination item refers
                // to a load case id.
                CreateLoadCase(load.load_case, acceleration_gravity, ref List_lines, ref List_no_implement);
                CreateLoadCombination(load.load_combination, ref List_lines, ref List_no_implement);
            }
        }

        /// <summary>
        /// load case
        /// </summary>
        private static void CreateLoadCase(load_case[]? lc, double acceleration_gravity, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (lc != null)
            {
                List_lines.Add("//Load Cases");
                for (int i = 0; i < lc.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    help = "load_cases[" + lc[i].id.ToString() + "].";
                    str = str + "load_cases.create(" + lc[i].id.ToString() + ");" + Environment.NewLine;

                    // Self weight is active whenever the case has an own_load array, and only the
                    // first entry's accelerations are used. The array must not be empty, since
                    // First throws InvalidOperationException on an empty sequence.
                    if (lc[i].own_load != null)
                    {
                        str += help + "self_weight_active = true;" + Environment.NewLine;

                        if (lc[i].own_load.First().a_xSpecified)
                        {
                            // Accelerations are stored as multiples of gravity. For example, a_z =
                            // -9.81 with acceleration_gravity = 9.81 gives self_weight_factor_z =
                            // -1. A gravity of zero makes the double division yield infinity or
                            // NaN.
                            str += help + "self_weight_factor_x = " + (lc[i].own_load.First().a_x / acceleration_gravity).ToString() + ";" + Environment.NewLine;
                        }

                        if (lc[i].own_load.First().a_ySpecified)
                        {
                            str += help + "self_weight_factor_y = " + (lc[i].own_load.First().a_y / acceleration_gravity).ToString() + ";" + Environment.NewLine;
                        }

                        if (lc[i].own_load.First().a_zSpecified)
                        {
                            str += help + "self_weight_factor_z = " + (lc[i].own_load.First().a_z / acceleration_gravity).ToString() + ";" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        str += help + "self_weight_active = false;" + Environment.NewLine;
                    }

                    // The case block is added before its loads, so each case exists in the script
                    // before its nodal and solid loads are created inside it.
                    List_lines.Add(str);

                    // help is passed on as the case's prefix, so loads are created inside the
                    // case, for example load_cases[2].nodal_loads.create(1);.
                    CreateLoadNodal(lc[i].nodal_load, help, ref List_lines, ref List_no_implement);
                    CreateLoadSolid(lc[i].solid_load, help, ref List_lines, ref List_no_implement);
                }
            }
        }

        /// <summary>
        /// load combination
        /// </summary>
        private static void CreateLoadCombination(load_combination[]? lc, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (lc != null)
            {
                List_lines.Add("//Design Situations - pouze pro validní vstup");

                // A single design situation with id 1 is written once, ahead of all combinations,
                // using the fixed type value shown inline. Every combination below is assigned to
                // it.
                List_lines.Add("design_situations.create(1);");
                List_lines.Add("design_situations[1].design_situation_type = 7007/*str_permanent_and_transient_6_10*/;" + Environment.NewLine);

                List_lines.Add("//Load Combination");
                for (int i = 0; i < lc.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;


                    help = "load_combinations[" + lc[i].id.ToString() + "].";
                    str = str + "load_combinations.create(" + lc[i].id.ToString() + ");" + Environment.NewLine;

                    // The user-defined name is switched off and each combination gets design
                    // situation 1.
                    str = str + help + "user_defined_name_enabled = false;" + Environment.NewLine;
                    str = str + help + "design_situation = 1;" + Environment.NewLine;


                    // Items are numbered from 1 in the order of the combination's load_case array,
                    // and each item refers to a case by its ref id.
                    for (int j = 0; j < lc[i].load_case.Length; j++)
                    {
                        str = str + help + "items[" + (j + 1).ToString() + "].load_case = " + lc[i].load_case[j].@ref.ToString() + ";" + Environment.NewLine;

                        // A load case without a specified multiplier enters the combination with
                        // factor 1.
                        double factor = 1;

                        if (lc[i].load_case[j].multiplierSpecified)
                        {
                            factor = lc[i].load_case[j].multiplier;
                        }

                        // The factor is written for every item, as the multiplier or as the
                        // default 1.
                        str = str + help + "items[" + (j + 1).ToString() + "].factor = " + factor.ToString() + ";" + Environment.NewLine;
                    }



                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// nodal load
        /// </summary>
        private static void CreateLoadNodal(nodal_load_base[]? load, string help, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (load != null)
            {

                List_lines.Add("//Nodal Load");
                for (int i = 0; i < load.Length; i++)
                {
                    string str = string.Empty;

                    str = str + help + "nodal_loads.create(" + load[i].id.ToString() + ");" + Environment.NewLine;

                    // load_help nests the load under its case. For example, "load_cases[2]." +
                    // "nodal_loads[5]." gives load_cases[2].nodal_loads[5].
                    string load_help = "nodal_loads[" + load[i].id.ToString() + "].";
                    load_help = help + load_help;

                    str = str + load_help + "nodes = " + CommonFunctions.write_array(load[i].nodes) + Environment.NewLine;

                    switch (load[i])
                    {

                        case nodal_force_moment tmp:

                            str = str + load_help + "load_type = nodal_loads.LOAD_TYPE_COMPONENTS;" + Environment.NewLine;

                            if (tmp.force != null)
                            {
                                // Force components default to 0, and each force entry fills the
                                // slot for its direction, so a later entry for the same direction
                                // replaces an earlier one. For example, X = 10 and Z = -5 give
                                // Vector.create(10,0,-5).
                                double[] force = new double[3];

                                for (int j = 0; j < tmp.force.Length; j++)
                                {
                                    switch (tmp.force[j].direction)
                                    {
                                        // Directions other than X, Y and Z leave all three slots
                                        // unchanged.
                                        case SolverMi.XML.translation_direction.X:
                                            {
                                                force[0] = tmp.force[j].value;
                                                break;
                                            }
                                        case SolverMi.XML.translation_direction.Y:
                                            {
                                                force[1] = tmp.force[j].value;
                                                break;
                                            }
                                        case SolverMi.XML.translation_direction.Z:
                                            {
                                                force[2] = tmp.force[j].value;
                                                break;
                                            }
                                    }
                                }

                                str = str + load_help + "components_force = Vector.create(" + force[0].ToString() + "," + force[1].ToString() + "," + force[2].ToString() + ");" + Environment.NewLine;

                            }

                            if (tmp.moment != null)
                            {
                                // Moments follow the same scheme, with PHI_X, PHI_Y and PHI_Z
                                // filling the three slots of their own vector.
                                double[] moment = new double[3];

                                for (int j = 0; j < tmp.moment.Length; j++)
                                {
                                    switch (tmp.moment[j].direction)
                                    {
                                        case SolverMi.XML.rotation_direction.PHI_X:
                                            {
                                                moment[0] = tmp.moment[j].value;
                                                break;
                                            }
                                        case SolverMi.XML.rotation_direction.PHI_Y:
                                            {
                                                moment[1] = tmp.moment[j].value;
                                                break;
                                            }
                                        case SolverMi.XML.rotation_direction.PHI_Z:
                                            {
                                                moment[2] = tmp.moment[j].value;
                                                break;
                                            }
                                    }
                                }

                                str = str + load_help + "components_moment = Vector.create(" + moment[0].ToString() + "," + moment[1].ToString() + "," + moment[2].ToString() + ");" + Environment.NewLine;

                            }

                            // Eccentricity components are written one by one, and only those that
                            // are specified.
                            if (tmp.eccentricity != null)
                            {
                                if (tmp.eccentricity.xSpecified)
                                {
                                    str = str + load_help + "force_eccentricity_x = " + tmp.eccentricity.x.ToString() + ";" + Environment.NewLine;
                                }

                                if (tmp.eccentricity.ySpecified)
                                {
                                    str = str + load_help + "force_eccentricity_y = " + tmp.eccentricity.y.ToString() + ";" + Environment.NewLine;
                                }

                                if (tmp.eccentricity.zSpecified)
                                {
                                    str = str + load_help + "force_eccentricity_z = " + tmp.eccentricity.z.ToString() + ";" + Environment.NewLine;
                                }
                            }

                            break;

                        case nodal_mass tmp:

                            for (int j = 0; j < tmp.mass.Length; j++)
                            {
                                // The mass and inertia vectors and the flag are created fresh for
                                // every mass entry, so each entry writes its own lines.
                                double[] mass = new double[3];
                                double[] inertia = new double[3];
                                bool mass_moment_of_flag = true;

                                switch (tmp.mass[j].direction)
                                {
                                    // A mass in direction ALL writes a global mass value and
                                    // clears the flag, so no directional vectors are written for
                                    // this entry.
                                    case SolverMi.XML.mass_direction.ALL:
                                        {
                                            mass_moment_of_flag = false;

                                            // The load type is set to mass only in this ALL case.
                                            str = str + load_help + "load_type = nodal_loads.LOAD_TYPE_MASS;" + Environment.NewLine;
                                            str = str + load_help + "mass_global = " + tmp.mass[j].value.ToString() + ";" + Environment.NewLine;

                                            break;
                                        }

                                    case SolverMi.XML.mass_direction.X:
                                        {
                                            mass[0] = tmp.mass[j].value;
                                            break;
                                        }
                                    case SolverMi.XML.mass_direction.Y:
                                        {
                                            mass[1] = tmp.mass[j].value;
                                            break;
                                        }
                                    case SolverMi.XML.mass_direction.Z:
                                        {
                                            mass[2] = tmp.mass[j].value;
                                            break;
                                        }
                                    case SolverMi.XML.mass_direction.PHI_X:
                                        {
                                            inertia[0] = tmp.mass[j].value;
                                            break;
                                        }
                                    case SolverMi.XML.mass_direction.PHI_Y:
                                        {
                                            inertia[1] = tmp.mass[j].value;
                                            break;
                                        }
                                    case SolverMi.XML.mass_direction.PHI_Z:
                                        {
                                            inertia[2] = tmp.mass[j].value;
                                            break;
                                        }

                                }

                                // A directional entry writes the advanced option and both vectors,
                                // with this entry's value in its slot and zeros elsewhere.
                                if (mass_moment_of_flag)
                                {
                                    str = str + load_help + "mass_advanced_options = true;" + Environment.NewLine;
                                    str = str + load_help + "mass = " + "$V([" + mass[0].ToString() + "," + mass[1].ToString() + "," + mass[2].ToString() + "]);" + Environment.NewLine;
                                    str = str + load_help + "mass_moment_of_inertia = " + "$V([" + inertia[0].ToString() + "," + inertia[1].ToString() + "," + inertia[2].ToString() + "]);" + Environment.NewLine;
                                }

                            }

                            break;

                        default:
                            List_no_implement.Add("Unknown Nodal Load: \"" + load[i].GetType().ToString() + "\"!");
                            break;

                    }

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// solid load
        /// </summary>
        private static void CreateLoadSolid(solid_load_base_all[]? load_all, string help, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (load_all != null)
            {
                // Switches on the array's runtime type. A solid_load_base array is translated
                // element by element, and any other array type is reported as a whole.
                switch (load_all)
                {
                    case solid_load_base[] load:
                        List_lines.Add("//Solid Load");
                        for (int i = 0; i < load.Length; i++)
                        {
                            string str = string.Empty;

                            str = str + help + "solid_loads.create(" + load[i].id.ToString() + ");" + Environment.NewLine;

                            // Solid loads are nested under the load case in the same way as nodal
                            // loads.
                            string load_help = help + "solid_loads[" + load[i].id.ToString() + "].";

                            str = str + load_help + "solids = " + CommonFunctions.write_array(load[i].solids) + Environment.NewLine;

                            switch (load[i])
                            {

                                case solid_force tmp:

                                    if (tmp.uniform_force != null)
                                    {
                                        // Each uniform force entry writes its own type, direction
                                        // and magnitude lines, so several entries make the script
                                        // assign these fields repeatedly, in order.
                                        for (int j = 0; j < tmp.uniform_force.Length; j++)
                                        {
                                            str = str + load_help + "load_type = solid_loads.LOAD_TYPE_FORCE;" + Environment.NewLine;

                                            // The three global directions map to constants. Any
                                            // other direction value writes no direction line.
                                            switch (tmp.uniform_force[j].direction)
                                            {
                                                case SolverMi.XML.translation_direction.X:
                                                    {
                                                        str = str + load_help + "load_direction = solid_loads.LOAD_DIRECTION_GLOBAL_X_OR_USER_DEFINED_U_TRUE;" + Environment.NewLine;
                                                        break;
                                                    }
                                                case SolverMi.XML.translation_direction.Y:
                                                    {
                                                        str = str + load_help + "load_direction = solid_loads.LOAD_DIRECTION_GLOBAL_Y_OR_USER_DEFINED_V_TRUE;" + Environment.NewLine;
                                                        break;
                                                    }
                                                case SolverMi.XML.translation_direction.Z:
                                                    {
                                                        str = str + load_help + "load_direction = solid_loads.LOAD_DIRECTION_GLOBAL_Z_OR_USER_DEFINED_W_TRUE;" + Environment.NewLine;
                                                        break;
                                                    }


                                            }

                                            str = str + load_help + "uniform_magnitude = " + tmp.uniform_force[j].value.ToString() + ";" + Environment.NewLine;


                                        }
                                    }

                                    break;

                                case solid_temperature tmp:

                                    if (tmp.uniform_temperature != null)
                                    {
                                        for (int j = 0; j < tmp.uniform_temperature.Length; j++)
                                        {
                                            // A uniform temperature writes only the type and its
                                            // magnitude.
                                            str = str + load_help + "load_type = solid_loads.LOAD_TYPE_TEMPERATURE;" + Environment.NewLine;
                                            str = str + load_help + "uniform_magnitude = " + tmp.uniform_temperature[j].value.ToString() + ";" + Environment.NewLine;
                                        }
                                    }

                                    if (tmp.linear_in_temperature != null)
                                    {
                                        for (int j = 0; j < tmp.linear_in_temperature.Length; j++)
                                        {
                                            // Linear temperature entries choose the axis along
                                            // which the value varies.
                                            str = str + load_help + "load_type = solid_loads.LOAD_TYPE_TEMPERATURE;" + Environment.NewLine;

                                            switch (tmp.linear_in_temperature[j].linear_in)
                                            {

                                                case SolverMi.XML.translation_direction.X:
                                                    {
                                                        str = str + load_help + "load_distribution = solid_loads.LOAD_DISTRIBUTION_LINEAR_IN_X;" + Environment.NewLine;
                                                        break;
                                                    }
                                                case SolverMi.XML.translation_direction.Y:
                                                    {
                                                        str = str + load_help + "load_distribution = solid_loads.LOAD_DISTRIBUTION_LINEAR_IN_Y;" + Environment.NewLine;
                                                        break;
                                                    }
                                                case SolverMi.XML.translation_direction.Z:
                                                    {
                                                        str = str + load_help + "load_distribution = solid_loads.LOAD_DISTRIBUTION_LINEAR_IN_Z;" + Environment.NewLine;
                                                        break;
                                                    }
                                            }

                                            // A linear temperature uses the entry's first two
                                            // values and first two nodes, so both arrays must hold
                                            // at least two elements.
                                            str = str + load_help + "magnitude_1 = " + tmp.linear_in_temperature[j].values[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "magnitude_2 = " + tmp.linear_in_temperature[j].values[1].ToString() + ";" + Environment.NewLine;

                                            str = str + load_help + "node_1 = " + tmp.linear_in_temperature[j].nodes[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "node_2 = " + tmp.linear_in_temperature[j].nodes[1].ToString() + ";" + Environment.NewLine;

                                        }
                                    }



                                    break;

                                case solid_strain tmp:

                                    if (tmp.uniform_strain != null)
                                    {
                                        for (int j = 0; j < tmp.uniform_strain.Length; j++)
                                        {
                                            // Uniform strain writes all three strain components,
                                            // including those that are zero.
                                            str = str + load_help + "load_type = solid_loads.LOAD_TYPE_STRAIN;" + Environment.NewLine;

                                            str = str + load_help + "strain_uniform_magnitude_x = " + tmp.uniform_strain[j].epsilon_x.ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_uniform_magnitude_y = " + tmp.uniform_strain[j].epsilon_y.ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_uniform_magnitude_z = " + tmp.uniform_strain[j].epsilon_z.ToString() + ";" + Environment.NewLine;
                                        }
                                    }

                                    if (tmp.linear_in_strain != null)
                                    {
                                        for (int j = 0; j < tmp.linear_in_strain.Length; j++)
                                        {
                                            str = str + load_help + "load_type = solid_loads.LOAD_TYPE_STRAIN;" + Environment.NewLine;

                                            switch (tmp.linear_in_strain[j].linear_in)
                                            {
                                                case SolverMi.XML.translation_direction.X:
                                                    {
                                                        str = str + load_help + "load_distribution = solid_loads.LOAD_DISTRIBUTION_LINEAR_IN_X;" + Environment.NewLine;
                                                        break;
                                                    }
                                                case SolverMi.XML.translation_direction.Y:
                                                    {
                                                        str = str + load_help + "load_distribution = solid_loads.LOAD_DISTRIBUTION_LINEAR_IN_Y;" + Environment.NewLine;
                                                        break;
                                                    }
                                                case SolverMi.XML.translation_direction.Z:
                                                    {
                                                        str = str + load_help + "load_distribution = solid_loads.LOAD_DISTRIBUTION_LINEAR_IN_Z;" + Environment.NewLine;
                                                        break;
                                                    }
                                            }

                                            // Linear strain needs two values in each epsilon array
                                            // and two nodes, written as the x1/x2, y1/y2 and z1/z2
                                            // pairs plus node_1 and node_2.
                                            str = str + load_help + "strain_magnitude_x1 = " + tmp.linear_in_strain[j].epsilons_x[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_magnitude_x2 = " + tmp.linear_in_strain[j].epsilons_x[1].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_magnitude_y1 = " + tmp.linear_in_strain[j].epsilons_y[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_magnitude_y2 = " + tmp.linear_in_strain[j].epsilons_y[1].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_magnitude_z1 = " + tmp.linear_in_strain[j].epsilons_z[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "strain_magnitude_z2 = " + tmp.linear_in_strain[j].epsilons_z[1].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "node_1 = " + tmp.linear_in_strain[j].nodes[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "node_2 = " + tmp.linear_in_strain[j].nodes[1].ToString() + ";" + Environment.NewLine;

                                        }
                                    }



                                    break;



                                case solid_rotary_motion tmp:

                                    if (tmp.rotary_motion != null)
                                    {
                                        for (int j = 0; j < tmp.rotary_motion.Length; j++)
                                        {
                                            // Each rotary motion entry writes acceleration[0] and
                                            // velocity[1] of that entry, then an axis defined by
                                            // two points.
                                            str = str + load_help + "load_type = solid_loads.LOAD_TYPE_ROTARY_MOTION;" + Environment.NewLine;
                                            str = str + load_help + "angular_acceleration = " + tmp.rotary_motion[j].acceleration[0].ToString() + ";" + Environment.NewLine;
                                            str = str + load_help + "angular_velocity = " + tmp.rotary_motion[j].velocity[1].ToString() + ";" + Environment.NewLine;
                                            // The axis points are built from the axisnode1 and
                                            // axisnode2 coordinates as Vector.create calls, not as
                                            // node ids.
                                            str = str + load_help + "axis_definition_type = solid_loads.AXIS_DEFINITION_TWO_POINTS;" + Environment.NewLine;

                                            str = str + load_help + "axis_definition_p1 = " + "Vector.create(" + tmp.rotary_motion[j].axisnode1.x.ToString() + "," + tmp.rotary_motion[j].axisnode1.y.ToString() + "," + tmp.rotary_motion[j].axisnode1.z.ToString() + ");" + Environment.NewLine;
                                            str = str + load_help + "axis_definition_p2 = " + "Vector.create(" + tmp.rotary_motion[j].axisnode2.x.ToString() + "," + tmp.rotary_motion[j].axisnode2.y.ToString() + "," + tmp.rotary_motion[j].axisnode2.z.ToString() + ");" + Environment.NewLine;


                                        }
                                    }

                                    break;

                                default:
                                    List_no_implement.Add("Unknown Solid Load: \"" + load[i].GetType().ToString() + "\"!");
                                    break;

                            }

                            List_lines.Add(str);
                        }

                        break;

                    default:
                        List_no_implement.Add("Unknown Solid Load: \"" + load_all.GetType().ToString() + "\"!");
                        break;
                }
            }
        }

        /// <summary>
        /// global settings
        /// </summary>
        private static void CreateGlobalSettings(solver_inputStructureGlobal_settings? set, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (set != null)
            {
                List_lines.Add("//Global settings");
                string str = string.Empty;
                string help = string.Empty;

                help = "general.";

                // Gravitational acceleration comes from the input, while the four geometric
                // tolerances are always fixed at 0.001.
                str = str + help + "gravitational_acceleration = " + set.acceleration_of_gravity.ToString() + ";" + Environment.NewLine;
                str = str + help + "tolerance_for_directions = " + "0.001" + ";" + Environment.NewLine;
                str = str + help + "tolerance_for_nodes = " + "0.001" + ";" + Environment.NewLine;
                str = str + help + "tolerance_for_lines = " + "0.001" + ";" + Environment.NewLine;
                str = str + help + "tolerance_for_surfaces = " + "0.001" + ";" + Environment.NewLine;

                List_lines.Add(str);
            }
        }

        /// <summary>
        /// analyses settings
        /// </summary>
        private static void CreateAnalysisSettings(solver_inputAnalysis_settings? set, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (set != null)
            {
                // Static settings are written before stability settings. Analyses written later
                // refer to both by id.
                CreateAnalysisSettingsStatic(set.static_analysis_settings, ref List_lines, ref List_no_implement);
                CreateAnalysisSettingsStability(set.stability_analysis_settings, ref List_lines, ref List_no_implement);
            }
        }

        /// <summary>
        /// analyses settings static
        /// </summary>
        private static void CreateAnalysisSettingsStatic(static_analysis[]? a, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (a != null)
            {
                List_lines.Add("//Analysis Settings Static");

                for (int i = 0; i < a.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    help = "static_analysis_settings[" + a[i].id.ToString() + "].";

                    // Static settings objects are created by input id, so CreateAnalyses can refer
                    // to them through tmp.settings.
                    str = str + "static_analysis_settings.create(" + a[i].id.ToString() + ");" + Environment.NewLine;

                    // SECOND_ORDER maps to the P-Delta constant, and the other types map to
                    // constants with matching names.
                    switch (a[i].analysis_type)
                    {
                        case static_analysis_type.GEOMETRICALLY_LINEAR:
                            {
                                str = str + help + "analysis_type = static_analysis_settings.GEOMETRICALLY_LINEAR;" + Environment.NewLine;
                                break;
                            }
                        case static_analysis_type.SECOND_ORDER:
                            {
                                str = str + help + "analysis_type = static_analysis_settings.SECOND_ORDER_P_DELTA;" + Environment.NewLine;
                                break;
                            }
                        case static_analysis_type.LARGE_DEFORMATIONS:
                            {
                                str = str + help + "analysis_type = static_analysis_settings.LARGE_DEFORMATIONS;" + Environment.NewLine;
                                break;
                            }
                        case static_analysis_type.LARGE_DEFORMATIONS_POSTCRITICAL:
                            {
                                str = str + help + "analysis_type = static_analysis_settings.LARGE_DEFORMATIONS_POSTRCRITICAL;" + Environment.NewLine;
                                break;
                            }

                        default:
                            List_no_implement.Add("Unknown Analysis Settings Static type: \"" + a[i].analysis_type.GetType().ToString() + "\"!");
                            break;

                    }

                    if (a[i].calculate_instabil_structureSpecified)
                    {
                        // bool.ToString gives "True" or "False", so ToLower is needed to produce
                        // JavaScript literals.
                        str += help + "try_to_calculate_instabil_structure = " + a[i].calculate_instabil_structure.ToString().ToLower() + ";" + Environment.NewLine;
                    }

                    if (a[i].incrementsSpecified)
                    {
                        str += help + "number_of_load_increments = " + a[i].increments.ToString() + ";" + Environment.NewLine;
                    }

                    if (a[i].iterationsSpecified)
                    {
                        str += help + "max_number_of_iterations = " + a[i].iterations.ToString() + ";" + Environment.NewLine;
                    }

                    // The multiplier switch is always written: true with the factor when it is
                    // specified, false otherwise.
                    if (a[i].loading_multiplier_factorSpecified)
                    {
                        str += help + "modify_loading_by_multiplier_factor = true;" + Environment.NewLine;
                        str += help + "loading_multiplier_factor = " + a[i].loading_multiplier_factor.ToString() + ";" + Environment.NewLine;
                    }
                    else
                    {
                        str += help + "modify_loading_by_multiplier_factor = false;" + Environment.NewLine;
                    }

                    // Each of the six iterative methods maps to its script constant. The method
                    // line is omitted when the input does not specify a method.
                    if (a[i].nonlinear_system_methodSpecified)
                    {
                        switch (a[i].nonlinear_system_method)
                        {
                            case static_nonlinear_method.DYNAMIC_RELAXATION:
                                {
                                    str += help + "iterative_method_for_nonlinear_analysis = static_analysis_settings.DYNAMIC_RELAXATION;" + Environment.NewLine;

                                    break;
                                }
                            case static_nonlinear_method.MODIFIED_NEWTON_RAPHSON:
                                {
                                    str += help + "iterative_method_for_nonlinear_analysis = static_analysis_settings.MODIFIED_NEWTON_RAPHSON;" + Environment.NewLine;
                                    break;
                                }
                            case static_nonlinear_method.NEWTON_RAPHSON:
                                {
                                    str += help + "iterative_method_for_nonlinear_analysis = static_analysis_settings.NEWTON_RAPHSON;" + Environment.NewLine;
                                    break;
                                }
                            case static_nonlinear_method.NEWTON_RAPHSON_CONSTANT_STIFFNESS:
                                {
                                    str += help + "iterative_method_for_nonlinear_analysis = static_analysis_settings.NEWTON_RAPHSON_WITH_CONSTANT_STIFFNESS;" + Environment.NewLine;
                                    break;
                                }
                            case static_nonlinear_method.NEWTON_RAPHSON_PICARD:
                                {
                                    str += help + "iterative_method_for_nonlinear_analysis = static_analysis_settings.NEWTON_RAPHSON_COMBINED_WITH_PICARD;" + Environment.NewLine;
                                    break;

                                }
                            case static_nonlinear_method.PICARD:
                                {
                                    str += help + "iterative_method_for_nonlinear_analysis = static_analysis_settings.PICARD;" + Environment.NewLine;
                                    break;

                                }
                            default:
                                List_no_implement.Add("Unknown nonlinear_system_method: \"" + a[i].nonlinear_system_method.GetType().ToString() + "\"!");
                                break;

                        }
                    }

                    // Mindlin and Kirchhoff map to their plate bending constants. The line is
                    // written only when the theory is specified.
                    if (a[i].plate_bending_theorySpecified)
                    {
                        switch (a[i].plate_bending_theory)
                        {
                            case plate_bending_theory_type.MINDLIN:
                                {
                                    str += help + "plate_bending_theory = static_analysis_settings.PLATE_BENDING_THEORY_MINDLIN;" + Environment.NewLine;

                                    break;
                                }
                            case plate_bending_theory_type.KIRCHHOFF:
                                {
                                    str += help + "plate_bending_theory = static_analysis_settings.PLATE_BENDING_THEORY_KIRCHHOFF;" + Environment.NewLine;
                                    break;
                                }

                            default:
                                List_no_implement.Add("Unknown plate_bending_theory: \"" + a[i].plate_bending_theory.GetType().ToString() + "\"!");
                                break;

                        }
                    }

                    // The convergence precision is written whenever the tolerance block exists.
                    // Robustness and the time step coefficient are written only when specified.
                    if (a[i].precision_and_tolerance != null)
                    {
                        precision_and_tolerance pater = a[i].precision_and_tolerance;
                        str += help + "precision_of_convergence_criteria_for_nonlinear_calculation = " + pater.precision_of_convergence_criteria.ToString() + ";" + Environment.NewLine;


                        if (pater.robustness_of_iterative_calculationSpecified)
                        {
                            str += help + "iterative_calculation_robustness = " + pater.robustness_of_iterative_calculation.ToString() + ";" + Environment.NewLine;

                        }

                        if (pater.time_step_coefficient_for_dynamic_relaxationSpecified)
                        {
                            str += help + "relative_setting_of_time_step_for_dynamic_relaxation = " + pater.time_step_coefficient_for_dynamic_relaxation.ToString() + ";" + Environment.NewLine;

                        }
                    }

                    if (a[i].solver_of_equationsSpecified)
                    {
                        switch (a[i].solver_of_equations)
                        {
                            // DIRECT and DIRECT_UNSYM both map to the same direct solver constant,
                            // so the script does not distinguish them.
                            case method_of_equation_system_type.DIRECT:
                                {
                                    str += help + "method_of_equation_system = static_analysis_settings.METHOD_OF_EQUATION_SYSTEM_DIRECT;" + Environment.NewLine;
                                    break;
                                }
                            case method_of_equation_system_type.DIRECT_UNSYM:
                                {
                                    str += help + "method_of_equation_system = static_analysis_settings.METHOD_OF_EQUATION_SYSTEM_DIRECT;" + Environment.NewLine;
                                    break;
                                }
                            case method_of_equation_system_type.ITERATIVE:
                                {
                                    str += help + "method_of_equation_system = static_analysis_settings.METHOD_OF_EQUATION_SYSTEM_ITERATIVE;" + Environment.NewLine;
                                    break;
                                }

                            default:
                                List_no_implement.Add("Unknown solver_of_equations: \"" + a[i].solver_of_equations.GetType().ToString() + "\"!");
                                break;

                        }
                    }

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// analyses settings stability
        /// </summary>
        private static void CreateAnalysisSettingsStability(analysis_setting_base[]? a, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (a != null)
            {

                List_lines.Add("//Analysis Settings Stability");

                for (int i = 0; i < a.Length; i++)
                {
                    string str = string.Empty;
                    string help = string.Empty;

                    help = "stability_analysis_settings[" + a[i].id.ToString() + "].";
                    str = str + "stability_analysis_settings.create(" + a[i].id.ToString() + ");" + Environment.NewLine;

                    // Linear stability writes optional flags, the eigenvalue method, the number of
                    // eigenvalues and the matrix type. Nonlinear stability writes its load factor
                    // settings.
                    switch (a[i])
                    {
                        case linear_stability tmp:

                            if (tmp.consider_favourable_effect_due_to_tensionSpecified)
                            {
                                // Optional booleans are lowercased into JavaScript literals and
                                // written only when specified. The two numeric thresholds below
                                // also switch on their matching feature flag.
                                str += help + "considered_favored_effect = " + tmp.consider_favourable_effect_due_to_tension.ToString().ToLower() + ";" + Environment.NewLine;
                            }

                            if (tmp.division_for_straight_membersSpecified)
                            {
                                str += help + "activate_division = " + tmp.division_for_straight_members.ToString().ToLower() + ";" + Environment.NewLine;
                            }

                            if (tmp.eigenvectors_beyond_critical_load_factorSpecified)
                            {
                                str += help + "find_eigenvectors_beyond_critical_load_factor = true;" + Environment.NewLine;
                                str += help + "critical_load_factor = " + tmp.eigenvectors_beyond_critical_load_factor.ToString() + ";" + Environment.NewLine;
                            }

                            if (tmp.member_torsion_rotations_if_greater_thenSpecified)
                            {
                                str += help + "display_local_torsional_rotations = true;" + Environment.NewLine;
                                str += help + "local_torsional_rotations = " + tmp.member_torsion_rotations_if_greater_then.ToString() + ";" + Environment.NewLine;
                            }

                            // The eigenvalue method is always written, and each of the four
                            // methods maps to its own constant.
                            switch (tmp.method)
                            {
                                case eigenvalue_method_type.ICG_ITERATION:
                                    {
                                        str += help + "eigenvalue_method = stability_analysis_settings.EIGENVALUE_METHOD_ICG_ITERATION;" + Environment.NewLine;

                                        break;
                                    }
                                case eigenvalue_method_type.LANCZOS:
                                    {
                                        str += help + "eigenvalue_method = stability_analysis_settings.EIGENVALUE_METHOD_LANCZOS;" + Environment.NewLine;
                                        break;
                                    }
                                case eigenvalue_method_type.ROOT_OF_CHARACTERISTIC_POLYNOMIAL:
                                    {
                                        str += help + "eigenvalue_method = stability_analysis_settings.EIGENVALUE_METHOD_ROOTS_OF_CHARACTERISTIC_POLYNOMIAL;" + Environment.NewLine;
                                        break;
                                    }
                                case eigenvalue_method_type.SUBSPACE_ITERATION:
                                    {
                                        str += help + "eigenvalue_method = stability_analysis_settings.EIGENVALUE_METHOD_SUBSPACE_ITERATION;" + Environment.NewLine;
                                        break;
                                    }

                                default:
                                    List_no_implement.Add("Unknown Analysis Settings Stability: \"" + tmp.method.GetType().ToString() + "\"!");
                                    break;

                            }

                            if (tmp.minimum_initial_strain_for_cable_membraneSpecified)
                            {
                                str += help + "minimum_initial_strain = " + tmp.minimum_initial_strain_for_cable_membrane.ToString() + ";" + Environment.NewLine;
                            }

                            if (tmp.no_loading_for_instability_checkSpecified)
                            {
                                str += help + "calculate_without_loading_for_instability = " + tmp.no_loading_for_instability_check.ToString().ToLower() + ";" + Environment.NewLine;
                            }

                            // The number of eigenvalues is written unconditionally, even when
                            // other settings are omitted.
                            str += help + "number_of_lowest_eigenvalues = " + tmp.number_of_eigenvalues.ToString() + ";" + Environment.NewLine;

                            // The stress matrix type is also always written, as standard or unit.
                            switch (tmp.stress_matrix)
                            {
                                case stress_matrix_type.STANDARD:
                                    {
                                        str += help + "matrix_type = stability_analysis_settings.MATRIX_TYPE_STANDARD;" + Environment.NewLine;
                                        break;
                                    }
                                case stress_matrix_type.UNIT:
                                    {
                                        str += help + "matrix_type = stability_analysis_settings.MATRIX_TYPE_UNIT;;" + Environment.NewLine;
                                        break;
                                    }

                                default:
                                    List_no_implement.Add("Unknown stress_matrix in stability analyses: \"" + tmp.stress_matrix.GetType().ToString() + "\"!");
                                    break;


                            }

                            break;

                        case nonlinear_stability tmp:

                            // Initial factor, increment and the result-saving flag are always
                            // written. The reference to a static settings id is written only when
                            // specified.
                            str += help + "initial_load_factor = " + tmp.initial_load_factor.ToString() + ";" + Environment.NewLine;
                            str += help + "load_factor_increment = " + tmp.load_factor_increment.ToString() + ";" + Environment.NewLine;
                            str += help + "save_results_of_all_increments = " + tmp.save_results_of_all_load_increments.ToString().ToLower() + ";" + Environment.NewLine;

                            if (tmp.setting_by_reference_to_static_analysis_settingsSpecified)
                            {
                                str += help + "initial_loading_case = " + tmp.setting_by_reference_to_static_analysis_settings.ToString() + ";" + Environment.NewLine;
                            }
                            break;

                        default:
                            List_no_implement.Add("Unknown stability analyses: \"" + a.GetType().ToString() + "\"!");
                            break;

                    }

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// analyses
        /// </summary>
        private static void CreateAnalyses(analysis_base[]? a, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (a != null)
            {
                List_lines.Add("//Analyses - dopsaní k load case a kombinacím");

                for (int i = 0; i < a.Length; i++)
                {


                    bool STRUCTURE_STABILITY = false;
                    string str = string.Empty;

                    string help = string.Empty;
                    string help_2 = string.Empty;

                    // Resolves the tag to a load case or combination prefix. On failure, help
                    // holds the error text, which is reported, and the analysis is skipped. For
                    // example, tag "LC3" gives help = "load_cases[3]." and help_2 = "load_cases".
                    if (!TryGetCaseReference(a[i].tag, out help, out help_2))
                    {
                        List_no_implement.Add(help);
                        continue;
                    }

                    // Every resolved analysis marks its case or combination to be solved,
                    // including time analyses, which write nothing else.
                    str += help + "to_solve = true;" + Environment.NewLine;

                    switch (a[i])
                    {
                        case analysis_static tmp:
                            // help_2 names the collection, so the type constant is taken from
                            // load_cases or load_combinations accordingly.
                            str += help + "analysis_type = " + help_2 + ".ANALYSIS_TYPE_STATIC;" + Environment.NewLine;
                            str += help + "static_analysis_settings = " + tmp.settings.ToString() + ";" + Environment.NewLine;


                            // A non-null initial state turns on consider_initial_state. The switch
                            // has only a default branch, so the state itself is always reported as
                            // not implemented.
                            if (tmp.initial_state != null)
                            {
                                str += help + "consider_initial_state = true;" + Environment.NewLine;

                                switch (tmp.initial_state)
                                {
                                    default:
                                        List_no_implement.Add("Unknown InitialStateType type " + tmp.initial_state.ToString() + "!");
                                        break;

                                }
                            }

                            break;
                        case analysis_modal tmp:

                            // Index 4 is the placeholder reserved in TryCreate for the modal
                            // add-on; stability analyses use index 3.
                            List_lines[4] = "DYNAMIC_ANALYSIS.MODAL.setActive(true);";

                            // The analysis type is written on the case or combination itself. The
                            // modal settings id follows from the analysis.
                            str += help + "analysis_type = " + help_2 + ".ANALYSIS_TYPE_MODAL;" + Environment.NewLine;

                            str += help + "modal_analysis_settings = " + tmp.settings.ToString() + ";" + Environment.NewLine;

                            break;

                        case analysis_stability_linear tmp:

                            if (STRUCTURE_STABILITY == false)
                            {
                                // This uses the index 3 placeholder reserved in TryCreate. The
                                // flag is declared inside the loop, so it only stops repeated
                                // writes within one item.
                                List_lines[3] = "STRUCTURE_STABILITY.setActive(true);";
                                STRUCTURE_STABILITY = true;
                            }

                            // Linear and nonlinear stability write the same two lines. The
                            // settings id refers to an object created by
                            // CreateAnalysisSettingsStability.
                            str += help + "stability_analysis = true;" + Environment.NewLine;
                            str += help + "stability_analysis_settings = " + tmp.settings.ToString() + ";" + Environment.NewLine;

                            break;

                        // Shares the flag handling and the two lines of the linear stability case.
                        case analysis_stability_nonlinear tmp:

                            if (STRUCTURE_STABILITY == false)
                            {
                                List_lines[3] = "STRUCTURE_STABILITY.setActive(true);";
                                STRUCTURE_STABILITY = true;
                            }

                            str += help + "stability_analysis = true;" + Environment.NewLine;
                            str += help + "stability_analysis_settings = " + tmp.settings.ToString() + ";" + Environment.NewLine;

                            break;

                        case analysis_spectral tmp:

                            // A response spectrum analysis sets only its analysis type, with no
                            // settings id.
                            str += help + "analysis_type = " + help_2 + ".ANALYSIS_TYPE_RESPONSE_SPECTRUM;" + Environment.NewLine;
                            break;

                        // A time analysis adds nothing beyond the to_solve line already written.
                        case analysis_time tmp:

                            break;

                        default:
                            List_no_implement.Add("Unknown Analyses: \"" + a[i].GetType().ToString() + "\"!");
                            break;

                    }

                    List_lines.Add(str);
                }
            }
        }

        /// <summary>
        /// template for further object types
        /// </summary>
        private static void CreateXXXs(member_base[]? XXX, ref List<string> List_lines, ref List<string> List_no_implement)
        {
            if (XXX != null)
            {
                List_lines.Add("//XXX");
                for (int i = 0; i < XXX.Length; i++)
                {
                    string str = string.Empty;

                    string help = string.Empty;
                    string help_2 = string.Empty;
                    string help_3 = string.Empty;

                    // Template step. It builds the prefix and create call like the real steps, and
                    // because the switch has only a default branch, every item is reported as
                    // unknown.
                    help = "XXXs" + "[" + XXX[i].id.ToString() + "]." + "";
                    str = str + "XXXs" + ".create(" + XXX[i].id.ToString() + ");" + Environment.NewLine;



                    switch (XXX[i])
                    {
                        default:
                            List_no_implement.Add("Unknown XXX: \"" + XXX[i].GetType().ToString() + "\"!");
                            break;

                    }


                    List_lines.Add(str);
                }
            }
        }






        /// <summary>
        /// create js file
        /// </summary>
        public static bool TryCreate(solver_input si, string folder, string file_name)
        {
            // Stays false when si is null. Otherwise it becomes true once the script is written,
            // since List_lines always holds at least the header lines and placeholders.
            bool value = false;

            if (si != null)
            {
                // Numbers are written with a decimal point whatever the culture of the machine.
                CultureInfo culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                // Both lists are shared by every step below. List_lines becomes the .js file, and
                // List_no_implement becomes the .js_fail file.
                List<string> List_lines = new List<string>();
                List<string> List_no_implement = new List<string>();

                // Header lines written at the top of every script, ahead of the placeholders.
                List_lines.Add("include(\"./Functions/global.js\");");
                List_lines.Add("run(\"./tests/clearAll.js\");" + Environment.NewLine);
                // Three empty placeholder slots at indices 2, 3 and 4. Later steps overwrite index
                // 2 to switch on material nonlinear analysis, index 3 to switch on stability
                // analysis and index 4 to switch on modal analysis. Removing or reordering the
                // lines above shifts those indices.
                List_lines.Add("");
                List_lines.Add("");
                List_lines.Add("");

                // Steps run in dependency order. Settings and materials come first, then geometry,
                // supports, sections, nonlinearities and hinges before the members and surfaces
                // that reference them, then mesh, loads and analysis settings, and analyses last.
                CreateGlobalSettings(si.structure.global_settings, ref List_lines, ref List_no_implement);

                CreateMaterials(si.structure.materials, ref List_lines, ref List_no_implement);

                CreateNodes(si.structure.nodes, ref List_lines, ref List_no_implement);

                CreateLines(si.structure.lines, ref List_lines, ref List_no_implement);

                CreateNodalSupports(si.structure.nodal_supports, ref List_lines, ref List_no_implement);

                // The null-conditional passes null when there is no line_supports container, and
                // CreateLineSupports treats null as nothing to write.
                CreateLineSupports(si.structure.line_supports?.line_support, ref List_lines, ref List_no_implement);

                CreateMemberSupports(si.structure.member_subsoils, ref List_lines, ref List_no_implement);

                CreateSurfaceSupports(si.structure.surface_subsoils, ref List_lines, ref List_no_implement);

                CreateMemberSections(si.structure.member_sections.member_section, ref List_lines, ref List_no_implement);

                CreateSurfaceSections(si.structure.surface_sections, ref List_lines, ref List_no_implement);

                CreateMemberNonlinearities(si.structure.member_nonlinearities, ref List_lines, ref List_no_implement);

                CreateMemberHinges(si.structure.member_hinges, ref List_lines, ref List_no_implement);

                CreateMembers(si.structure.members.member, ref List_lines, ref List_no_implement);

                CreateOpenings(si.structure.openings, ref List_lines, ref List_no_implement);

                CreateSurfaces(si.structure.surfaces, ref List_lines, ref List_no_implement);

                CreateSolids(si.structure.solids, ref List_lines, ref List_no_implement);

                CreateMeshSettings(si.mesh_settings, ref List_lines, ref List_no_implement);

                // Gravity is passed separately so load cases can turn accelerations into
                // self-weight factors.
                CreateLoads(si.loading, si.structure.global_settings.acceleration_of_gravity, ref List_lines, ref List_no_implement);

                CreateAnalysisSettings(si.analysis_settings, ref List_lines, ref List_no_implement);

                // Analyses run last because they overwrite placeholders 3 and 4 and refer to
                // cases, combinations and settings written earlier.
                CreateAnalyses(si.analyses, ref List_lines, ref List_no_implement);

                if (List_lines.Count > 0)
                {
                    value = true;
                    // Writes file_name plus ".js" into folder as UTF-8, one list entry per line.
                    // File.WriteAllLines overwrites an existing file of that name.
                    File.WriteAllLines(Path.Combine(folder, file_name + ".js"), List_lines, Encoding.UTF8);
                }

                // The .js_fail file is written only when something was not translated. When
                // nothing failed, no fail file is written, and one from an earlier run stays on
                // disk.
                if (List_no_implement.Count > 0)
                {
                    File.WriteAllLines(Path.Combine(folder, file_name + ".js_fail"), List_no_implement, Encoding.UTF8);
                }
                // Restores the caller's culture after both files are written.
                CultureInfo.CurrentCulture = culture;
            }


            return value;
        }

        /// <summary>
        /// Nested helpers that format script fragments shared by several steps. Their number output
        /// depends on the invariant culture set by TryCreate.
        /// </summary>
        class CommonFunctions
        {

            /// <summary>
            /// Turns ids into a quoted, comma-separated list that already ends with the statement's
            /// semicolon, for example {1, 3, 7} gives "1, 3, 7";. Callers therefore append only a
            /// newline.
            /// </summary>
            public static string write_array(uint[] array)
            {
                string tmp = string.Empty;

                tmp += "\"";
                for (int i = 0; i < array.Length; i++)
                {
                    // The last element closes the quote and adds the semicolon. Every other
                    // element gets a trailing comma and space.
                    if (i + 1 != array.Length)
                    {
                        tmp += array[i].ToString() + ", ";
                    }
                    else
                    {
                        tmp += array[i].ToString() + "\";";
                    }
                }

                return tmp;
            }

            /// <summary>
            /// Formats a point as a $V vector statement ending in a semicolon. A null point yields
            /// an empty string.
            /// </summary>
            public static string write_vector(point_3d point)
            {
                string tmp = string.Empty;

                if (point != null)
                {
                    tmp = "$V([" + point.x.ToString() + "," + point.y.ToString() + "," + point.z.ToString() + "]);";
                }

                return tmp;
            }

            /// <summary>
            /// Builds the same vector format from three separate coordinates.
            /// </summary>
            public static string write_vector(double x, double y, double z)
            {
                return "$V([" + x.ToString() + "," + y.ToString() + "," + z.ToString() + "]);";
            }

            /// <summary>
            /// Writes one spring direction for a support or hinge. For example, nodal_supports, [4]
            /// and spring_x with value 1000 give nodal_supports[4].spring_x = 1000;. When
            /// nonlineatiry_type is true, a NONLINEARITY_TYPE_NONE line follows.
            /// </summary>
            public static void write_spring_base(ref string str, string support_type, string support_number, spring_base spring, string direction_type, ref string fail, bool nonlineatiry_type)
            {

                spring_linear? spring_help = spring as spring_linear;

                if (spring_help != null)
                {

                    // A rigid spring writes the SPRING_CONSTANT_YES constant of the support
                    // collection, and its numeric value is ignored.
                    if (spring_help.rigid)
                    {
                        str += support_type + support_number + "." + direction_type + " = " + support_type + ".SPRING_CONSTANT_YES;" + Environment.NewLine;
                    }
                    else
                    {
                        // A non-rigid spring with no specified value writes no value line, but
                        // still gets its nonlinearity line when one is requested.
                        if (spring_help.valueSpecified)
                        {
                            str += support_type + support_number + "." + direction_type + " = " + spring_help.value.ToString() + ";" + Environment.NewLine;
                        }
                    }

                    // The nonlinearity line is written for rigid and elastic springs alike
                    // whenever the flag is true.
                    if (nonlineatiry_type)
                    {
                        str += support_type + support_number + "." + direction_type + "_nonlinearity = " + support_type + ".NONLINEARITY_TYPE_NONE;" + Environment.NewLine;
                    }
                }
                else
                {
                    // Any spring type other than spring_linear writes nothing and replaces the
                    // caller's fail text, so only the latest unsupported direction survives.
                    fail = "Unknown support type \"" + spring.GetType().ToString() + "\"!";
                }
            }
        }
        /// <summary>
        /// material model and basic material properties
        /// </summary>
        internal static void WriteMaterialProperties(ref string str, string help, string material_model, string? fail_stress, double mat_E, double mat_G, double mat_mi, double mat_specific_weight, double mat_alfa)
        {
            // material_model must end with its own semicolon, since only a newline is appended to
            // it. The hypothesis line is written only when fail_stress is not null.
            str += help + "material_model = materials." + material_model + Environment.NewLine;
            if (fail_stress != null)
            {
                str += help + "stress_failure_hypothesis = materials." + fail_stress + ";" + Environment.NewLine;

            }
            // The five basic values are written for every model in the same order, as global
            // properties.
            str += help + "elasticity_modulus_global = " + mat_E.ToString() + ";" + Environment.NewLine;
            str += help + "shear_modulus_global = " + mat_G.ToString() + ";" + Environment.NewLine;
            str += help + "poisson_ratio_global = " + mat_mi.ToString() + ";" + Environment.NewLine;
            str += help + "specific_weight = " + mat_specific_weight.ToString() + ";" + Environment.NewLine;
            str += help + "thermal_expansion_coefficient_global = " + mat_alfa.ToString() + ";" + Environment.NewLine;
        }

        /// <summary>
        /// stress-strain diagram, written up to the first zero node
        /// </summary>
        internal static void WriteStressStrainDiagram(ref string str, string help, diagram_xy diagram)
        {
            str += help + "diagram_type = materials.DIAGRAM_TYPE_STRESS_STRAIN_DIAGRAM;" + Environment.NewLine;

            // The start and end extrapolation constants are written only when specified.
            // GetDiagramEnding supplies each constant with its semicolon.
            if (diagram.diagram_startSpecified)
            {
                str += help + "stress_strain_diagram_type_start = materials." + GetDiagramEnding(diagram.diagram_start) + Environment.NewLine;
            }

            if (diagram.diagram_endSpecified)
            {
                str += help + "stress_strain_diagram_type_end = materials." + GetDiagramEnding(diagram.diagram_end) + Environment.NewLine;
            }

            // Script entries are numbered from 1, so node i is written as entry i + 1.
            int index_2 = 1;
            for (int i = 0; i < diagram.node.Length; i++)
            {
                double x = 0;
                double y = 0;

                // A node at the origin ends the loop, because setting i past the length makes the
                // loop condition fail. For example, nodes (0.001, 210), (0.002, 300), (0, 0),
                // (0.004, 320) write entries 1 and 2 only. A diagram that starts at the origin
                // writes no points.
                if ((diagram.node[i].x == 0) && (diagram.node[i].y == 0))
                {
                    i = diagram.node.Length + 1;                //výstupek z cyklu
                }
                else
                {
                    // Strain comes from the node's x and stress from its y.
                    str += help + "stress_strain_diagram[" + (i + index_2).ToString() + "].strain = " + (diagram.node[i].x + y).ToString() + ";" + Environment.NewLine;
                    str += help + "stress_strain_diagram[" + (i + index_2).ToString() + "].stress = " + (diagram.node[i].y + x).ToString() + ";" + Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// non-symmetric stress-strain diagram, skipping the zero node
        /// </summary>
        internal static void WriteNonsymmetricStressStrainDiagram(ref string str, string help, diagram_xy diagram)
        {
            // Works like the symmetric writer but also sets stress_strain_diagram_symmetric =
            // false, and it steps over the origin node instead of stopping there.
            str += help + "diagram_type = materials.DIAGRAM_TYPE_STRESS_STRAIN_DIAGRAM;" + Environment.NewLine;

            if (diagram.diagram_startSpecified)
            {
                str += help + "stress_strain_diagram_type_start = materials." + GetDiagramEnding(diagram.diagram_start) + Environment.NewLine;
            }

            if (diagram.diagram_endSpecified)
            {
                str += help + "stress_strain_diagram_type_end = materials." + GetDiagramEnding(diagram.diagram_end) + Environment.NewLine;
            }

            str += help + "stress_strain_diagram_symmetric = false;" + Environment.NewLine;


            int index_2 = 1;
            for (int i = 0; i < diagram.node.Length; i++)
            {
                double x = 0;
                double y = 0;

                // At the origin node, the index offset drops by one and i moves to the next node,
                // so the numbering stays continuous. For example, nodes (-0.002, -300), (0, 0),
                // (0.002, 300) write entry 1 for the first node and entry 2 for the third.
                if ((diagram.node[i].x == 0) && (diagram.node[i].y == 0))
                {
                    index_2--;
                    i++;
                }


                // Numbering uses the adjusted offset, so entries after the skipped origin continue
                // directly from the previous one.
                str += help + "stress_strain_diagram[" + (i + index_2).ToString() + "].strain = " + (diagram.node[i].x + y).ToString() + ";" + Environment.NewLine;
                str += help + "stress_strain_diagram[" + (i + index_2).ToString() + "].stress = " + (diagram.node[i].y + x).ToString() + ";" + Environment.NewLine;

            }
        }

        /// <summary>
        /// diagram ending constant
        /// </summary>
        internal static string GetDiagramEnding(extrapolation_type extrapolation_type)
        {
            string value = string.Empty;

            // Maps the extrapolation type to a constant that carries its own semicolon. Any other
            // value yields an empty string.
            switch (extrapolation_type)
            {
                case extrapolation_type.STOP:
                    value = "DIAGRAM_ENDING_STOP;";
                    break;
                case extrapolation_type.TEARING:
                    value = "DIAGRAM_ENDING_TEARING;";
                    break;
                case extrapolation_type.YIELDING:
                    value = "DIAGRAM_ENDING_YIELDING;";
                    break;
            }

            return value;
        }

        /// <summary>
        /// line type and definition nodes
        /// </summary>
        internal static void WriteLineType(ref string str, string help, string line_type, uint[] definition_nodes)
        {

            // line_type carries its own semicolon, and the definition nodes come out as a quoted
            // id list.
            str += help + "type = lines." + line_type + Environment.NewLine;
            str += help + "definition_nodes = " + CommonFunctions.write_array(definition_nodes) + Environment.NewLine;
        }

        /// <summary>
        /// member section properties
        /// </summary>
        internal static void WriteSectionProperties(ref string str, string help, double axial_area, string shear_deactivated_string, double area_shear_u, double area_shear_v, UInt32 material, double moment_of_bending_u, double moment_of_bending_v, double moment_of_inertia_torsion, double depth_for_temperature_load, double width_for_temperature_load)
        {


            // The input's u and v axes are written as the script's y and z axes, both for the
            // shear areas and for the bending moments of inertia.
            str += help + "area_axial = " + axial_area.ToString() + ";" + Environment.NewLine;
            str += help + "shear_stiffness_deactivated = " + shear_deactivated_string + ";" + Environment.NewLine;
            // Shear areas are written only when shear stiffness is not deactivated, that is, when
            // the string is exactly "false".
            if (shear_deactivated_string == "false")
            {
                str += help + "area_shear_y = " + area_shear_u.ToString() + ";" + Environment.NewLine;
                str += help + "area_shear_z = " + area_shear_v.ToString() + ";" + Environment.NewLine;
            }

            str += help + "material = " + material.ToString() + ";" + Environment.NewLine;
            // The bending inertias for u and v become the y and z values. Torsion and the two
            // temperature-load dimensions are written unchanged.
            str += help + "moment_of_inertia_bending_y = " + moment_of_bending_u.ToString() + ";" + Environment.NewLine;
            str += help + "moment_of_inertia_bending_z = " + moment_of_bending_v.ToString() + ";" + Environment.NewLine;
            str += help + "moment_of_inertia_torsion = " + moment_of_inertia_torsion.ToString() + ";" + Environment.NewLine;
            str += help + "depth_temperature_load = " + depth_for_temperature_load.ToString() + ";" + Environment.NewLine;
            str += help + "width_temperature_load = " + width_for_temperature_load.ToString() + ";" + Environment.NewLine;

        }

        /// <summary>
        /// member eccentricity offsets
        /// </summary>
        internal static void WriteEccentricity(ref string str, string help, double[] eccentricity, string eccentricity_type)
        {
            // Expects a three-element array of x, y and z offsets, and eccentricity_type must
            // include its own terminator. The specification type is always relative and absolute.
            str += help + "offset_x = " + eccentricity[0].ToString() + ";" + Environment.NewLine;
            str += help + "offset_y = " + eccentricity[1].ToString() + ";" + Environment.NewLine;
            str += help + "offset_z = " + eccentricity[2].ToString() + ";" + Environment.NewLine;
            str += help + "coordinate_system = " + eccentricity_type + Environment.NewLine;
            str += help + "specification_type = member_eccentricities.TYPE_RELATIVE_AND_ABSOLUTE;" + Environment.NewLine;
        }



        //load case, load combination
        internal static bool TryGetCaseReference(string tag, out string type_case_number, out string type_case)
        {
            // The case number is everything after the first two characters, and only the first
            // character decides the kind: L for load cases, C for combinations. For example,
            // "LC12" gives "load_cases[12]." and "load_cases", and "CO3" gives
            // "load_combinations[3].". With a tag shorter than two characters, or non-digits after
            // them, Remove or int.Parse throws before the kind is checked.
            bool value = true;
            char[] array = tag.ToArray();
            int number = int.Parse(tag.Remove(0, 2));


            // The character is compared as a one-character string, so the match is case-sensitive.
            if (array[0].ToString() == "L")
            {
                type_case_number = "load_cases[" + number.ToString() + "].";
                type_case = "load_cases";
            }
            else if (array[0].ToString() == "C")
            {
                type_case_number = "load_combinations[" + number.ToString() + "].";
                type_case = "load_combinations";
            }
            else
            {
                // For an unknown first character, both outputs hold the same error text.
                // CreateAnalyses reports the first one and skips that analysis.
                value = false;
                type_case_number = "Unknow tag type : " + tag;
                type_case = "Unknow tag type : " + tag;
            }

            return value;
        }


    }
}
