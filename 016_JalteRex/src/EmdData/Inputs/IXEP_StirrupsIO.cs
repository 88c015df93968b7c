namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the IO of the stirrups
    /// </summary>
    public interface IXEP_StirrupsIO
    {
        /// <summary>
        /// Name of the reference material
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// Diameter of the stirrups [m]
        /// </summary>
        double Diameter { get; set; }
        /// <summary>
        /// Number of cuts of the stirrups
        /// </summary>
        int NumOfCuts { get; set; }

        /// <summary>
        /// Angle of the stirrups [°]
        /// </summary>
        double Angle { get; set; }
    }
}
