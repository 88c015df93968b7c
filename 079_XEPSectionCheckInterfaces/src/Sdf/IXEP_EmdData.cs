using CalcExe;

namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_EmdData
    {
        /// <summary>
        /// Ref to input settings from ESA. I.e. info about section, diagram, internal forces.
        /// </summary>
        TDataCache DataCache { get; set; }
        
        /// <summary>
        /// Id of section in emd.
        /// </summary>
        int SectionID { get; set; }
        
        /// <summary>
        /// Id of actual member in emd.
        /// </summary>
        string MemberID { get; set; }
    }
}
