namespace ModelExchanger.Shared.Models.Results
{
    /// <summary>
    /// Base of every result magnitude (the values of one result at one place).
    /// </summary>
    public abstract class MagnitudeBase
    {
        /// <summary>
        /// Which extreme of the results this magnitude is, e.g. "UxExtreme"; null for none.
        /// </summary>
        public string Extreme { get; set; }
    }
}
