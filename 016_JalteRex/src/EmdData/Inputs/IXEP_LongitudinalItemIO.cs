namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Reprsents an input for one longitudinal item
    /// </summary>
    public interface IXEP_LongitudinalItemIO
    {
        /// <summary>
        /// Name of the longitudinal item
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Cover of the longitudinal item
        /// </summary>
        double Cover { get; set; }

        /// <summary>
        /// Type of the cover (0 - XEP IO, 1 - XEP reinf)
        /// </summary>
        int TypeOfCover { get; set; }

        /// <summary>
        /// Diameter of the longitudinal reinforcement
        /// </summary>
        double Diameter { get; set; }
    }
}
