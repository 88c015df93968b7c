using PrideLor.Xml;

namespace GalnoNo.Abstract.Repository
{
    /// <summary>
    /// One part of the add-data repository, read from the repository XML.
    /// </summary>
    public interface IXEP_RepoBase : IXEP_XmlElemReader
    {
    }
}
