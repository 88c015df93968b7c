namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// One row of the strain–stress response table.
    /// </summary>
    public interface IStrainStressResponseVM
    {
        VALTETIAString Name { get; }

        double Stress { get; }

        double StressLimit { get; }

        double Eps { get; }

        double EpsLimit { get; }
    }
}
