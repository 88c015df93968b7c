namespace Solver.JSON
{
    /// <summary>
    /// Kind of a solver message, from the TYPE entry of its string table record.
    /// </summary>
    public enum eErrorType
    {
        ERROR,
        WARNING
    }
}
