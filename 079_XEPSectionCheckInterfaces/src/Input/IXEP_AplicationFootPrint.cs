using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Common aplication footprint.
    /// </summary>
    public interface IXEP_AplicationFootPrint : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Gets file name from input file name.
        /// Used for: Creating footprints, reranme XML when RunType =into UnitTest if needed.
        /// </summary>
        string InputFileName { get; }
        
        /// <summary>
        /// Gets the name of the application footprints file name.
        /// </summary>
        string ApplicationFootPrintsFileName { get; }

        /// <summary>
        /// Gets directory to footprints.
        /// </summary>
        string FootPrintsDirectory { get; }
        /// <summary>
        /// Result info and check keys stored in the footprint XML.
        /// </summary>
        IXEP_FootPrintInfo Info { get; set; }
        IXEP_FootPrintSetting Settting { get; set; }
    }

    /// <summary>
    /// Keys that select one result for a footprint.
    /// </summary>
    public interface IXEP_FootPrintSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        int ClcID { get; set; }
        int CombiID {get;set;}
        int LayoutID { get; set; }
    }

    /// <summary>
    /// Values recorded for a footprint result.
    /// </summary>
    public interface IXEP_FootPrintInfo : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        string CombiName { get; set; }
        double CheckValue { get; set; }
        string CaptionName { get; set; }
        string DocumentName { get; set; }
    }

}
