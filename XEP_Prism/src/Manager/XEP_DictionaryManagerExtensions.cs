using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.SharedInterface;
using PrideLor.Xml;

namespace XEP_Prism.Manager
{
    /// <summary>
    /// Reads and writes the items of a dictionary manager as the children of one XML element.
    /// </summary>
    public static class XEP_DictionaryManagerExtensions
    {
        /// <summary>
        /// Replaces the items with the itemElemName children of the element, which must be named
        /// elemName; each item is keyed by the ID it reads.
        /// </summary>
        public static void ReadXmlElement<T>(this IDictionary<int, T> items, Func<T> creator, XElement elemXmlInput,
            string elemName, string itemElemName) where T : IXEP_XmlElemReader, IXEP_IHaveID
        {
            items.Clear();
            foreach (var item in ReadItems(creator, elemXmlInput, elemName, itemElemName))
            {
                items[item.ID] = item;
            }
        }

        /// <summary>
        /// As ReadXmlElement, for items without an ID: they are keyed 0, 1, 2... in document order.
        /// </summary>
        public static void ReadXmlElementNoId<T>(this IDictionary<int, T> items, Func<T> creator, XElement elemXmlInput,
            string elemName, string itemElemName) where T : IXEP_XmlElemReader
        {
            items.Clear();
            foreach (var item in ReadItems(creator, elemXmlInput, elemName, itemElemName))
            {
                items[items.Count] = item;
            }
        }

        /// <summary>
        /// An element named elemName holding the items' elements in key order.
        /// </summary>
        public static XElement CreateXmlElement<T>(this IDictionary<int, T> items, string elemName) where T : IXEP_XmlElemCreator
        {
            return new XElement(elemName, items.OrderBy(item => item.Key).Select(item => item.Value.CreateXmlElement()));
        }

        private static IEnumerable<T> ReadItems<T>(Func<T> creator, XElement elemXmlInput, string elemName, string itemElemName)
            where T : IXEP_XmlElemReader
        {
            XEP_Exceptions.CheckBool<ArgumentException>(elemName, elemXmlInput == null || elemXmlInput.Name != elemName);
            var read = new List<T>();
            foreach (var elemItem in elemXmlInput.Elements(itemElemName))
            {
                T item = creator();
                item.ReadXmlElement(elemItem);
                read.Add(item);
            }
            return read;
        }
    }
}
