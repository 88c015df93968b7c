using PrideLor.Xml;

namespace GalnoNo.Abstract.Repository
{
    /// <summary>
    /// A template reference with its selection state.
    /// </summary>
    public interface IXEP_RepoTemplate : IXEP_RepoBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Section output id on the output file of the Sdf result
        /// </summary>
        int ClcID { get; }

        /// <summary>
        /// Indicates if the user of the housing selects this sdf-template for check
        /// </summary>
        bool IsSelected { get; }
    }
}
