using XEP_SectionCheckInterfaces.Input;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Repository
{
    /// <summary>
    /// One add data item read from the repository XML, with its own templates and emd setting.
    /// </summary>
    public interface IXEP_RepoAddDataItem : IXEP_RepoBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Filepath of the serialization, eg for check results here
        /// </summary>
        string ReinfLayoutSerializationFilePath { get; }

        /// <summary>
        /// Hint for the calculation type
        /// </summary>
        XEP_eAddDataCalculationType AddDataCalculationType { get; }

        /// <summary>
        /// Emd setting that is read
        /// </summary>
        IXEP_RepoEmdSettting EmdSetting { get; }

        /// <summary>
        /// Templates for sdf checks read from the xml file
        /// </summary>
        IXEP_RepoTemplates Templates { get; }

        /// <summary>
        /// Id of the Add data item
        /// </summary>
        int AddDataID { get; }

        /// <summary>
        /// Directory of the Add data item
        /// </summary>
        string AddDataDir { get; }
        
        /// <summary>
        /// Name of the Add data item
        /// </summary>
        string AddDataName { get; }
    }
}
