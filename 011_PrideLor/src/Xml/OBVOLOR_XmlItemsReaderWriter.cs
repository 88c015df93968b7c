using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;

namespace PrideLor.Xml
{
    /// <summary>
    /// Represents a reader and writer for XML items of a specified type T.
    /// </summary>
    /// <remarks>OBVOLOR_XmlItemsReaderWriter is useful when you need to process a list of similar XML elements.
    /// It allows you to specify how new instances of T are created when reading from an XML element and how to create XML elements from T instances.
    /// Make sure the type T implements both IXEP_XmlElemReader and IXEP_XmlElemCreator interfaces so that it can be constructed and serialized by this class.
    /// This class is thread-safe, because neither the XML element nor the XML document are shared between threads when read they are only read.
    /// So one XML element or document can be shared between multiple instances of OBVOLOR_XmlItemsReaderWriter.</remarks>
    /// <typeparam name="T"></typeparam>
    public class OBVOLOR_XmlItemsReaderWriter<T> where T : IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        #region Fields

        private readonly string m_xmlElemName;
        private readonly string m_xmlItemElemName;
        private readonly string m_errorMessage;
        /// <summary>
        /// Called once per item element, so each read creates new instances.
        /// </summary>
        protected readonly Func<T> m_creator;

        #endregion Fields

        #region Properties
        /// <summary>
        /// The same collection is cleared and refilled on every read and enumerated on every write.
        /// </summary>
        public ICollection<T> Items { get; private set; }
        #endregion Properties

        #region Methods

        #region Construction
        /// <summary>
        /// Represents a reader and writer for XML items of a specified type T.
        /// </summary>
        /// <remarks>OBVOLOR_XmlItemsReaderWriter is useful when you need to process a list of similar XML elements.
        /// It allows you to specify how new instances of T are created when reading from an XML element and how to create XML elements from T instances.
        /// Make sure the type T implements both IXEP_XmlElemReader and IXEP_XmlElemCreator interfaces so that it can be constructed and serialized by this class.</remarks>
        /// <param name="creator">Functor for creating T</param>
        /// <param name="elemName"></param>
        /// <param name="xmlItemElemName"></param>
        /// <param name="errorMessage"></param>
        /// <exception cref="ArgumentException"></exception>
        public OBVOLOR_XmlItemsReaderWriter(Func<T> creator, string elemName, string xmlItemElemName, string errorMessage)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(creator, elemName, errorMessage, xmlItemElemName);
            m_creator = creator;
            Items = new List<T>();
            m_xmlElemName = elemName;
            m_xmlItemElemName = xmlItemElemName;
            m_errorMessage = errorMessage;

        }
        #endregion Construction

        /// <summary>
        /// Read xml element
        /// </summary>
        /// <param name="elemXmlInput"></param>
        /// <remarks>Xml format is: <!--begin-->
        /// <leftWing>
        ///  <valuePair key="0" value="0.17453292519943295"/>
        ///  <valuePair key="1" value="0.15186053951167479"/>
        ///  <valuePair key="2" value="0.12774958557503027"/>
        /// </leftWing>
        /// <rightWing>
        /// /// <!--end-->
        /// </remarks>
        /// <exception cref="ArgumentException"></exception>
        public virtual void ReadXmlElement(XElement elemXmlInput)
        {
            // Clearing happens before the try. After a failed read, Items keeps only the items
            // read before the error.
            Items.Clear();

            try
            {
                XElement el = elemXmlInput.Element(m_xmlElemName);
                // Only a direct child is looked up. A missing one is reported with m_errorMessage
                // followed by the element name.
                XEP_Exceptions.CheckNull<ArgumentException>(m_errorMessage + m_xmlElemName, el);
                // Only direct children with the item name are read, in document order. Zero
                // matches gives an empty Items with no error.
                var lst = el.Elements(m_xmlItemElemName);

                foreach (var item in lst)
                {
                    T itm = m_creator();
                    itm.ReadXmlElement(item);
                    Items.Add(itm);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or from an item's own read is passed on as an
                // ArgumentException built for this element name.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(m_xmlElemName));
            }
        }

        ///<inheritdoc />
        public virtual XElement CreateXmlElement()
        {
            // Only the outer element name is set here. Each item chooses its own element name, so
            // a round trip works only if that name equals m_xmlItemElemName.
            XElement elem = new XElement(m_xmlElemName);

            // Items are written in collection order. An empty collection gives an empty outer
            // element.
            foreach (IXEP_XmlElemCreator item in Items)
            {
                elem.Add(item.CreateXmlElement());
            }

            return elem;
        }

        #endregion Methods
    }
}
