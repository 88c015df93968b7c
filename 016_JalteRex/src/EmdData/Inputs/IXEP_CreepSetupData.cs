namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents one creep setup data
    /// </summary>
    public interface IXEP_CreepSetupData
    {
        /// <summary>
        /// Type of phi definition (Method, Values)
        /// </summary>
        int TypePhi { get; set; }

        /// <summary>
        /// value of phi [-]
        /// </summary>
        double Phi { get; set; }

        /// <summary>
        /// Value of relative humidity [%]
        /// </summary>
        double RH { get; set; }

        /// <summary>
        /// Value of the concrete age [day]
        /// </summary>
        double T0 { get; set; }
    }
}
