using PrideLor.Xml;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// One part of the add-data results, written to the results XML.
    /// </summary>
    public interface IXEP_ResultBase : IXEP_XmlElemCreator
    {
    }
}
