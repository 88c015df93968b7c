/*
 * Builds the small input model that the solver tests share, gives each test its own temporary
 * folder, and writes the model as XML. Create fills every part a run needs: structure, load case
 * and combination, analysis settings and tasks. Write serialises the model with all concrete
 * schema classes as known types, so arrays declared as base types can hold their derived elements.
 * Tests change the model returned by Create, write it into the folder from NewFolder, and pass the
 * file path on.
 */
using System.Xml.Serialization;
using static SolverMi.XML;

// Program.Main keeps the run's state in statics (one manager or worker a process): the tests run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Solver.Tests
{
    /// <summary>
    /// A small model in the input schema: a 4 m beam (nodes 1-2, fixed at 1) beside a 4 x 3 m plate (nodes 1-4),
    /// one load case with 10 kN down at node 2, a combination of it times 1.5, and a linear static analysis of the
    /// load case with its task. Written as the manager reads it (SolverMi.XML.Load).
    /// </summary>
    internal static class Model
    {
        public static solver_input Create(uint lastNode = 4)
        {
            return new solver_input
            {
                structure = new solver_inputStructure
                {
                    global_settings = new solver_inputStructureGlobal_settings
                    {
                        model_type = solver_model_type.SHELL, model_typeSpecified = true, acceleration_of_gravity = 10, project_name = "beam",
                    },
                    nodes = new node_base[]
                    {
                        Node(1, 0, 0), Node(2, 4, 0), Node(3, 4, 3), Node(4, 0, 3),
                    },
                    lines = new line_base[]
                    {
                        new single_line { id = 1, definition_nodes = new uint[] { 1, 2 } },
                        new single_line { id = 2, definition_nodes = new uint[] { 2, 3 } },
                        new single_line { id = 3, definition_nodes = new uint[] { 3, lastNode } },
                        new single_line { id = 4, definition_nodes = new uint[] { lastNode, 1 } },
                    },
                    materials = new material_base[]
                    {
                        new material_isotropic_linear_elastic { id = 1, elasticity_modulus = 210e9, shear_modulus = 81e9, poisson_ratio = 0.3, specific_weight = 78500, thermal_expansion_coefficient = 1.2e-5 },
                    },
                    member_sections = new solver_inputStructureMember_sections
                    {
                        member_section = new member_section_base[]
                        {
                            new member_section_properties
                            {
                                // One beam section with small areas and bending moments; material
                                // 1 is the steel-like isotropic material above.
                                id = 1, material = 1, axial_area = 0.01, area_shear_u = 0.008, area_shear_v = 0.008, moment_of_bending_u = 1e-4,
                                moment_of_bending_v = 1e-4, moment_of_inertia_torsion = 1e-6, depth_for_temperature_load = 0.2, width_for_temperature_load = 0.1,
                            },
                        },
                    },
                    surface_sections = new surface_section_base[] { new surface_section_uniform { id = 1, material = 1, materialSpecified = true, thickness = 0.2 } },
                    members = new solver_inputStructureMembers { member = new member_base[] { new member_type_beam { id = 1, line = 1, section = 1 } } },
                    surfaces = new surfaces
                    {
                        surface = new surface_base[]
                        {
                            new surface_type_standard { id = 1, section = 1, geometry_definition = new surface_general_geometry_definition { definition_lines = new uint[] { 1, 2, 3, 4 } } },
                        },
                    },
                    nodal_supports = new nodal_supports
                    {
                        nodal_support = new nodal_supportsNodal_support[]
                        {
                            new nodal_support_general
                            {
                                // All six springs are rigid, so node 1 is fixed against every
                                // translation and rotation.
                                id = 1, nodes = new uint[] { 1 }, x = new spring_linear { rigid = true }, y = new spring_linear { rigid = true }, z = new spring_linear { rigid = true },
                                phi_x = new spring_linear { rigid = true }, phi_y = new spring_linear { rigid = true }, phi_z = new spring_linear { rigid = true },
                            },
                        },
                    },
                },
                loading = new solver_inputLoading
                {
                    load_case = new[]
                    {
                        new load_case
                        {
                            // The force of -10000 along Z is 10 kN downward. Multiplied by 1.5 in
                            // the combination, it becomes 15 kN.
                            id = 1,
                            nodal_load = new nodal_load_base[]
                            {
                                new nodal_force_moment { id = 1, nodes = new uint[] { 2 }, force = new[] { new nodal_force_momentForce { direction = translation_direction.Z, value = -10000 } } },
                            },
                        },
                    },
                    load_combination = new[] { new load_combination { id = 1, load_case = new[] { new load_case_ref_in_time_analysis { @ref = 1, multiplier = 1.5, multiplierSpecified = true } } } },
                },
                analysis_settings = new solver_inputAnalysis_settings
                {
                    static_analysis_settings = new[] { new static_analysis { id = 1, analysis_type = static_analysis_type.GEOMETRICALLY_LINEAR } },
                },
                analyses = new analysis_base[]
                {
                    new analysis_static { id = 1, settings = 1, load_case = new[] { new load_case_ref_in_analysis { @ref = 1 } } },
                },
                tasks = new task_base[] { new task_mesh_generation { id = 1 }, new task_analysis { id = 2, analysis = 1 } },
            };
        }

        /// <summary>
        /// Every coordinate is written with its Specified flag, and z is always 0, so the whole
        /// model lies in one plane.
        /// </summary>
        internal static normal_node Node(uint id, double x, double y)
            => new normal_node { id = id, x = x, xSpecified = true, y = y, ySpecified = true, z = 0, zSpecified = true };

        /// <summary>A new empty folder under the temp folder for one test.</summary>
        public static string NewFolder()
        {
            // A GUID in the name gives each test a folder of its own under the temp path.
            string folder = Path.Combine(Path.GetTempPath(), "solverm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The model as the file folder/name.xml.</summary>
        public static string Write(string folder, string name, solver_input model)
        {
            // Lists every concrete nested class of the schema that has a parameterless
            // constructor, leaving out the root. The serializer needs them to write arrays
            // declared as node_base, line_base and the other base types.
            var types = typeof(SolverMi.XML).GetNestedTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && t != typeof(solver_input)).ToArray();
            // The root element is named solver_input, and the collected types are passed as extra
            // types.
            var serializer = new XmlSerializer(typeof(solver_input), null, types, new XmlRootAttribute(nameof(solver_input)), null);
            string path = Path.Combine(folder, name + ".xml");
            // File.Create overwrites an existing file. Disposing the stream closes the file before
            // the path is returned.
            using (var stream = File.Create(path))
                serializer.Serialize(stream, model);
            return path;
        }
    }
}
