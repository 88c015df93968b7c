namespace SolverMi;

/// <summary>
/// Bits of the calculation's set word (VelkaData.set) that modify how a section is calculated; they follow the
/// bits of Manager.e_set, so the two never share a bit.
/// </summary>
public enum e_modifiedParameters
{
    /// <summary>The section's finite element system is built with linear material models (lfem instead of nlfem).</summary>
    MaterialModelLinear = 18,
}
