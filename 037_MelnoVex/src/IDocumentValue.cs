namespace MelnoVex
{
    /// <summary>
    /// Deze interface geeft aan dan iets een waarde zou kunnen geven
    /// </summary>
    public interface IDocumentValue
    {
        /// <summary>
        /// Deze geeft de waarde zoals deze gepresenteerd zou moeten worden
        /// </summary>
        string Value { get; }

        /// <summary>
        /// Deze geeft de LaTeX afkorting die gebruikt zou moeten worden in het docuemnt
        /// </summary>
        string TeXAbbrevitation { get; }

        /// <summary>
        /// Deze berekent de waarde
        /// </summary>
        double ConvertedValue { get; }

        /// <summary>
        /// Deze geet het aantal wtekens van de waarde, inclusief evt decimale teken
        /// </summary>
        int LengthOfValue { get; }

        /// <summary>
        /// The length of the description of the value
        /// </summary>
        int LengthOfDescription { get; }
    }
}
