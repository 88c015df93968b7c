namespace SolverM.Worker
{
    /// <summary>The kinds of values an error message names (its #01 ... #10 markers, in that order), and plain numbers.</summary>
    public enum eParameters
    {
        parameters_nodes,
        parameters_1D_elements,
        parameters_2D_elements,
        parameters_3D_elements,
        parameters_members,
        parameters_surfaces,
        parameters_solids,
        parameters_lines,
        parameters_directions,
        parameters_load_cases,
        parameters_numbers
    }
}
