namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a class for an EmdData LoadCases
    /// </summary>
    public interface IXEP_EmdLoadCasesData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// One load case with two force sets. Both use the subcombi type, so each carries its own
        /// Name, CombiKey and IsValid.
        /// </summary>
        int ID { get; }
        IXEP_EmdInternalForcesSubCombiData LcTotal { get; }
        IXEP_EmdInternalForcesSubCombiData LcSecondary { get; }
    }
}
