namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents an EMD Element ListOfLoadCases (defines the general properties of one LoadCase or LoadCombi)
    /// </summary>
    public interface IXEP_EmdListOfLoadCasesData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// ID of the load case in the summary table
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Time concrete age [day]
        /// </summary>
        double Time { get; }

        /// <summary>
        /// LoadCaseType the load case type: LoadCaseType_Single, LoadComb_ULS, LoadComb_SLS
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Full name of the load case as used in the structural model [string]
        /// </summary>
        string Name { get; }
    }
}
