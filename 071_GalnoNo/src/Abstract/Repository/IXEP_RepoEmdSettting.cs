using PrideLor.Xml;

namespace GalnoNo.Abstract.Repository
{
    /// <summary>
    /// Location and output ids for the structural analysis files.
    /// </summary>
    public interface IXEP_RepoEmdSettting : IXEP_RepoBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Directory where the emd files of the structural analysis are saved
        /// </summary>
        string BeamDir { get; }

        /// <summary>
        /// Section output id on the output file
        /// </summary>
        int SectionID { get; }

        /// <summary>
        /// Member/Beam output id on the output file
        /// </summary>
        int BeamID { get; }

    }
}
