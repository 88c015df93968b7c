namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the IO of the basic bars of one edge
    /// </summary>
    public interface IXEP_BasicBarIO
    {
        /// <summary>
        /// Diameter of the bar [m]
        /// </summary>
        double Diam { get; }

        /// <summary>
        /// Number of bars
        /// </summary>
        int Number { get; }

        /// <summary>
        /// Number of the other layers
        /// </summary>
        int NumberOtherLayers { get; }

        /// <summary>
        /// Area of the bars [m2]
        /// </summary>
        double Area { get; }
    }
}
