namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the check settings from the EMD file
    /// </summary>
    public interface IXEP_EmdCheckSettingsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Flag for the capacity check of N-M
        /// </summary>
        int CapacityNM { get; set; }

        /// <summary>
        /// Flag for the capacity check of V-T
        /// </summary>
        int ShearAndTorsionVT { get; set; }

        /// <summary>
        /// Flag for the capacity check of N-M-V-T
        /// </summary>
        int InteractionNMVT { get; set; }

        /// <summary>
        /// Flag for the stress limitation check of conc. reinf.
        /// </summary>
        int StressLimitationConReinf { get; set; }

        /// <summary>
        /// Flag for the stress limitation check of Prestress
        /// </summary>
        int StressLimitationPrestress { get; set; }

        /// <summary>
        /// Flag for the crack width
        /// </summary>
        int CrackWidth { get; set; }

        /// <summary>
        /// Check flag for the detailing provision
        /// </summary>
        int DetailingProvision { get; set; }

        /// <summary>
        /// Check flag for imperfection of direction
        /// </summary>
        int ImperfectionDirection { get; set; }

        /// <summary>
        /// ConstructionStageSelected what we want to have calculated for: "Not activated CS" etc.
        /// </summary>
        int ConstructionStageSelected { get; set; }

        /// <summary>
        /// What type of Value: "Char., start cs.", "Char., end cs." etc.
        /// </summary>
        string TypeOfValue { get; set; }
    }
}
