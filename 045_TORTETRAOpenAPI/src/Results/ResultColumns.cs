namespace TORTETRA.OpenAPI.Results
{
    /// <summary>The magnitudes of a member's internal forces, by their index in a result (N, V_y, V_z, M_x, M_y, M_z).</summary>
    public enum Result1DColumns
    {
        SingleValue = 0,
        Py = 1,
        Pz = 2,
        Mx = 3,
        My = 4,
        Mz = 5
    }

    /// <summary>The magnitudes of local slab stresses, by their index in a result (sig_x, sig_y, tau_xy, sig_1, sig_2).</summary>
    public enum Local2DValues
    {
        RES_VAL_MAX_POS_PRINC = 3
    }
}
