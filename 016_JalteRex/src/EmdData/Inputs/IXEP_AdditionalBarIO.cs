namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the input of one bar of 
    /// </summary>
    public interface IXEP_AdditionalBarIO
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
        /// Area of the bars [m2]
        /// </summary>
        double Area { get; }
    }
}
