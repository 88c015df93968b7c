namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a summary section
    /// </summary>
    public interface IXEP_EmdSectionData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Unique ID
        /// </summary>
        long ID { get; set; }

        /// <summary>
        /// Length of the reinforced structural segment (upper limit for all sections with current ID) [m]
        /// </summary>
        double Dx { get; set; }

        /// <summary>
        /// X coordinate related to the concrete member‘s LCZ [m], x = 0 at the LCS origin
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Y coordinate represents distance from the YZ axis related to the Results table [m]
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// Z coordinate represents distance from the XY axis related to the Results table [m]
        /// </summary>
        double Z { get; set; }
    }
}
