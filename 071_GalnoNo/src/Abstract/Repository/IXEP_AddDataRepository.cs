namespace GalnoNo.Abstract.Repository
{
    /// <summary>
    /// The repository read from an XML input file.
    /// </summary>
    public interface IXEP_AddDataRepository
    {
        /// <summary>
        /// Repository as xml for doing whatever logic should be done at housings
        /// </summary>
        IXEP_RepoAddDataItems AddDataItems { get; }

        /// <summary>
        /// Reads the xml input file
        /// </summary>
        /// <param name="xmlSettingPath">File path ot the input xml</param>
        bool ReadXmlInputFile(string xmlSettingPath);
    }
}
