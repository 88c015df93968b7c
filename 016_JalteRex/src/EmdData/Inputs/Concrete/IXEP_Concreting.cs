namespace JalteRex.EmdData.Inputs.Concrete
{
    /// <summary>
    /// Represents the input for concreting
    /// </summary>
    public interface IXEP_Concreting
    {
        /// <summary>
        /// Flag of horizontal concreting (true - horizontal, false - vertical)
        /// </summary>
        bool Horizontal { get; set; }
        
        /// <summary>
        /// Surface of the concreting (0 - top, 1 - bottom)
        /// </summary>
        int Surface { get; set; }
    }
}
