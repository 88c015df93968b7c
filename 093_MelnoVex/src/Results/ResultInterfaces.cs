namespace MelnoVex.Results
{
    /// <summary>
    /// A check result that lists its internal forces in the forces tables.
    /// </summary>
    public interface ITableForces
    {
    }

    /// <summary>
    /// A check result of a chapter with a results overview.
    /// </summary>
    public interface IResults
    {
    }

    /// <summary>
    /// Cross-section characteristics (area, centre of gravity, moments of inertia) of a result.
    /// </summary>
    public interface ICrossSectionCharacterictics
    {
    }
}
