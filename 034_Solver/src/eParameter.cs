namespace Solver
{
    /// <summary>
    /// Pozor adresuje se indexem soucet wU + ... ix.
    /// </summary>
    public enum eParameter
    {
        /// <summary>
        /// Explicit values; the summary says these are used as added index offsets.
        /// </summary>
        u = 0,
        fi = 1
    }
}
