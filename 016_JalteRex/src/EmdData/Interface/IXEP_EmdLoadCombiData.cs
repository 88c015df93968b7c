using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents externals combinations (TIMELT, PARTICULAR)
    /// </summary>
    public interface IXEP_EmdLoadCombiData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// ID
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Type of LoadCombi
        /// </summary>
        int Type { get; }

        /// <summary>
        /// LimitState: LC is used for Limit state only (ULS or SLS), Both.
        /// </summary>
        int LimitState { get; }

        /// <summary>
        /// Key of SGLC =Type+ActionType+ConstStage +CombiType
        /// </summary>
        string CombiKey { get; }

        /// <summary>
        /// Name of the load caes as used in the structural model
        /// </summary>
        string LoadName { get; set; }

        /// <summary>
        /// CombiType
        /// </summary>
        int CombiType { get; }

        /// <summary>
        /// read Action Type: permanent, temporary...
        /// </summary>
        int ActionType { get; }

        /// <summary>
        /// Construction Stage
        /// </summary>
        string ConStage { get; }

        /// <summary>
        /// Set of Load Case
        /// </summary>
        List<IXEP_EmdLoadCombiSubData> LoadCombiSubData { get; }

        /// <summary>
        /// Extreme quantity: max, min, maxabs...
        /// </summary>
        string ExtremeName { get; set; }
    }

    /// <summary>
    /// Represents one load case of a load combination
    /// </summary>
    public interface IXEP_EmdLoadCombiSubData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Number of the LoadCase, e.g. 5
        /// </summary>
        int LC { get; }

        /// <summary>
        /// Factor of the LoadCase
        /// </summary>
        double Factor { get; }
    }
}
