namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for a subcombi of the internal forces sets
    /// </summary>
    public interface IXEP_EmdInternalForcesSubCombiData : IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    { 
        /// <summary>
        /// Super qlobal load case (SGLC) name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Super qlobal load case (SGLC) (example SGLC: EQU4ED1)
        /// To be used instead of SGLC name - performance
        /// </summary>
        string CombiKey{ get; }

        /// <summary>
        /// If the subcombi is valid (status distinquishes, if the subcombi is active)
        /// </summary>
        bool IsValid { get; }
    }
}
