namespace MelnoVex
{
    /// <summary>
    /// Deze interface geeft aan dat item een waarde kan hebben, met eenheden, het is ook duidelijk wat er vergeleken kan worden
    /// </summary>
    public interface IDocumentOperator : IDocumentValue
    {
        /// <summary>
        /// Compares the item's value with the given value, using the given tolerance.
        /// </summary>
        bool CompareValues(double value, double precission);
    }
}
