using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;

namespace PrideLor.Xml
{
    /// <summary>
    /// Represents a reader for XML items of a specified type T.
    /// </summary>
    /// <remarks>OBVOLOR_XmlItemsReader is useful when you need to process a list of similar XML elements.
    /// It allows you to specify how new instances of T are created when reading from an XML element.
    /// Make sure the type T implements the IXEP_XmlElemReader interface so that it can be constructed by this class.
    /// This class is thread-safe, because neither the XML element nor the XML document are shared between threads when read they are only read.
    /// So one XML element or document can be shared between multiple instances of OBVOLOR_XmlItemsReader.</remarks>
    /// <typeparam name="T">The type of items in the list.</typeparam>
    public class OBVOLOR_XmlItemsReader<T> where T : IXEP_XmlElemReader
    {
        #region Fields

        private readonly string m_xmlElemName;
        private readonly string m_xmlItemElemName;
        private readonly string m_errorMessage;
        /// <summary>
        /// Called once per item element, so every read builds fresh instances instead of reusing
        /// old ones.
        /// </summary>
        protected readonly Func<T> m_creator;

        #endregion Fields

        #region Properties
        /// <summary>
        /// The same collection is cleared and refilled by each ReadXmlElement, so references held
        /// by callers see it change.
        /// </summary>
        public ICollection<T> Items { get; private set; }
        #endregion Properties

        #region Methods

        #region Construction
        /// <summary>
        /// Represents a reader for XML items of a specified type T.
        /// </summary>
        /// <remarks>OBVOLOR_XmlItemsReader is useful when you need to process a list of similar XML elements.
        /// It allows you to specify how new instances of T are created when reading from an XML element. 
        /// Make sure the type T implements the IXEP_XmlElemReader interface so that it can be constructed by this class.</remarks>
        /// <param name="creator">Functor for creating T</param>
        /// <param name="elemName"></param>
        /// <param name="xmlItemElemName"></param>
        /// <param name="errorMessage"></param>
        /// <exception cref="ArgumentException"></exception>
        public OBVOLOR_XmlItemsReader(Func<T> creator, string elemName, string xmlItemElemName, string errorMessage)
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
            // Clearing happens before the try. After a failed read, Items holds only the items
            // read before the error, and earlier contents are gone.
            Items.Clear();

            try
            {
                // Only a direct child with this name is found, not deeper descendants. A missing
                // child gives null, which is checked with m_errorMessage followed by the element
                // name.
                XElement el = elemXmlInput.Element(m_xmlElemName);
                XEP_Exceptions.CheckNull<ArgumentException>(m_errorMessage + m_xmlElemName, el);
                // Only direct children with the item name are read, in document order, and other
                // children are skipped. No matches leaves Items empty without an error.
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
                // Every exception, including the null check above, is passed on through Throw as
                // an ArgumentException, using a message built for this element name.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError( m_xmlElemName));
            }
        }
        #endregion Methods
    }
}
