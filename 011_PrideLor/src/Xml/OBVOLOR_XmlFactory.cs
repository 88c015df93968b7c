using System.Xml.Linq;

namespace PrideLor.Xml
{
    /// <summary>
    /// Provides a factory method for creating XML documents with a consistent structure.
    /// </summary>
    public static class OBVOLOR_XmlFactory
    {
        #region Methods
        /// <summary>
        /// Creates a new XML document with a standard declaration.
        /// </summary>
        /// <returns>An <see cref="XDocument"/> that represents a new XML document with a declaration specifying version 1.0,
        /// encoding UTF-8, and standalone="yes".</returns>
        public static XDocument CreateXml()
        {
            // The new document has no root element yet. Callers must add exactly one before
            // saving.
            return new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));
        }

        #endregion Methods
    }
}
