namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for an EmdData SLS InternalForces set
    /// </summary>
    public interface IXEP_EmdSLSInternalForcesData : IXEP_EmdInternalForcesData, IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Combination key of the action combination - for tables
        /// </summary>
        string CombiKey { get;}
    }
}
