namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a EMD data of the construction stage id
    /// </summary>
    public interface IXEP_EmdPresenceInStageData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Creates an instance from a string value
        /// </summary>
        /// <param name="conStageId">The value of the stage id</param>
        void CreateFrom(string conStageId);

        /// <summary>
        /// Creates a string value from the instance
        /// </summary>
        /// <returns>The string value of the stage id</returns>
        string Create();

        /// <summary>
        /// Construction stage id
        /// </summary>
        string ConStageId { get; }
    }
}
