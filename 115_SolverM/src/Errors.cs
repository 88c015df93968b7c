namespace SolverM
{
    class Errors
    {

        public Errors()
        {
        }
        public class BaseException : System.Exception 
        { 
            public BaseException() { } 
            public BaseException(string message) : base(message) { }
            public BaseException(int number_error, string message) : base(message) 
            {
                this.number_error = number_error;
            }
            public BaseException(string message, System.Exception inner) : base(message, inner) { }

            /// <summary>
            /// Stays -1 unless the (number_error, message) constructor is used; -1 means no error
            /// number was given.
            /// </summary>
            public int number_error {get; private set; } = -1; // no error (-1)

            /// <summary>
            /// Has no setter call in the shown code, so it stays null; the text passed in is held
            /// in Exception.Message instead.
            /// </summary>
            public string message_error { get; private set; }


        }
        public class BaseExceptionTask : BaseException
        {
            public BaseExceptionTask() { }
            public BaseExceptionTask(string message) : base(message) { }
            /// <summary>
            /// Carries the solver task error along with the number so a handler can report both
            /// together.
            /// </summary>
            public BaseExceptionTask(int number_error, SolverTaskError solver_task_error, string message) : base(number_error, message) 
            {
                this.solver_task_error = solver_task_error;
            }
            public BaseExceptionTask(string message, System.Exception inner) : base(message, inner) { }

            public SolverTaskError solver_task_error { get; private set; }
        }
        /// <summary>
        /// The numbers are the codes handed to the host program, so an existing value must not
        /// change; only new members may be added. They are not in a contiguous range: the
        /// dependency codes sit at 190 and 191 while the rest are 1327 and 10000 and above.
        /// </summary>
        public enum error_numbers
        {
            /* Error task */
            error_task = 1327,  // VCLSKeyStr(009f)          | SET/UPDATE_VARS_AND_STATUS  | 1327,"Error between SolverMc and SolverMi.
            /// <summary>
            /// One of the two ids stripped of diagnostic_info in ComRfem.GetRfemMessage before
            /// sending; renumbering it changes that filtering.
            /// </summary>
            error_dependency_on_another_task = 190,  // VCLSKeyStr(00be) ("Error task %d depends on a result of solver task %d that failed." 
            /// <summary>
            /// Paired with error_dependency_on_another_task in the same filter, so both must be
            /// kept in sync there.
            /// </summary>
            error_dependency_on_another_internal_task = 191,  // VCLSKeyStr(00bf) ("Task %d depends on a result of decomposition subtask %d of solver task %d that failed."
            /* ERRORS IN NEW RFEM */
            /* Warnings */
            error_disk_full = 10053, // 10053,"Not enough space on the disk."
            /* Error */
            error_in_the_input_data = 10100, // 10100,"SolverMc failed. Check the log for more details." | Solver return error file 800xy
            singular_at_first_load_increment = 10126,//10126,"Error computing ADA. Stiffness matrix might be singular at the first load increment." 
            temperature_out_range_on_1D_elements = 10600, // VCLSKeyStr(0309) 10600,"Temperature on a 1D element exceeds the range defined in internal characteristic temperature table."
            temperature_out_range_on_2D_elements = 10601, // VCLSKeyStr(030a) 10601,"Temperature on a 2D element exceeds the range defined in internal characteristic temperature table."
            temperature_out_range_on_3D_elements = 10602, // VCLSKeyStr(030b)	10602, "Temperature on a 3D element exceeds the range defined in internal characteristic temperature table."
            prescribed_physic_value_averaged_in_node = 10603, // 10603,"Prescribed physical value field averaged in the node is used."
            imposed_deformation_averaged_in_node = 10604, // VCLSKeyStr(030d) 10604,"Imposed deformation field averaged in the node is used."
            stiffness_matrix_is_not_positive_definite = 10400, // VCLSKeyStr(0289)| 10400,"Stiffness matrix is not positive definite at the first iteration of the first load increment.
            line_is_not_part_FEM_and_have_physical_properties = 10401, // VCLSKeyStr(028a)	10401,"Some lines are not a part of the FEM model but have a physical property to define thermal or static analysis inputs."
            surface_missing_in_mesh = 10402, // VCLSKeyStr(028b) 10402,"Some surfaces are not part of the mesh, but there are physical properties to define thermal or static analysis inputs."
            nodal_deformation_in_node_incorrect_nodal_support = 10023, // VCLSKeyStr(0271) 10023,"Most probably incorrect nodal support type. See the log for details."
            line_displacement_on_node_incorrect_line_support = 10024, // VCLSKeyStr(0272) 10024,"Most probably incorrect line support type. See the log for details."
            line_displacement_on_node_incorrect_surface_support = 10079, // VCLSKeyStr(02ac) 10079,"Most probably incorrect surface support type. See the log for details."
            /* from documentation 3.1.2025 */
            unsupported_ntha_feature_node = 10793, //VCLSKeyStr(0321),  "10793,Used nodal nonlinearity is not supported by the Async Newmark solver (Node No. %d)."
            unsupported_ntha_feature_line = 10794, //VCLSKeyStr(0322),  "10794,Used line nonlinearity is not supported by the Async Newmark solver (Line No. %d)."
            unsupported_ntha_feature_member = 10795, //VCLSKeyStr(0323),  "10795,Used member nonlinearity is not supported by the Async Newmark solver (Member No. %d)."
            unsupported_ntha_feature_surface = 10796, //VCLSKeyStr(0324),  "10796,Used surface nonlinearity is not supported by the Async Newmark solver (Surface No. %d)."
            unsupported_ntha_feature_solid = 10797, //VCLSKeyStr(0325),  "10797,Used solid nonlinearity is not supported by the Async Newmark solver (Solid No. %d)."
            unsupported_ntha_feature_material = 10798, //VCLSKeyStr(0326),  "10798,Used nonlinearity does not support used material type (Material number:%d, type:%d, name:%s)."
            unsupported_ntha_feature = 10799, //VCLSKeyStr(0327),  "10799,Used function or nonlinearity is not supported by the Async Newmark solver (Task No. %d, type %d, subtype %s)."
            /* errors from newer versions 4.5.2025 */
            working_directory_path_is_too_long = 10990, // "The working directory path is too long. SolverMc needs a working directory path shorter than %d characters.",
            error_unsupported_character_in_working = 10991, // "The working directory contains character '%s' which is not supported by SolverMc.",
            error_unsupported_character_in_instalation = 10992, // "The SolverMc installation directory contains character '%s' which is not supported by SolverMc.",
            /* errors from 28.11.2025 */
            error_framwork_allocation = 10993 // "Missed framework file. SolverMc need be reinstalled"
        };
    }
}
