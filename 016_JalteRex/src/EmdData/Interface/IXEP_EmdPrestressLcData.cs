namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the PrestressLc EmdData
    /// </summary>
    public interface IXEP_EmdPrestressLcData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Creates an outupt from the input
        /// </summary>
        /// <param name="conStageId">The input value</param>
        void CreateFrom(string conStageId);

        /// <summary>
        /// Creates an ouput value
        /// </summary>
        /// <returns>The output value</returns>
        string Create();

        /// <summary>
        /// Construction stage id of prestressing
        /// </summary>
        string ConStageId { get; }
    }
}
