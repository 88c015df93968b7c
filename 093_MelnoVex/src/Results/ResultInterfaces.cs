namespace MelnoVex.Results
{
    /// <summary>
    /// A check result that lists its internal forces in the forces tables.
    /// </summary>
    public interface ITableForces
    {
    }

    /// <summary>
    /// A check result whose report shows the strain–stress response of the section.
    /// </summary>
    public interface IResults
    {
        ResponseResultVM ResponseResult { get; }
    }

    /// <summary>
    /// Cross-section characteristics of a result: gross, net and transformed.
    /// </summary>
    public interface ICrossSectionCharacterictics
    {
        CharacteristicsVM CrossSectionChars { get; }

        CharacteristicsVM NetChars { get; }

        CharacteristicsVM TransformedChars { get; }
    }
}
