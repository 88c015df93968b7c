namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents EmdData ConStages, i.e. construction stages
    /// </summary>
    public interface IXEP_EmdConStagesData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// ID of the functional construction stage
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Name of the construction stage
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Short description of the construction stage
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Group of material modification combination of GUIDs
        /// </summary>
        string MatModifGroup { get; set; }

        /// <summary>
        /// Time value of the construction stage ({0}|{+,-value} timedep. value)
        /// </summary>
        double Time { get; set; }

        /// <summary>
        /// Is the ConStage time dependent
        /// </summary>
        bool HasTime { get; }

        /// <summary>
        /// Is the last cs
        /// </summary>
        bool IsLast { get; set; }

        /// <summary>
        /// Is the ConStage with prestressing
        /// </summary>
        bool IsPrestressing { get; set; }
    }
}
