/*
 * Reads project-wide structural settings from the solver input and defines the base task record
 * used to schedule solver work, together with the analysis task subtype. GlobalStructureSettings
 * is built from a solver_input. It checks that a model type is present when the tasks need one,
 * collapses the input model to SHELL, WARPING or MEMBRANE while keeping the input model in
 * model_real, and derives a zero-padding format from the maximal number of analyses. Its other
 * methods turn the model and axis settings into labels, counts and masks. Task carries ids, a
 * guid, a merge tuple and predecessor/successor guid sets, and its helpers pick behaviour by
 * matching the concrete subtype. AnalysisTask binds a task to an Analysis looked up in VelkaData
 * and can rebind it while keeping bisection and modification state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.MinorTask;

using static SolverM.InputBinaryFile;
using Newtonsoft.Json;

using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json.Linq;
using static SolverMi.XML;
using System.Security.Principal;
using System.Runtime.Intrinsics.X86;
using System.Collections.Concurrent;
using static SolverM.VelkaData.Dependency;
using Vector = double[];
using System.Runtime.Loader;
using System.Runtime.InteropServices.Marshalling;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class VelkaData
    {

        public partial class IndependentMeshSettings
        {
            /// <summary>
            /// Removes every occurrence of node index x from the surface's independent integrated
            /// nodes, not just the first, so duplicates are also dropped; an absent x leaves the
            /// list unchanged.
            /// </summary>
            void RemoveIndependentRoot(Surface s, int x) =>
                s.geometry.integrated_nodes_independent.RemoveAll(xx => xx == x);

            /// <summary>
            /// Does the same as the node helper above, but for the surface's list of independent
            /// integrated lines.
            /// </summary>
            void RemoveIndependentLines(Surface s, int x) =>
                s.geometry.integrated_lines_independent.RemoveAll(xx => xx == x);

        } // independent settings
        /// <summary>
        /// Model, gravity, temperature, axis orientation, output digit count and project name for
        /// the whole structure. Apart from model, every property has a private setter and is
        /// assigned only in the constructor; properties the input does not specify keep the
        /// defaults given here.
        /// </summary>
        [Serializable]
        public class GlobalStructureSettings
        {
            /// <summary>
            /// The model the solver works with. When the constructor reads a model from the input,
            /// this ends up as WARPING, MEMBRANE or SHELL. The setter is public, so later code may
            /// replace it.
            /// </summary>
            public model_type model { get; set; } = model_type.SHELL;
            /// <summary>
            /// The model type as given in the input, before it is collapsed into model. NumModel
            /// reads it to add the plane stress, plane strain or axisymmetric suffix.
            /// </summary>
            public model_type model_real { get; private set; } = model_type.SHELL;

            /// <summary>
            /// Taken from the input only when the model type is specified; otherwise it stays 0.
            /// </summary>
            public double acceleration_of_gravity { get; private set; }

            public double temperature { get; private set; } = 0;

            /// <summary>
            /// True when the input says the global Z axis points downward; AxisZ turns it into
            /// "DOWN" or "UP".
            /// </summary>
            public bool globalAxisDown { get; private set; }

            /// <summary>
            /// True when the input says the local Z axis points downward; AxisLocalZ turns it into
            /// text.
            /// </summary>
            public bool localAxisDown { get; private set; }

            /// <summary>
            /// Number of decimal digits needed to write the largest analysis number. It stays 6
            /// unless the input gives maximal_number_of_analysis.
            /// </summary>
            public int nDigits { get; private set; } = 6;

            /// <summary>
            /// Standard numeric format "D" plus nDigits. For example, "D3" writes 7 as "007", so
            /// numbered outputs sort and align.
            /// </summary>
            public string nDigitsFormat { get; private set; }

            public string project_name { get; private set; } = string.Empty;

            public bool use_lagrange_multipliers { get; private set; }

            /// <summary>
            /// Order matters: input is validated first, then the model is converted and collapsed,
            /// then optional values are copied. nDigitsFormat is built last so it uses the final
            /// nDigits, even when no global settings are given.
            /// </summary>
            public GlobalStructureSettings(solver_input SI)
            {
                // A model type may be left out only when every task is a sections or a
                // minimum-curvature task. Any other task kind makes a missing model_type an error.
                // An empty task list passes this check.
                if (SI.tasks.Any(x => (!(x is task_sections) && !(x is task_min_curvature))))
                {
                    if (SI?.structure?.global_settings?.model_typeSpecified != true)
                    {
                        throw new Exception("Missing model type definition.");
                    }
                }

                // Without specified global settings, none of the values below are read, and the
                // property defaults stay in place.
                if (SI?.structure?.global_settings?.model_typeSpecified == true)
                {
                    // ConvertModel maps the input enum to model_type. The result is kept unchanged
                    // in model_real before model is collapsed.
                    model_real = ConvertModel(SI.structure.global_settings.model_type);

                    // Copies the real model first; the check below then replaces every type except
                    // WARPING and MEMBRANE with SHELL. For example, a WALL_XZ_PLANE_STRAIN input
                    // gives model SHELL and model_real WALL_XZ_PLANE_STRAIN.
                    model = model_real;

                    // Work arround for mistake of FBRRobot where real WARPING, etc... 
                    if (model != model_type.WARPING && model != model_type.MEMBRANE)
                        model = model_type.SHELL;

                    acceleration_of_gravity = SI.structure.global_settings.acceleration_of_gravity;

                    globalAxisDown = SI.structure.global_settings.has_global_axis_z_downward_orientation;
                    localAxisDown = SI.structure.global_settings.has_local_axis_z_downward_orientation;

                    // A maximal number of analyses below 1 is rejected before any logarithm is
                    // taken, so Log10 never sees zero or a negative value.
                    if (SI.structure.global_settings.maximal_number_of_analysisSpecified)
                    {
                        if (SI.structure.global_settings.maximal_number_of_analysis < 1)
                            throw new Exception("Maximal number of analysis (global_settings) \"" + SI.structure.global_settings.maximal_number_of_analysis.ToString() + "\" is not positive!");

                        // floor(log10(n) + 1) is the number of decimal digits of n. For example, n
                        // = 250 gives log10 ≈ 2.398, plus 1 is 3.398, and the floor is 3; n = 1000
                        // gives exactly 4.
                        nDigits = Convert.ToInt32(Math.Floor(Math.Log10((double)SI.structure.global_settings.maximal_number_of_analysis) + 1));
                    }

                    if (SI.structure.global_settings.temperatureSpecified)
                    {
                        temperature = SI.structure.global_settings.temperature;
                    }

                    // An empty or null project name from the input keeps the default empty string
                    // instead of setting null.
                    if (!string.IsNullOrEmpty(SI.structure.global_settings.project_name))
                    {
                        project_name = SI.structure.global_settings.project_name;
                    }

                    if (SI.structure.global_settings.use_lagrange_multipliersSpecified)
                    {
                        use_lagrange_multipliers = SI.structure.global_settings.use_lagrange_multipliers;
                    }
                }

                nDigitsFormat = "D" + nDigits.ToString();
            }


            /// <summary>
            /// Number of degrees of freedom per node for the given model. It returns 3 for PLATE,
            /// WALL_XY and MEMBRANE, 6 for SHELL and 7 for WARPING. Any other model value throws.
            /// </summary>
            public static int GetDOF(model_type model)
            {
                return model switch
                {
                    model_type.PLATE => 3, // 2D plate: u, v, w
                    model_type.WALL_XY => 3, // Membrane (wall XY problem): u, v, αx (RZ rotation)
                    model_type.SHELL => 6,  // Shell (3D structure): u, v, w, αx, αy, αz (3D problem)
                    model_type.WARPING => 7,  // Warping developed as shell 
                    model_type.MEMBRANE => 3,
                    _ => throw new Exception("Unknown model type:\"" + model.GetType().ToString() + "\".")
                };
            }

            /// <summary>
            /// Uses the collapsed model, not model_real, so after the constructor the result is 6,
            /// 7 or 3.
            /// </summary>
            public int GetDOF()
            {
                return GetDOF(model);
            }

            /// <summary>
            /// Spatial dimension of the model: 2 for PLATE and WALL_XY, 3 for the other listed
            /// types. Values not listed throw.
            /// </summary>
            public static int GetDimension(model_type model)
            {
                return model switch
                {
                    model_type.PLATE => 2, // 2D plate: u, v, w
                    model_type.WALL_XY => 2, // Membrane (wall XY problem): u, v, αx (RZ rotation)
                    model_type.SHELL => 3,  // Shell: u, v, w, αx, αy, αz (3D problem)
                    model_type.WARPING => 3,  // Warping developed as shell 
                    model_type.MEMBRANE => 3,
                    model_type.WALL_XZ_PLANE_STRAIN => 3,// 2D XZ: (u,w)->(u,w)
                    model_type.WALL_XZ_ROTATIONAL_SYMMETRY => 3,// 2D XZ: (u,w)->(u,w)
                    _ => throw new Exception("Unknown model type:\"" + model.GetType().ToString() + "\"."),
                };
            }

            /// <summary>
            /// Like GetDOF(), this reads the collapsed model, so a plate or wall input still
            /// reports the dimension of SHELL.
            /// </summary>
            public int GetDimension()
            {
                return GetDimension(model);
            }

            /// <summary>
            /// Builds a numeric model code from model and then adds an analysis-kind suffix taken
            /// from model_real. For example, an input of WALL_XZ_ROTATIONAL_SYMMETRY gives model
            /// SHELL, so the code is "3", and the real model adds ", AXI_SYMMETRIC". The result is
            /// "3, AXI_SYMMETRIC".
            /// </summary>
            public string NumModel()
            {
                string mod = "";
                switch (model)
                {
                    case model_type.PLATE:
                        mod = "1";
                        break;
                    case model_type.WALL_XY:
                        mod = "2";
                        break;
                    case model_type.WALL_XZ:
                        mod = "3";
                        break;
                    case model_type.WALL_XZ_PLANE_STRAIN:
                        mod = "3"; //Number of 2D problem is the same in this case, but Mp.stiff.uz.E2 */ 1.0E-06, not 1.0E-12
                        break;
                    case model_type.WALL_XZ_ROTATIONAL_SYMMETRY:
                        mod = "3"; //Number of 2D problem is the same in this case, but Mp.stiff.uz.E2 */ 1.0E-06, not 1.0E-12
                        break;
                    case model_type.SHELL:
                        mod = "3";
                        break;
                    case model_type.WARPING:
                        mod = "4";
                        break;
                    case model_type.MEMBRANE:
                        mod = "5";
                        break;

                    default:
                        throw new Exception("Unknown model!");
                }

                // The second switch must accept every model_real value the first switch's model
                // can pair with. Types that need no suffix break out with the code unchanged, and
                // anything unlisted throws.
                switch (model_real)
                {
                    case model_type.WALL_XZ:
                    case model_type.WALL_XY:
                        mod += ", PLANE_STRESS";
                        break;
                    case model_type.WALL_XZ_PLANE_STRAIN:
                        mod += ", PLANE_STRAIN";
                        break;
                    case model_type.WALL_XZ_ROTATIONAL_SYMMETRY:
                        mod += ", AXI_SYMMETRIC";
                        break;
                    case model_type.PLATE:
                    case model_type.SHELL:
                    case model_type.WARPING:
                    case model_type.MEMBRANE:
                        break;
                    default:
                        throw new Exception("Unknown model!");
                }

                return mod;
            }



            /// <summary>
            /// Returns "GDOF = " followed by a seven-character mask of T and F, one character per
            /// degree-of-freedom slot. It depends only on the model passed in, not on an instance.
            /// For example, SHELL gives "GDOF = TTTTTTF", and an unlisted model throws.
            /// </summary>
            public static string GetNexxDofString(model_type m)
            {
                // The all-T default is always overwritten by a case or the method throws, so it
                // never reaches the result.
                string mask = "TTTTTTT";
                switch (m)
                {
                    /*   U V w FI1 FI2 FIz */
                    case model_type.PLATE:
                        mask = "FFTTTFF";
                        break; //odpovida WALL
                    case model_type.WALL_XY:
                        mask = "TTFFFTF";
                        break;
                    case model_type.WALL_XZ:
                        mask = "TFTFTFF";
                        break; //odpovida PLATE
                    case model_type.WALL_XZ_PLANE_STRAIN:
                        mask = "TFTFTFF";
                        break; //odpovida PLATE
                    case model_type.WALL_XZ_ROTATIONAL_SYMMETRY:
                        mask = "TFTFTFF";
                        break; //odpovida PLATE
                    case model_type.SHELL:
                        mask = "TTTTTTF";
                        break;
                    case model_type.WARPING:
                        mask = "TTTTTTT";
                        break;
                    case model_type.MEMBRANE:
                        mask = "TTTFFFF";
                        break;
                    default:
                        throw new Exception("Unknown model!");
                }
                return "GDOF = " + mask;
            }

            /// <summary>
            /// Text name of the collapsed model. SHELL is written as "SOLID", and a model with no
            /// case here, such as any WALL_XZ variant, throws.
            /// </summary>
            public string StrModel()
            {
                string mod = "";
                switch (model)
                {
                    case model_type.PLATE:
                        mod = "PLATE";
                        break;
                    case model_type.WALL_XY:
                        mod = "WALL";
                        break;
                    case model_type.SHELL:
                        mod = "SOLID";
                        break;
                    case model_type.WARPING:
                        mod = "WARPING";
                        break;
                    case model_type.MEMBRANE:
                        mod = "MEMBRANE";
                        break;
                    default:
                        throw new Exception("Unknown model!");
                }
                return mod;
            }

            /// <summary>
            /// Returns "DOWN" when the global Z axis points downward, otherwise "UP".
            /// </summary>
            public string AxisZ()
            {
                string strAxisZ = "";
                if (globalAxisDown)
                {
                    strAxisZ = "DOWN";
                }
                else
                {
                    strAxisZ = "UP";
                }
                return strAxisZ;
            }

            /// <summary>
            /// Returns the same "DOWN"/"UP" text, but from the local axis flag.
            /// </summary>
            public string AxisLocalZ()
            {
                string strAxisZ = "";
                if (localAxisDown)
                {
                    strAxisZ = "DOWN";
                }
                else
                {
                    strAxisZ = "UP";
                }
                return strAxisZ;
            }
        } // GlobalStructureSettings 


        /// <summary>
        /// Třída reprezentující úlohu v projektu.
        /// Dědí z ní AnalysisTask, SectionTask, DiscontinuityTask, MeshTask atd.
        /// </summary>
        [Serializable]
        public class Task
        {
            /// <summary>Id úlohy</summary>
            public int id { get; private set; }
            /// <summary>
            /// Position of the task in its task list, kept separately from id.
            /// </summary>
            public int ix { get; private set; }
            /// <summary>
            /// Used by ReorderPostList to order successors; tasks with a higher count come first.
            /// </summary>
            public int merge_calc_count { get; set; }

            /// <summary>
            /// Task kind passed in by the concrete subclass, e.g. e_task.Analysis from
            /// AnalysisTask.
            /// </summary>
            public e_task type { get; private set; }
            /// <summary>
            /// A new random guid is made in the constructor. SetGuid can replace it, and preList
            /// and postList refer to tasks by this value.
            /// </summary>
            public Guid guid { get; private set; }

            (analysis_type mergeable_analysis_type,
                int mergeable_surface_mesh_num_of_nodes,
                int? mergeable_solid_mesh_num_of_nodes,
                int? mergeable_pattern_mesh_num_of_nodes,
                int? mergeable_independent_mesh_num_of_nodes,
                Guid mergeable_winkler_pasternak_distributions,
                Guid mergeable_own_forces,
                (
                bool mergeable_has_any_iteration_setting_low_order_FEM,
                bool mergeable_has_polynomial_option_from_file,
                int? mergeable_iteration_setting_count,
                int? mergeable_polynomial_order,
                (int lower_order, int higher_order)? mergeable_polynomial_zero_mean_order_change_setting_for_postprocessing_only
            )
            )? merge_calc_set;

            /// <summary>
            /// Public access to the merge tuple. AnalysisTask fills it from CreateTuple, and it is
            /// null until something assigns it.
            /// </summary>
            public (analysis_type mergeable_analysis_type,
                int mergeable_surface_mesh_num_of_nodes,
                int? mergeable_solid_mesh_num_of_nodes,
                int? mergeable_pattern_mesh_num_of_nodes,
                int? mergeable_independent_mesh_num_of_nodes,
                Guid mergeable_winkler_pasternak_distributions,
                Guid mergeable_own_forces,
                (
                bool mergeable_has_any_iteration_setting_low_order_FEM,
                bool mergeable_has_polynomial_option_from_file,
                int? mergeable_iteration_setting_count,
                int? mergeable_polynomial_order,
                (int lower_order, int higher_order)? mergeable_polynomial_zero_mean_order_change_setting_for_postprocessing_only)
            )? Merge_calc_set { get => merge_calc_set; set => merge_calc_set = value; }


            // successors & predecessors (fungují dobře různě dlouhé návaznosti, větvení úloh a robustně předcházejí OldIndexRecalculation a LastId)

            public readonly object preList_lock = new();
            /// <summary>
            /// Guids of tasks that come before this one. preList_lock is the object provided for
            /// synchronizing access to it.
            /// </summary>
            public HashSet<Guid> preList = new();  // predecessors of this task
            /// <summary>
            /// Guids of tasks that come after this one. ReorderPostList rebuilds this set in
            /// merge-count order.
            /// </summary>
            public HashSet<Guid> postList = new(); // successors of this task


            /// <summary>
            /// The id, index and type are fixed here, and each new task gets a fresh guid.
            /// </summary>
            public Task(int id, int index, e_task type)
            {
                this.id = id;
                this.ix = index;
                this.type = type;
                this.guid = Guid.NewGuid();
            }
            /// <summary>
            /// Replaces the generated guid. Other tasks' preList or postList entries still holding
            /// the old guid will no longer match.
            /// </summary>
            public void SetGuid(Guid guid)
            {
                this.guid = guid;
            }

            public int GetTaskId()
            {
                return id;
            }
            /// <summary>
            /// Builds one label for a group of tasks. Only the first element adds the type name,
            /// and every element adds its own identifier. For example, two analysis tasks with ids
            /// 3 and 5 and tags a and b give "Analysis 3 (a) 5 (b)". An empty list returns "", and
            /// an unlisted task subtype throws.
            /// </summary>
            public static string GetTypeAndId(List<Task> t)
            {
                string strType = "";
                for (int i = 0; i < t.Count; i++)
                {
                    switch (t[i])
                    {
                        // A mesh task adds its identifier only when it has a pattern task, and
                        // then uses the pattern task's guid. The " pasternak" marker is added only
                        // when the first element has one.
                        case MeshTask mt:
                            if (i == 0)
                            {
                                strType += "Mesh";
                                if (mt.patternTask != null)
                                {
                                    strType += " pasternak";
                                }
                            }
                            if (mt.patternTask != null)
                            {
                                strType += " " + mt.patternTask.guid.ToString();
                            }
                            break;
                        case AnalysisTask at:
                            if (i == 0)
                            {
                                strType += "Analysis";
                            }
                            strType += $" {at.analysis.id} ({at.analysis.tag})";
                            break;

                        case SectionTask st:
                            if (i == 0)
                            {
                                strType += "Section";
                            }
                            strType += $" {st.sectionGeometry.id}";
                            break;

                        case DiscontinuityTask dt:
                            if (i == 0)
                            {
                                strType += "Discontinuity";
                            }
                            strType += $" {dt.discontinuity.id}";
                            break;

                        case CuttingPatternTask cpt:
                            if (i == 0)
                            {
                                strType += "CuttingPatterns";
                            }
                            strType += $" {cpt.groupId} {cpt.guid.ToString()}";
                            break;

                        // Transformation-matrix tasks add only the type name, on the first
                        // element, and no identifier.
                        case TransMatricesTask tranmat_t:
                            if (i == 0)
                            {
                                strType += "Trans. matrices";
                            }
                            break;

                        case NodalConstraintsTask nct:
                            if (i == 0)
                            {
                                strType += "Nodal constraint";
                            }
                            strType += $" {nct.nodal_constraint.id}";
                            break;

                        case CurveFittingTask cft:
                            if (i == 0)
                            {
                                strType += "Curve fitting";
                            }
                            strType += $" {cft.fittingFunction.guid}";
                            break;

                        case MinCurvatureTask mct:
                            if (i == 0)
                            {
                                strType += "Min Curvature";
                            }
                            strType += $" {mct.guid}";
                            break;

                        case CleanTask ct:
                            if (i == 0)
                            {
                                strType += "Clean Task";
                            }
                            strType += $" {ct.clean}";
                            break;

                        default:
                            throw new Exception("Unknown Task!");
                    }
                }

                return strType;
            }
            /// <summary>
            /// Single-task version: the type name is always written, followed by the subtype's
            /// identifier. Unlike the list version, a mesh task never gets the " pasternak" marker,
            /// and the minimum-curvature and clean labels use lower-case words.
            /// </summary>
            public static string GetTypeAndId(Task t)
            {
                string strType = "";
                switch (t)
                {
                    case MeshTask mt:
                        strType += "Mesh";
                        if (mt.patternTask != null)
                        {
                            strType += " " + mt.patternTask.guid.ToString();
                        }
                        break;
                    case AnalysisTask at:
                        strType += "Analysis " + at.analysis.id.ToString()
                            + " (" + at.analysis.tag + ")";
                        break;

                    case SectionTask st:
                        strType += "Section " + st.sectionGeometry.id.ToString();
                        break;

                    case DiscontinuityTask dt:
                        strType += "Discontinuity " + dt.discontinuity.id.ToString();
                        break;

                    case CuttingPatternTask cpt:
                        strType += "CuttingPatterns " + cpt.groupId.ToString()
                            + " " + cpt.guid.ToString();
                        break;

                    case TransMatricesTask tranmat_t:
                        strType += "Trans. matrices";
                        break;

                    case NodalConstraintsTask nct:
                        strType += "Nodal constraint " + nct.nodal_constraint.id.ToString();
                        break;

                    case CurveFittingTask cft:
                        strType += "Curve fitting " + cft.fittingFunction.guid.ToString();
                        break;

                    case MinCurvatureTask mct:
                        strType += "Min curvature " + mct.guid.ToString();
                        break;

                    case CleanTask ct:
                        strType += "Clean task " + ct.clean.ToString();
                        break;

                    default:
                        throw new Exception("Unknown Task!");
                }

                return strType;
            }
            public string GetTypeAndId()
            {
                return GetTypeAndId(this);
            }


            /// <summary>
            /// Returns the id of the entity the task works on, or null for subtypes without one
            /// (mesh, cutting pattern, transformation matrices, curve fitting, clean). Cases are
            /// tested in order, so a SubStructureTask reaches its own case, which uses
            /// subAnalysisId, before the AnalysisTask case. An unlisted subtype throws.
            /// </summary>
            public static int? GetInternalId(Task t)
            {
                int? iid = null;
                switch (t)
                {
                    case CuttingPatternTask:
                    case MeshTask:
                        break;

                    case SubStructureTask mt:
                        iid = mt.subAnalysisId;
                        break;

                    case AnalysisTask at:
                        iid = at.analysis.id;

                        break;

                    case SectionTask st:
                        iid = st.sectionGeometry.id;

                        break;

                    case DiscontinuityTask dt:
                        iid = dt.discontinuity.id;
                        break;

                    case TransMatricesTask tranmat_t:
                        break;

                    case NodalConstraintsTask nct:
                        iid = nct.nodal_constraint.id;

                        break;

                    case CurveFittingTask:
                        break;

                    // For a minimum-curvature task, the id comes from its model rather than from
                    // the task's own guid.
                    case MinCurvatureTask mct:
                        iid = mct.model.id;

                        break;

                    case CleanTask ct:
                        break;

                    default:
                        throw new Exception("Unknown Task!");
                }

                return iid;
            }

            public int? GetInternalId()
            {
                return GetInternalId(this);
            }

            /// <summary>
            /// Returns the analysis id only for AnalysisTask instances; every other task gives
            /// null, without throwing.
            /// </summary>
            public int? GetAnalysisId()
            {
                int? iid = null;
                switch (this)
                {
                    case AnalysisTask at:
                        iid = at.analysis.id;

                        break;
                }

                return iid;
            }

            /// <summary>
            /// Null for non-analysis tasks and for analyses with no bisection; otherwise the
            /// bisection's current lambda.
            /// </summary>
            public double? GetAnalysisLambda()
            {
                double? lambda = null;
                switch (this)
                {
                    case AnalysisTask at:
                        lambda = at.analysis.bisection?.lambda;
                        break;
                }

                return lambda;
            }


            /// <summary>
            /// True only for a static analysis whose settings are StaticAnalysisSettings and which
            /// has at least one load of type StaticalLoadsELF. Every other task or analysis kind
            /// returns false.
            /// </summary>
            public bool ContainsStaticalLoadsELF()
            {
                bool bResult = false;
                switch (this)
                {
                    case AnalysisTask at:
                        if (at.analysis.type == analysis_type.Static && at.analysis.settings is StaticAnalysisSettings ss)
                        {
                            bResult = at.analysis.loads.Any(x => x.typ == Loads.e_type.StaticalLoadsELF);
                        }
                        break;
                }

                return bResult;
            }


            /// <summary>
            /// Rebuilds postList from its guids sorted by descending merge_calc_count of the
            /// matching tasks. Each guid must resolve through tasks.GetTask. An empty set is left
            /// as it is.
            /// </summary>
            public void ReorderPostList(Tasks tasks)
            {
                if (postList.Count > 0)
                {
                    postList = [.. postList.ToList().OrderByDescending(x => tasks.GetTask(x).merge_calc_count)];
                }
            }

            /// <summary>
            /// Decides whether an analysis task has to be treated as a modification. That is true
            /// if a modification is to be applied, any dependency is on a mesh, materials are
            /// thermal, the analysis is time-dependent, rheological time data was stored earlier,
            /// or moving loads exist. Other task kinds return false.
            /// </summary>
            public bool IsModification(VelkaData vd, MinorTask.TaskInfo.BasicInfo bi)
            {
                bool res = false;
                switch (this)
                {
                    case AnalysisTask at:
                        // The || chain stops at the first true term, so the stored rheological
                        // data is loaded only when all earlier conditions are false.
                        res = at.analysis.ModificationToApply()
                            || at.analysis.dependency.Any(x => x.typ == Dependency.type.Mesh)
                            || vd.materials.isThermalMaterial
                            || at.analysis.timeDependent is not null
                            || BinaryFile.EntitiesRheologicalTime.LoadOld(at.analysis, bi, vd) is not null
                            || at.analysis.moving_loads is not null;
                        break;
                    default:
                        res = false;
                        break;
                }
                return res;
            }
        } // Task

        /// <summary>
        /// Úloha jejíž výpočet generuje data obsažená v instanci třídy VelkaData.analysis
        /// </summary>
        [Serializable]
        public partial class AnalysisTask : Task
        {
            /// <summary>
            /// Analýza která se má spočítat. obsažena také ve VelkaData e->analyses
            /// </summary>
            public Analysis analysis { get; private set; }

            /// <summary>
            /// Task id and analysis reference from the input are converted with Convert.ToInt32, so
            /// a non-numeric value throws here. The analysis is looked up in VD.analyses before the
            /// merge tuple is computed from it.
            /// </summary>
            public AnalysisTask(task_analysis task, VelkaData VD, int index) : base(Convert.ToInt32(task.id), index, e_task.Analysis)
            {
                this.analysis = VD.analyses.GetAnalysisById(Convert.ToInt32(task.analysis));
                this.Merge_calc_set = CreateTuple(analysis, VD);
            }

            /// <summary>
            /// For derived task types that already hold their Analysis and pass their own e_task
            /// type. The merge tuple is still computed the same way.
            /// </summary>
            protected AnalysisTask(Analysis analysis, VelkaData VD, int id, int index, e_task type) : base(id, index, type)
            {
                this.analysis = analysis;
                this.Merge_calc_set = CreateTuple(analysis, VD);
            }

            /// <summary>
            /// Replaces the analysis with a fresh lookup by the same id. State that exists only on
            /// the running object is read before the swap because the lookup returns the stored
            /// analysis.
            /// </summary>
            public void ReloadAnalysis(VelkaData VD)
            {
                var bisection = analysis.bisection; // nacachování před resetem analysis
                var moving_loads = analysis.moving_loads;
                var modification = analysis.modification; // nacachování před resetem analysis

                // After this line, analysis refers to the looked-up object, so the cached values
                // above are the only link to the previous state.
                analysis = VD.analyses.GetAnalysisById(analysis.id);

                // Bisection is carried over only once it has passed step 1. A null bisection or a
                // step of 0 or 1 leaves whatever the fresh analysis has.
                if (bisection?.step > 1)
                    analysis.bisection = bisection;

                // If the fresh analysis has no modification, the old one is attached whole and the
                // method returns. Otherwise only the solid and surface lists are copied over.
                if (modification is not null)
                {
                    if (analysis.modification is null)
                    {
                        analysis.modification = modification; //Because modification is kind of name only - the real content is written is modification_zo or bypass classes are filled only during preprocessing phase and because of the load only stored to modification... May bug
                        return;
                    }

                    // Replaced only when the fresh analysis already has a solids list. The new
                    // list holds the same elements as the old one, or is null if the old
                    // modification had no solids.
                    if (analysis.modification?.solids is not null)
                        analysis.modification.solids = modification.solids?.Select(x => x).ToList();

                    // Surfaces follow the same rule as solids: replaced only when the fresh list
                    // exists, taking a new list of the old elements or null.
                    if (analysis.modification?.surfaces is not null)
                        analysis.modification.surfaces = modification.surfaces?.Select(x => x).ToList();
                }
            }
        } // AnalysisTask 
    }// VelkaData
}
