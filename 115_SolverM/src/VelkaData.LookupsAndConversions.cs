/*
 * Turns deserialized SolverMi.XML input objects into the solver's own VelkaData structures.
 * CreateSpringComponent is the central dispatcher: it tests the runtime type of an XML spring,
 * resolves any referenced diagram through GetDiagramXYFromBase, wraps it in a Function and hands
 * the spring's optional fields on as nullables. The plastic RC hinge branch also registers two
 * functions in VD.functions, so it changes state on the VelkaData passed in. The other members map
 * XML enums to the solver's direction, model, projection and alignment enums, turn unsigned id
 * arrays into int collections under overflow checks, and fetch nodes, lines, members, analysis
 * settings and other objects by id from this instance's collections. The conversions, and the
 * lookups whose bodies are shown here, throw on an unknown value or id instead of returning a
 * default.
 */
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Builds the solver spring for one XML spring definition acting in one direction. support
        /// and doNotMerge are passed into each Function built from a diagram, except the
        /// stiffness-diagram branch, which fixes the fifth Function argument to true. The result is
        /// returned to the caller and is not stored here; only the plastic RC hinge branch adds
        /// anything to VD.
        /// </summary>
        private static VelkaData.Spring_base CreateSpringComponent(SolverMi.XML.spring_base RS, VelkaData.direction direction, VelkaData VD, bool support = false, bool doNotMerge = false)
        {
            // Every branch of the chain below either assigns this or throws, so it is definitely
            // assigned at the return.
            Spring_base springBase;
            // All the as-casts run up front and leave null for every type RS does not have. The
            // if-chain then tests them in a fixed order and the first match wins. For example, the
            // friction and yielding subsoil variants are tested before the plain spring_inefficacy
            // check, so a type that matches both goes to its specific class.
            stiffness_diagram stiffnessDiagram = RS as stiffness_diagram;
            spring_diagram springDiagram1 = RS as spring_diagram;
            spring_diagram_coupled springDiagramCoupled = RS as spring_diagram_coupled;
            plastic_rc_hinge plasticRcHinge = RS as plastic_rc_hinge;
            line_hinge_force_moment_diagram momentDiagram = RS as line_hinge_force_moment_diagram;
            spring_inefficacy_definition_friction_in_plane_xy inefficacyFriction = RS as spring_inefficacy_definition_friction_in_plane_xy;
            spring_inefficacy_yielding_from_contact_stress inefficacyYielding = RS as spring_inefficacy_yielding_from_contact_stress;
            spring_scaffold_hinge springScaffoldHinge = RS as spring_scaffold_hinge;
            spring_scaffold_hinge_uy_uz springScaffoldHingeUyUz = RS as spring_scaffold_hinge_uy_uz;
            spring_connection_multiplier connectionMultiplier = RS as spring_connection_multiplier;
            if (RS is SolverMi.XML.spring_linear)
                springBase = new VelkaData.Spring_linear(RS, direction);
            else if (stiffnessDiagram != null)
            {
                // The diagram reference can point elsewhere; GetDiagramXYFromBase resolves it
                // through VD and insists on a plain diagram_xy.
                diagram_xy_base diagramForceSpringConstant = stiffnessDiagram.diagram_force_spring_constant;
                SolverMi.XML.diagram_xy diagramXyFromBase1 = VelkaData.GetDiagramXYFromBase(VD, diagramForceSpringConstant);
                // With zero or one node the loop below never runs, so such a diagram passes this
                // check unchanged.
                int length = diagramXyFromBase1.node.Length;
                // Only neighbouring nodes are compared, so a repeated x on non-adjacent nodes is
                // not caught here.
                for (int index = 0; index < length - 1; ++index)
                {
                    // Two consecutive nodes with equal x, such as (2,0) and (2,5), form a vertical
                    // step that the linear interpolation set below cannot represent as a single
                    // value, so the diagram is rejected. The message quotes both points.
                    if (diagramXyFromBase1.node[index].x == diagramXyFromBase1.node[index + 1].x)
                    {
                        throw new Exception("Vertical diagram cordinate x,y: \""
                            + diagramXyFromBase1.node[index].x.ToString() + "\",\""
                            + diagramXyFromBase1.node[index].y.ToString() + "\" and coordinate x,y: \""
                            + diagramXyFromBase1.node[index + 1].x.ToString() + "\",\""
                            + diagramXyFromBase1.node[index + 1].y.ToString() + "\" (same coordinates x) is not allowed!");
                    }
                }
                // The reference is resolved a second time for the Function itself. Linear
                // interpolation and the Default function type are used, and the fifth argument is
                // true regardless of the caller's doNotMerge.
                VelkaData.Function springConstDiagram = new VelkaData.Function((diagram_xy_base)VelkaData.GetDiagramXYFromBase(VD, stiffnessDiagram.diagram_force_spring_constant), support, true, VelkaData.Function.function_type.Default, true, interpolate: VelkaData.Function.interpolate_type.Linear);
                VelkaData.direction direction1 = direction;
                VelkaData.direction? nullable1 = new VelkaData.direction?();
                // The force this stiffness depends on is optional: it is converted only when the
                // XML marks it as specified, otherwise it stays null.
                VelkaData.direction? dependentOn = stiffnessDiagram.dependent_on_forceSpecified ? new VelkaData.direction?(VelkaData.ConvertDirection(stiffnessDiagram.dependent_on_force)) : nullable1;
                bool? nullable2 = new bool?();
                // Left null here; only the coupled diagram branch sets this to true.
                bool? eachForceWithSameCoeff = nullable2;
                VelkaData VD1 = VD;
                // Each XxxSpecified flag picks between the XML value and null, so a field absent
                // from the XML reaches the constructor as null rather than as its default 0.
                double? nullable3 = stiffnessDiagram.valueSpecified ? new double?(stiffnessDiagram.value) : new double?();
                // The rigid flag is turned into 1 or 0 and back to a bool by rigid != 0 below, so
                // the constructor receives the XML flag unchanged.
                int rigid = stiffnessDiagram.rigid ? 1 : 0;
                // material and material_visco_parameter are enum values passed on as their integer
                // codes, or null when not specified.
                int? nullable4 = stiffnessDiagram.materialSpecified ? new int?((int)stiffnessDiagram.material) : new int?();
                int? nullable5 = stiffnessDiagram.material_visco_parameterSpecified ? new int?((int)stiffnessDiagram.material_visco_parameter) : new int?();
                springBase = new Spring_function_stiffness_diagram(springConstDiagram, direction1, dependentOn, eachForceWithSameCoeff, VD1, nullable3, rigid != 0, nullable4, nullable5);
            }
            else if (springDiagram1 != null)
            {
                // A force-displacement diagram goes through the same
                // resolve-and-require-diagram_xy step, but the vertical-segment check of the
                // stiffness branch is not repeated here.
                SolverMi.XML.diagram_xy diagramXyFromBase = VelkaData.GetDiagramXYFromBase(VD, springDiagram1.diagram_force_displacement);
                // Unlike the stiffness branch, the caller's doNotMerge is passed through.
                VelkaData.Function springDiagram2 = new VelkaData.Function((diagram_xy_base)diagramXyFromBase, support, true, VelkaData.Function.function_type.Default, doNotMerge, interpolate: VelkaData.Function.interpolate_type.Linear);
                VelkaData.direction direction2 = direction;
                VelkaData.direction? nullable6 = new VelkaData.direction?();
                // A plain force-displacement spring has no dependent force and no
                // shared-coefficient setting.
                VelkaData.direction? dependentOn = nullable6;
                bool? nullable7 = new bool?();
                bool? eachForceWithSameCoeff = nullable7;
                VelkaData VD2 = VD;
                double? nullable8 = springDiagram1.valueSpecified ? new double?(springDiagram1.value) : new double?();
                int rigid = springDiagram1.rigid ? 1 : 0;
                int? nullable9 = springDiagram1.materialSpecified ? new int?((int)springDiagram1.material) : new int?();
                int? nullable10 = springDiagram1.material_visco_parameterSpecified ? new int?((int)springDiagram1.material_visco_parameter) : new int?();
                // The shape of the constructor call matches the coupled branch; the two differ
                // only in the eachForceWithSameCoeff argument.
                springBase = new Spring_function(springDiagram2, direction2, dependentOn, eachForceWithSameCoeff, VD2, nullable8, rigid != 0, nullable9, nullable10);
            }
            else if (springDiagramCoupled != null)
            {
                SolverMi.XML.diagram_xy diagramXyFromBase = VelkaData.GetDiagramXYFromBase(VD, springDiagramCoupled.diagram_force_displacement);
                // Built exactly as in the uncoupled diagram branch.
                VelkaData.Function springDiagram = new VelkaData.Function((diagram_xy_base)diagramXyFromBase, support, true, VelkaData.Function.function_type.Default, doNotMerge, interpolate: VelkaData.Function.interpolate_type.Linear);
                VelkaData.direction direction3 = direction;
                VelkaData.direction? nullable11 = new VelkaData.direction?();
                VelkaData.direction? dependentOn = nullable11;
                // The coupled variant is the only branch that sets eachForceWithSameCoeff, and it
                // is always true here.
                bool? nullable12 = new bool?(true);
                bool? eachForceWithSameCoeff = nullable12;
                VelkaData VD3 = VD;
                double? nullable13 = springDiagramCoupled.valueSpecified ? new double?(springDiagramCoupled.value) : new double?();
                int rigid = springDiagramCoupled.rigid ? 1 : 0;
                int? nullable14 = springDiagramCoupled.materialSpecified ? new int?((int)springDiagramCoupled.material) : new int?();
                int? nullable15 = springDiagramCoupled.material_visco_parameterSpecified ? new int?((int)springDiagramCoupled.material_visco_parameter) : new int?();
                springBase = new Spring_function(springDiagram, direction3, dependentOn, eachForceWithSameCoeff, VD3, nullable13, rigid != 0, nullable14, nullable15);
            }
            else if (plasticRcHinge != null)
            {
                // Stores the hinge's scalar parameters as a list of graph nodes, with x used as a
                // slot number 0 to 9. Slots 1 to 8 alternate the negative and positive moment
                // parameter sets, and slots 0 and 9 hold 1.0. The capacity argument is only an
                // initial size; the list ends up with ten nodes.
                List<VelkaData.GraphNode> graphNodeList1 = new List<VelkaData.GraphNode>(9);
                graphNodeList1.Add(new VelkaData.GraphNode(0.0, 1.0));
                // Slot 1 is the negative yielding moment and slot 2 the positive one. Slots 3 and
                // 4 then swap the order to positive before negative for the reinforcement ratio,
                // and slots 5 to 8 keep that positive-then-negative pattern.
                graphNodeList1.Add(new VelkaData.GraphNode(1.0, plasticRcHinge.negative_moment_parameters.yielding_moment));
                graphNodeList1.Add(new VelkaData.GraphNode(2.0, plasticRcHinge.positive_moment_parameters.yielding_moment));
                graphNodeList1.Add(new VelkaData.GraphNode(3.0, plasticRcHinge.positive_moment_parameters.reinforcement_ratio));
                graphNodeList1.Add(new VelkaData.GraphNode(4.0, plasticRcHinge.negative_moment_parameters.reinforcement_ratio));
                graphNodeList1.Add(new VelkaData.GraphNode(5.0, plasticRcHinge.positive_moment_parameters.conforming_reinforcement_maximum_shear_force));
                graphNodeList1.Add(new VelkaData.GraphNode(6.0, plasticRcHinge.negative_moment_parameters.conforming_reinforcement_maximum_shear_force));
                graphNodeList1.Add(new VelkaData.GraphNode(7.0, plasticRcHinge.positive_moment_parameters.coefficient_of_shear_force_variable));
                graphNodeList1.Add(new VelkaData.GraphNode(8.0, plasticRcHinge.negative_moment_parameters.coefficient_of_shear_force_variable));
                graphNodeList1.Add(new VelkaData.GraphNode(9.0, 1.0));
                // The second list has twelve nodes, x from 0 to 11, and every y is 1.0.
                List<VelkaData.GraphNode> graphNodeList2 = new List<VelkaData.GraphNode>(11);
                graphNodeList2.Add(new VelkaData.GraphNode(0.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(1.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(2.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(3.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(4.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(5.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(6.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(7.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(8.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(9.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(10.0, 1.0));
                graphNodeList2.Add(new VelkaData.GraphNode(11.0, 1.0));
                // Both start at 0 and are filled through ref by AddFunction with the index it
                // reports for each function added.
                int negativeFunctionIndex = 0;
                int positiveFunctionIndex = 0;
                // These two calls add functions to VD's shared function collection, so each
                // plastic RC hinge processed adds two entries.
                VD.functions.AddFunction(new VelkaData.Function(graphNodeList1, true), ref negativeFunctionIndex);
                VD.functions.AddFunction(new VelkaData.Function(graphNodeList2, true), ref positiveFunctionIndex);
                VelkaData.direction direction4 = direction;
                bool rigid = plasticRcHinge.rigid;
                double? nullable16 = plasticRcHinge.valueSpecified ? new double?(plasticRcHinge.value) : new double?();
                // The hinge refers to its functions by id, taken as the reported index plus one.
                // For example, index 4 gives id 5.
                int idMomentNegativeFunctionGraphNode = negativeFunctionIndex + 1;
                int idMomentPositiveFunctionGraphNode = positiveFunctionIndex + 1;
                // The hinge's own parameters travel only through the two function ids; the XML
                // object itself is not passed on.
                springBase = new Spring_plastic_rc_hinge(direction4, rigid, nullable16, idMomentNegativeFunctionGraphNode, idMomentPositiveFunctionGraphNode);
            }
            else if (momentDiagram != null)
            {
                // The line hinge uses two separate moment diagrams, one for positive and one for
                // negative moment, both controlled by a single force direction.
                VelkaData.direction direction5 = direction;
                double? nullable17 = momentDiagram.valueSpecified ? new double?(momentDiagram.value) : new double?();
                int rigid = momentDiagram.rigid ? 1 : 0;
                // Unlike the stiffness diagram, dependent_on_force is converted without checking a
                // Specified flag, so this is never null.
                VelkaData.direction? constraintForce = new VelkaData.direction?(VelkaData.ConvertDirection(momentDiagram.dependent_on_force));
                // The positive and negative diagrams are used as given, without the
                // GetDiagramXYFromBase resolution, and are marked DoNotModify instead of Default.
                VelkaData.Function momentPosDiagram = new VelkaData.Function((diagram_xy_base)momentDiagram.diagram_force_positive_moment, support, true, VelkaData.Function.function_type.DoNotModify, doNotMerge, interpolate: VelkaData.Function.interpolate_type.Linear);
                VelkaData.Function momentNegDiagram = new VelkaData.Function((diagram_xy_base)momentDiagram.diagram_force_negative_moment, support, true, VelkaData.Function.function_type.DoNotModify, doNotMerge, interpolate: VelkaData.Function.interpolate_type.Linear);
                VelkaData VD4 = VD;
                int? nullable18 = momentDiagram.materialSpecified ? new int?((int)momentDiagram.material) : new int?();
                int? nullable19 = momentDiagram.material_visco_parameterSpecified ? new int?((int)momentDiagram.material_visco_parameter) : new int?();
                // The argument order differs from Spring_function: here direction comes first,
                // followed by value, rigid and the controlling force, and only then the two
                // diagrams.
                springBase = new Spring_2functions(direction5, nullable17, rigid != 0, constraintForce, momentPosDiagram, momentNegDiagram, VD4, nullable18, nullable19);
            }
            else if (inefficacyFriction != null)
                springBase = new Spring_inefficacy_subsoil_friction(inefficacyFriction, direction, VD);
            else if (inefficacyYielding != null)
                springBase = new Spring_inefficacy_subsoil_yielding(inefficacyYielding, direction, VD);
            else if (RS is SolverMi.XML.spring_inefficacy)
                springBase = new Spring_inefficacy(RS, direction, VD);
            else if (RS is SolverMi.XML.spring_scaffold)
                springBase = new Spring_scaffold_support(ref RS, direction);
            else if (RS is SolverMi.XML.spring_scaffold_support)
                springBase = new Spring_scaffold_support(ref RS, direction);
            else if (springScaffoldHinge != null)
                springBase = new Spring_scaffold_hinge(ref springScaffoldHinge, direction, VD);
            else if (springScaffoldHingeUyUz != null)
                springBase = new Spring_scaffold_hinge(ref springScaffoldHingeUyUz, direction, VD);
            else if (RS is SolverMi.XML.spring_friction_one_force)
                springBase = new Spring_friction(ref RS, direction);
            else if (RS is SolverMi.XML.spring_friction_two_forces)
                springBase = new Spring_friction(ref RS, direction);
            else if (RS is SolverMi.XML.spring_friction_resultant)
                springBase = new Spring_friction(ref RS, direction);
            else if (RS is SolverMi.XML.spring_friction_plane)
                springBase = new Spring_friction(ref RS, direction);
            else if (connectionMultiplier != null)
            {
                // A connection multiplier is expressed as a linear spring: the second argument is
                // fixed at 0.0, the three middle arguments are null, and the last argument is the
                // negated coefficient. For example, a coefficient of 2.5 passes -2.5.
                VelkaData.direction direction6 = direction;
                double? nullable20 = new double?(0.0);
                double? nullable21 = new double?(-connectionMultiplier.coefficient);
                springBase = new Spring_linear(direction6, nullable20, new bool?(), new int?(), new int?(), nullable21);
            }
            else
                throw new Exception("Unknown support type \"" + RS.GetType().ToString() + "\"!");
            // Any RS type not matched above reaches the final else, which throws an exception
            // naming its runtime type.
            return springBase;
        }

        /// <summary>
        /// Hinges take the same dispatch as springs, with support and doNotMerge left at their
        /// false defaults.
        /// </summary>
        private static VelkaData.Spring_base CreateHingeComponent(SolverMi.XML.spring_base RS, VelkaData.direction direction, VelkaData VD)
        {
            return VelkaData.CreateSpringComponent(RS, direction, VD);
        }

        /// <summary>
        /// Returns null when no eccentricity is given; otherwise returns a new three-element array
        /// in x, y, z order.
        /// </summary>
        private static double[] CreateEcc(SolverMi.XML.eccentricity_3d ecc)
        {
            if (ecc == null)
                return null;
            return new double[3] { ecc.x, ecc.y, ecc.z };
        }

        private VelkaData.Node GetNodeById(int i)
        {
            return this.nodes.GetNodeById(i);
        }

        /// <summary>
        /// Keeps the order of the ids, gives repeated entries for repeated ids, and returns an
        /// empty list for an empty input. Each id goes through the single-id lookup in turn.
        /// </summary>
        private List<VelkaData.Node> GetNodeByIds(List<int> i)
        {
            List<VelkaData.Node> nodeList = new List<VelkaData.Node>();
            foreach (int id in i)
                nodeList.Add(this.GetNodeById(id));
            return nodeList;
        }

        private VelkaData.Line GetLineById(int i)
        {
            return this.lines.GetLineById(i);
        }

        /// <summary>
        /// All analysis settings share one set list. The table maps a settings id of the given kind
        /// to its position in that list, and the entry is then cast to the expected subtype.
        /// </summary>
        private VelkaData.StaticAnalysisSettings GetStaticAnalysisSettingsById(int i)
        {
            // If the entry at that position is not a StaticAnalysisSettings, the cast throws
            // InvalidCastException.
            return (VelkaData.StaticAnalysisSettings)this.analyses_settings.set[this.analyses_settings.table.IdToIxStaticAnalysisSettings(i)];
        }

        private VelkaData.ModalAnalysis GetModalAnalysisSettingsById(int i)
        {
            return (VelkaData.ModalAnalysis)this.analyses_settings.set[this.analyses_settings.table.IdToIxModalAnalysisSettings(i)];
        }

        /// <summary>
        /// This getter alone returns the base AnalysisSettings without a cast, so the caller
        /// receives whatever settings object is stored at that position.
        /// </summary>
        private VelkaData.AnalysisSettings GetStabilityAnalysisSettingsById(int i)
        {
            return this.analyses_settings.set[this.analyses_settings.table.IdToIxStabilityAnalysisSettings(i)];
        }

        /// <summary>
        /// Pushover settings are stored as NonlinearStabilityAnalysis entries in the same shared
        /// list.
        /// </summary>
        private VelkaData.NonlinearStabilityAnalysis GetPushoverAnalysisSettingsById(int i)
        {
            return (VelkaData.NonlinearStabilityAnalysis)this.analyses_settings.set[this.analyses_settings.table.IdToIxPushoverAnalysisSettings(i)];
        }

        private VelkaData.TimeAnalysis GetTimeAnalysisSettingsById(int i)
        {
            return (VelkaData.TimeAnalysis)this.analyses_settings.set[this.analyses_settings.table.IdToIxTimeAnalysisSettings(i)];
        }

        private VelkaData.Member GetMemberById(int i)
        {
            return this.members.GetMemberById(i);
        }

        private VelkaData.Surface GetSurfaceById(int i)
        {
            return this.surfaces.GetSurfaceById(i);
        }

        private VelkaData.Solid GetSolidById(int i)
        {
            return this.solids.GetSolidById(i);
        }

        private VelkaData.FiniteElementData GetFiniteElementDataById(int i)
        {
            return this.finiteElementsData.GetFiniteElementDataById(i);
        }

        private VelkaData.Discontinuity GetDiscontinuityById(int i)
        {
            return this.discontinuities.GetDiscontinuityById(i);
        }

        /// <summary>
        /// Static because the list is passed in instead of read from this instance. The search is
        /// linear and, for duplicate ids, returns the first match.
        /// </summary>
        private static VelkaData.Gas_parameters GetGasParametersById(
          int i,
          List<VelkaData.Gas_parameters> gas_parameters)
        {
            int index = gas_parameters.FindIndex(x => x.id == i);
            // A missing id is reported by an exception that includes the id.
            if (index < 0)
                throw new Exception("Unable to find GasParameters ID: \"" + i.ToString() + "\".");
            return gas_parameters[index];
        }

        private VelkaData.MemberHinge GetMemberHingeById(int i)
        {
            return this.contacts.GetMemberHingeById(i);
        }

        private VelkaData.MemberNonlinearity GetMemberNonlinearityById(int i)
        {
            return this.member_nonlinearities.GetMemberNonlinearityById(i);
        }

        private VelkaData.NodeReleaseType GetNodeReleaseTypeById(int i)
        {
            return this.contacts.GetNodeReleaseTypeById(i);
        }

        private VelkaData.LineReleaseType GetLineReleaseTypeById(int i)
        {
            return this.contacts.GetLineReleaseTypeById(i);
        }

        private VelkaData.SurfaceReleaseType GetSurfaceReleaseTypeById(int i)
        {
            return this.contacts.GetSurfaceReleaseTypeById(i);
        }

        /// <summary>
        /// Reductions are kept in a dictionary keyed by id. An unknown id throws instead of
        /// returning null.
        /// </summary>
        private VelkaData.ReductionForModalAnalysis GetReductionForModalAnalysisById(int i)
        {
            VelkaData.ReductionForModalAnalysis modalAnalysisById;
            if (!this.reduction_modal_analysis.reduction.TryGetValue(i, out modalAnalysisById))
                throw new Exception("Not find ReductionForModalAnalysis Id: \"" + i.ToString() + "\".");
            return modalAnalysisById;
        }

        /// <summary>
        /// Maps the XML model type to the solver's model_type. Every case keeps its name except
        /// SHELL_TORSION, which becomes WARPING. Any other value throws.
        /// </summary>
        private static VelkaData.model_type ConvertModel(SolverMi.XML.solver_model_type RM)
        {
            switch (RM)
            {
                case SolverMi.XML.solver_model_type.MEMBRANE:
                    return VelkaData.model_type.MEMBRANE;
                case SolverMi.XML.solver_model_type.PLATE:
                    return VelkaData.model_type.PLATE;
                case SolverMi.XML.solver_model_type.SHELL:
                    return VelkaData.model_type.SHELL;
                case SolverMi.XML.solver_model_type.SHELL_TORSION:
                    return VelkaData.model_type.WARPING;
                case SolverMi.XML.solver_model_type.WALL_XY:
                    return VelkaData.model_type.WALL_XY;
                case SolverMi.XML.solver_model_type.WALL_XZ:
                    return VelkaData.model_type.WALL_XZ;
                case SolverMi.XML.solver_model_type.WALL_XZ_PLANE_STRAIN:
                    return VelkaData.model_type.WALL_XZ_PLANE_STRAIN;
                case SolverMi.XML.solver_model_type.WALL_XZ_ROTATIONAL_SYMMETRY:
                    return VelkaData.model_type.WALL_XZ_ROTATIONAL_SYMMETRY;
                default:
                    throw new Exception("Unknown model: \"" + RM.ToString() + "\".");
            }
        }

        /// <summary>
        /// Only MINUS_Z and PLUS_Z are supported; any other value throws.
        /// </summary>
        private static VelkaData.Surface.e_alignment ConvertAlignment(
          SolverMi.XML.surface_alignment_type surface_alignment_type)
        {
            switch (surface_alignment_type)
            {
                case SolverMi.XML.surface_alignment_type.MINUS_Z:
                    return VelkaData.Surface.e_alignment.minus_z;
                case SolverMi.XML.surface_alignment_type.PLUS_Z:
                    return VelkaData.Surface.e_alignment.plus_z;
                default:
                    throw new Exception("Unsupported surface_alignment_type! Type: " + surface_alignment_type.GetType().ToString());
            }
        }

        /// <summary>
        /// Converts element by element with the single-value overload, keeping the order. The list
        /// is created with the input length as its capacity.
        /// </summary>
        private static List<VelkaData.direction> ConvertDirection(SolverMi.XML.direction[] RD)
        {
            List<VelkaData.direction> directionList = new List<VelkaData.direction>(RD.Length);
            foreach (SolverMi.XML.direction RRD in RD)
                directionList.Add(VelkaData.ConvertDirection(RRD));
            return directionList;
        }

        /// <summary>
        /// The six degrees of freedom map one to one: three translations and three rotations. Any
        /// other value throws.
        /// </summary>
        private static VelkaData.direction ConvertDirection(SolverMi.XML.direction RD)
        {
            switch (RD)
            {
                case SolverMi.XML.direction.X:
                    return VelkaData.direction.x;
                case SolverMi.XML.direction.Y:
                    return VelkaData.direction.y;
                case SolverMi.XML.direction.Z:
                    return VelkaData.direction.z;
                case SolverMi.XML.direction.PHI_X:
                    return VelkaData.direction.phi_x;
                case SolverMi.XML.direction.PHI_Y:
                    return VelkaData.direction.phi_y;
                case SolverMi.XML.direction.PHI_Z:
                    return VelkaData.direction.phi_z;
                default:
                    throw new Exception("Unknown direction: \"" + RD.ToString() + "\".");
            }
        }

        /// <summary>
        /// The pushover enum has its own negative variants: X1 becomes x_minus and Y1 becomes
        /// y_minus.
        /// </summary>
        private static VelkaData.direction ConvertDirection(SolverMi.XML.direction_pushover RD)
        {
            switch (RD)
            {
                case SolverMi.XML.direction_pushover.X:
                    return VelkaData.direction.x;
                case SolverMi.XML.direction_pushover.Y:
                    return VelkaData.direction.y;
                case SolverMi.XML.direction_pushover.X1:
                    return VelkaData.direction.x_minus;
                case SolverMi.XML.direction_pushover.Y1:
                    return VelkaData.direction.y_minus;
                default:
                    throw new Exception("Unknown direction_pushover: \"" + RD.ToString() + "\".");
            }
        }

        /// <summary>
        /// Axis enums with only two members map onto the same shared direction enum as the full
        /// six-direction overload.
        /// </summary>
        private static VelkaData.direction ConvertDirection(SolverMi.XML.axis_yz RD)
        {
            switch (RD)
            {
                case SolverMi.XML.axis_yz.Y:
                    return VelkaData.direction.y;
                case SolverMi.XML.axis_yz.Z:
                    return VelkaData.direction.z;
                default:
                    throw new Exception("Unknown direction: \"" + RD.ToString() + "\".");
            }
        }

        private static VelkaData.direction ConvertDirection(SolverMi.XML.axis_xy RD)
        {
            switch (RD)
            {
                case SolverMi.XML.axis_xy.X:
                    return VelkaData.direction.x;
                case SolverMi.XML.axis_xy.Y:
                    return VelkaData.direction.y;
                default:
                    throw new Exception("Unknown direction: \"" + RD.ToString() + "\".");
            }
        }

        /// <summary>
        /// Besides the six single directions, mass can act on groups: ALL, TRANSLATIONS and
        /// ROTATIONS map to the solver's all, translation and rotation directions.
        /// </summary>
        private static VelkaData.direction ConvertDirection(SolverMi.XML.mass_direction RD)
        {
            switch (RD)
            {
                case SolverMi.XML.mass_direction.X:
                    return VelkaData.direction.x;
                case SolverMi.XML.mass_direction.Y:
                    return VelkaData.direction.y;
                case SolverMi.XML.mass_direction.Z:
                    return VelkaData.direction.z;
                case SolverMi.XML.mass_direction.PHI_X:
                    return VelkaData.direction.phi_x;
                case SolverMi.XML.mass_direction.PHI_Y:
                    return VelkaData.direction.phi_y;
                case SolverMi.XML.mass_direction.PHI_Z:
                    return VelkaData.direction.phi_z;
                case SolverMi.XML.mass_direction.ALL:
                    return VelkaData.direction.all;
                case SolverMi.XML.mass_direction.TRANSLATIONS:
                    return VelkaData.direction.translation;
                case SolverMi.XML.mass_direction.ROTATIONS:
                    return VelkaData.direction.rotation;
                default:
                    throw new Exception("Unknown direction: \"" + RD.ToString() + "\".");
            }
        }

        /// <summary>
        /// Resolves a possibly indirect diagram reference through Functions.GetDiagramBase using
        /// VD. Only a diagram_xy result is accepted. The error message serializes the original
        /// reference db, not the resolved object, to JSON.
        /// </summary>
        private static SolverMi.XML.diagram_xy GetDiagramXYFromBase(VelkaData VD, diagram_xy_base db)
        {
			diagram_xy_base diagramBase = Functions.GetDiagramBase(db, VD);
			if (!(diagramBase is SolverMi.XML.diagram_xy))
				throw new Exception("Reference to the unsupported function. This function is not type == diagram_xy: " + Newtonsoft.Json.JsonConvert.SerializeObject(db, Newtonsoft.Json.Formatting.None) + "!");
			return (SolverMi.XML.diagram_xy)diagramBase;
		}
		/// <summary>
		/// A translation-only mass direction; ALL maps to the same all value used by the full
		/// mass_direction overload.
		/// </summary>
		private static VelkaData.direction ConvertDirection(SolverMi.XML.mass_translation_direction RD)
        {
            switch (RD)
            {
                case SolverMi.XML.mass_translation_direction.X:
                    return VelkaData.direction.x;
                case SolverMi.XML.mass_translation_direction.Y:
                    return VelkaData.direction.y;
                case SolverMi.XML.mass_translation_direction.Z:
                    return VelkaData.direction.z;
                case SolverMi.XML.mass_translation_direction.ALL:
                    return VelkaData.direction.all;
                default:
                    throw new Exception("Unknown direction: \"" + RD.ToString() + "\".");
            }
        }

        /// <summary>
        /// Rotation-only directions map to the three phi directions.
        /// </summary>
        private static VelkaData.direction ConvertDirection(
          SolverMi.XML.rotation_direction RRD)
        {
            switch (RRD)
            {
                case SolverMi.XML.rotation_direction.PHI_X:
                    return VelkaData.direction.phi_x;
                case SolverMi.XML.rotation_direction.PHI_Y:
                    return VelkaData.direction.phi_y;
                case SolverMi.XML.rotation_direction.PHI_Z:
                    return VelkaData.direction.phi_z;
                default:
                    throw new Exception("Unknown direction: \"" + RRD.ToString() + "\".");
            }
        }

        private static bool CheckProjectionDirection(
          VelkaData.projection on,
          SolverMi.XML.translation_direction projection_direction)
        {
            bool flag = on == VelkaData.projection.Projection && false;
            if (flag)
                throw new Exception("Missing projection_direction for surface_load_uniform_mass!");
            return flag;
        }

        /// <summary>
        /// Translation-only directions map to x, y and z.
        /// </summary>
        private static VelkaData.direction ConvertDirection(
          SolverMi.XML.translation_direction RTD)
        {
            switch (RTD)
            {
                case SolverMi.XML.translation_direction.X:
                    return VelkaData.direction.x;
                case SolverMi.XML.translation_direction.Y:
                    return VelkaData.direction.y;
                case SolverMi.XML.translation_direction.Z:
                    return VelkaData.direction.z;
                default:
                    throw new Exception("Unknown direction: \"" + RTD.ToString() + "\".");
            }
        }

        /// <summary>
        /// Returns the separate plate_thickness_direction enum, not direction, so it accepts the
        /// local_x and local_y axes besides the three global ones.
        /// </summary>
        private static VelkaData.plate_thickness_direction ConvertDirection(
          SolverMi.XML.plate_thickness_direction RTD)
        {
            switch (RTD)
            {
                case SolverMi.XML.plate_thickness_direction.X:
                    return VelkaData.plate_thickness_direction.x;
                case SolverMi.XML.plate_thickness_direction.Y:
                    return VelkaData.plate_thickness_direction.y;
                case SolverMi.XML.plate_thickness_direction.Z:
                    return VelkaData.plate_thickness_direction.z;
                case SolverMi.XML.plate_thickness_direction.local_x:
                    return VelkaData.plate_thickness_direction.local_x;
                case SolverMi.XML.plate_thickness_direction.local_y:
                    return VelkaData.plate_thickness_direction.local_y;
                default:
                    throw new Exception("Unknown direction: \"" + RTD.ToString() + "\".");
            }
        }

        /// <summary>
        /// Element and Projection are the only supported values; anything else throws
        /// NotImplementedException.
        /// </summary>
        private static VelkaData.projection ConvertProjection(SolverMi.XML.projection_type RPT)
        {
            switch (RPT)
            {
                case SolverMi.XML.projection_type.ELEMENT:
                    return VelkaData.projection.Element;
                case SolverMi.XML.projection_type.PROJECTION:
                    return VelkaData.projection.Projection;
                default:
                    throw new NotImplementedException();
            }
        }

        private static VelkaData.projection ConvertProjection(
          SolverMi.XML.distance_projection_type RPT)
        {
            switch (RPT)
            {
                case SolverMi.XML.distance_projection_type.ELEMENT:
                    return VelkaData.projection.Element;
                case SolverMi.XML.distance_projection_type.PROJECTION:
                    return VelkaData.projection.Projection;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The checked cast throws OverflowException for any value above int.MaxValue, such as
        /// 3000000000, so no id silently becomes negative. A null input gives an empty array, or
        /// null when allow_null is set.
        /// </summary>
        private static int[] ConvertUintArray(uint[] v, bool allow_null = false)
        {
            if (v != null)
            {
                int[] numArray = new int[v.Length];
                for (int index = 0; index < v.Length; ++index)
                    numArray[index] = checked((int)v[index]);
                return numArray;
            }
            return !allow_null ? new int[0] : null;
        }

        /// <summary>
        /// Same conversion and overflow rule as ConvertUintArray, but it builds a List. A null
        /// input gives an empty list unless allow_null asks for null.
        /// </summary>
        private static List<int> ConvertUintArrayToList(
          uint[] v,
          bool allow_null = false)
        {
            if (v != null)
            {
                List<int> intList = new List<int>(v.Length);
                for (int index = 0; index < v.Length; ++index)
                    intList.Add(checked((int)v[index]));
                return intList;
            }
            return allow_null ? null : new List<int>();
        }

        /// <summary>
        /// Pairs each converted id with 0 as its second item. A null input always gives an empty
        /// list; there is no option to return null.
        /// </summary>
        private static List<ValueTuple<int, int>> ConvertUintArrayToListOfTuplesIntInt(
          uint[] v)
        {
            if (v != null)
            {
                List<ValueTuple<int, int>> valueTupleList = new List<ValueTuple<int, int>>(v.Length);
                for (int index = 0; index < v.Length; ++index)
                    valueTupleList.Add(new ValueTuple<int, int>(checked((int)v[index]), 0));
                return valueTupleList;
            }
            return new List<ValueTuple<int, int>>();
        }

        /// <summary>
        /// Wraps one id into a one-element array, using the same checked conversion.
        /// </summary>
        private static int[] ConvertUintArray(uint v)
        {
            return new int[1]
            {
        checked ((int) v)
            };
        }

        /// <summary>
        /// Tells the spectral analysis whether the spectrum's abscissa is frequency or period. Any
        /// other value throws.
        /// </summary>
        private static SpectralAnalysis.e_spectrumType ConvertResponseSpectrumDiagramType(
          response_spectrum_diagram_type type)
        {
            switch (type)
            {
                case response_spectrum_diagram_type.FREQUENCY:
                    return SpectralAnalysis.e_spectrumType.Frequency;
                case response_spectrum_diagram_type.PERIOD:
                    return SpectralAnalysis.e_spectrumType.Period;
                default:
                    throw new Exception("response_spectrum_diagram_type: " + type.ToString() + " is not implemented!");
            }
        }

        /// <summary>
        /// Converts one unsigned value to int with the same overflow check as the array versions.
        /// </summary>
        private static int ConvertUint(uint v)
        {
            return checked((int)v);
        }
    }
}
