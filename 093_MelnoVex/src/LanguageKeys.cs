/*
 * String keys for translated report texts, digit counts for printed constants, and two small
 * enumerations; every key string equals its constant name except ResistingPart, whose value adds
 * the GUI_ prefix.
 */
namespace MelnoVex
{
    /// <summary>
    /// Translation keys of the interaction chapter.
    /// </summary>
    public static class LanguageItem
    {
        /// <summary>
        /// As const fields, these strings are copied into calling code at compile time, so a
        /// changed value reaches other assemblies only after they are rebuilt.
        /// </summary>
        public const string GUI_ActingIF = "GUI_ActingIF";
        public const string GUI_HeaderInteractionResultsForConcreteStrut = "GUI_HeaderInteractionResultsForConcreteStrut";
        public const string GUI_HeaderInteractionResultsForLongitudinalReinforcement = "GUI_HeaderInteractionResultsForLongitudinalReinforcement";
        public const string GUI_HeaderInteractionResultsForShearReinforcement = "GUI_HeaderInteractionResultsForShearReinforcement";
        public const string GUI_Interaction_CaptionName = "GUI_Interaction_CaptionName";
        public const string GUI_Unbonded_Tendon_Capacity_Warning = "GUI_Unbonded_Tendon_Capacity_Warning";
    }

    /// <summary>
    /// Translation keys of table captions.
    /// </summary>
    public static class Strings
    {
        public const string GUI_Material = "GUI_Material";
        public const string GUI_ReinforcementSet = "GUI_ReinforcementSet";
        public const string GUI_SizeNumber = "GUI_SizeNumber";
        public const string GUI_Total = "GUI_Total";
        /// <summary>
        /// The constant name drops the GUI_ prefix that its key string keeps, so search for both
        /// forms when renaming.
        /// </summary>
        public const string ResistingPart = "GUI_ResistingPart";
    }

    /// <summary>
    /// Translation keys of the stress limitation headings.
    /// </summary>
    public static class Tags
    {
        public const string GUI_CrossSectionCrackingState = "GUI_CrossSectionCrackingState";
        public const string GUI_LongEffectLongLoad = "GUI_LongEffectLongLoad";
        public const string GUI_MaximumStressCharCombi = "GUI_MaximumStressCharCombi";
        public const string GUI_MaximumStressQPCombi = "GUI_MaximumStressQPCombi";
        public const string GUI_MaximumStressingStress = "GUI_MaximumStressingStress";
        public const string GUI_MaximumTendonPrestressTransferAnchoring = "GUI_MaximumTendonPrestressTransferAnchoring";
        public const string GUI_ShortEffectLongLoad = "GUI_ShortEffectLongLoad";
        public const string GUI_ShortEffectTotLoad = "GUI_ShortEffectTotLoad";
        public const string GUI_StressLimitation_StressResult = "GUI_StressLimitation_StressResult";
    }

    /// <summary>
    /// Numbers of decimal digits of printed constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Zero decimal digits, for values printed as whole numbers; like OneDigit, it is a
        /// compile-time constant.
        /// </summary>
        public const int NoUnitFormat = 0;
        public const int OneDigit = 1;
    }

    public enum ELayerType
    {
        Main
    }

    /// <summary>
    /// Implicit numbering gives Standard 0 and Strand 1, so appending members keeps the existing
    /// values.
    /// </summary>
    public enum EBarType
    {
        Standard,
        Strand
    }
}
