namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a class into the structure in FC summary
    /// </summary>
    public interface IXEP_EmdBeamInSectionData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// ID of the beam
        /// </summary>
        string BeamID { get; set; }

        /// <summary>
        /// ID of the section in the beam
        /// </summary>
        int BeamSectionID { get; set; }
    }
}
