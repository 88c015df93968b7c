namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// One row of the strain–stress response table.
    /// </summary>
    public interface IStrainStressResponseVM
    {
    }
}
