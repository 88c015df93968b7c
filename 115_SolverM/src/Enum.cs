using System;

namespace SolverM
{
    /// <summary>
    /// Enumeration describing public thread status of the tasks
    /// </summary>
    public enum e_task_public_status
    {
        /// <summary>
        /// The statuses are listed in lifecycle order. The implicit values 0 to 4 may be compared
        /// or exchanged as plain integers.
        /// </summary>
        Waiting,
        Started,
        Calculation,
        Done,
        Error
    }

    /// <summary>
    ///The enumeration describing DLL components
    /// </summary>
    public enum SolverParts { Nexx, Newmark, Sprut, FemTors, FemDynam, Nepr, Soilin, Pasternak}

    /// <summary>
    /// The enumeration describing possible tasks
    /// </summary>
    public enum e_task
    {
        /// <summary>
        /// The implicit numeric values follow declaration order. Inserting a member in the middle
        /// renumbers all later tasks.
        /// </summary>
        Analysis,            // analýza - idle task
        Mesh,                // generování sítě
        Section,             // nastavení průřezu
        Clean,               // uvolnení paměti pro stávající úlohu
        Discontinuity,       // nastavení nespojitosti
        TransMatrices,       // transformační a tuhostní matice
        NodalConstraints,    // vazby v uzlech
        CurveFitting,        // proložení regresní křivkou
        CuttingPattern,      // nastavení strojního dělení prutů
        GeotechnicalSurfaces, // výpočet napjatosti a deformací
        SubStructure, // výpočet napjatosti a deformací substruktur
    }
}

/// <summary>
/// Flags lets several value types be combined with bitwise OR, for example length_beam | membrane =
/// 3.
/// </summary>
[Flags]
enum values_type_mac_mask
{
    /// <summary>
    /// Value valid for linear MEMBER
    /// </summary>
    length_beam = 0x00000001,

    /// <summary>
    /// Value valid if this polyline has only one value... must be in base member polyline!!!
    /// </summary>
    membrane = 0x00000002,

    null_state_value = 0x00000004
}

/// <summary>
/// Without Flags these values are still single bits, so they can be tested with masks like the enum
/// above.
/// </summary>
enum values_type_fed_mask
{
    material_id     = 0x00000001,
    cross_section_id= 0x00000002,
    depth           = 0x00000004,
    specific_weight_times_depth = 0x00000008
}

namespace SolverM
{
    /// <summary>
    /// Enumerate describing breakdown of the task 
    /// </summary>
    public enum e_task_operation
    {
        // Preprocessor
        INPUT_READ,
        /// <summary>
        /// The stages are ordered preprocessing, processing, postprocessing. Values depend on
        /// position, so new members belong at the end of their group only if the renumbering is
        /// acceptable.
        /// </summary>
        INPUT_PROCESS,

        // Task processing
        MESH_GENERATION,
        ASSEMBLE,
        SOLVE,
        SOLVE_CHOLESKY,
        SOLVE_LOAD_FACTOR,
        SOLVE_EIGEN_SHAPES,
        SOLVE_DYNAMIC,

        // Postprocessor
        OUTPUT_NODE_DEFORMATIONS,
        OUTPUT_INTERNAL_FORCES,
        OUTPUT_MEMBER_DEFORMATIONS,
        OUTPUT_SUPPORT_FORCES,
        OUTPUT_SAVE_RESULTS
    }

    /// <summary>
    /// The value of the type e_task_processing defines current progress with respect to synchronous threads, 
    /// which might access the task at the same time.
    /// </summary>
    public enum e_task_processing
    {
        /// <summary>
        /// The order of these states matters only through their implicit values 0, 1 and 2.
        /// </summary>
        Wait,  // nová úloha není připravena k výpočtu 
        Done,  // úloha počítána
        Ready  // nová úloha je již připravena
    }
}
