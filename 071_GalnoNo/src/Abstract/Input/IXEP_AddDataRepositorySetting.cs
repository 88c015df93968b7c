using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// Paths are empty strings, never null, when the attributes are absent.
    /// </summary>
    public interface IXEP_AddDataRepositorySetting : IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Filepath of the repository xml file
        /// </summary>
        string RepositoryFilePath { get; }

        /// <summary>
        /// Filepath of the results xml file
        /// </summary>
        string ResultsFilePath { get; }
    }
}
