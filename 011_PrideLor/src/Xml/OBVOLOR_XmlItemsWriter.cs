using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;

namespace PrideLor.Xml
{
    /// <summary>
    /// Represents a class for writing XML items of a specified type T.
    /// </summary>
    /// <remarks>OBVOLOR_XmlItemsWriter is useful when you need to create XML elements from a list of items.
    /// It allows you to specify how XML elements are created from T instances.
    /// Make sure the type T implements the IXEP_XmlElemCreator interface so that it can be serialized to XML by this class.
    /// Crating xml from more than one instance of OBVOLOR_XmlItemsWriter is not thread-safe await now. 
    /// </remarks>
    /// <typeparam name="T"></typeparam>
    public class OBVOLOR_XmlItemsWriter<T> where T : IXEP_XmlElemCreator
    {
        #region Fields

        private readonly string m_xmlElemName;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Callers may replace the collection. CreateXmlElement enumerates whatever is set at the
        /// time of the call, and it must not be null.
        /// </summary>
        public ICollection<T> Items { get; set; }
        #endregion Properties

        #region Methods

        #region Construction
        /// <summary>
        /// Represents a class for writing XML items of a specified type T.
        /// </summary>
        /// <remarks>OBVOLOR_XmlItemsWriter is useful when you need to create XML elements from a list of items.
        /// It allows you to specify how XML elements are created from T instances.
        /// Make sure the type T implements the IXEP_XmlElemCreator interface so that it can be serialized to XML by this class.
        /// Crating xml from more than one instance of OBVOLOR_XmlItemsWriter is not thread-safe await now.
        /// </remarks>
        /// <param name="elemName"></param>
        ///<exception cref="System.ArgumentException">elemName is wrongly defined </exception>
        public OBVOLOR_XmlItemsWriter(string elemName)
        {
            // Only the element name is checked. Items starts as an empty list.
            XEP_Exceptions.CheckNull<System.ArgumentException>(elemName);

            m_xmlElemName = elemName;
            Items = new List<T>();
        }

        #endregion Construction

        public XElement CreateXmlElement()
        {
            // A new element is built on every call, so later changes to Items show only in later
            // calls.
            XElement elem = new XElement(m_xmlElemName);

            foreach (IXEP_XmlElemCreator item in Items)
            {
                // Each item builds its own child element, added in collection order. An empty list
                // yields an empty element.
                elem.Add(item.CreateXmlElement());
            }

            return elem;
        }

        #endregion Methods
    }
}
