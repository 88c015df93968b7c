namespace DraneNia.Kernel.ModelExchangerExtension.Models.Results
{
    /// <summary>
    /// The kinds of results that an export can carry: displacements of nodes (0D), internal forces and
    /// deformations of members (1D).
    /// </summary>
    public enum ResultType
    {
        NodeDisplacement,
        InternalForces,
        Deformations,
    }
}
