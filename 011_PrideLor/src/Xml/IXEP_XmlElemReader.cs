/*
 * Contract for objects that take an XElement through ReadXmlElement and return nothing.
 */
using System.Xml.Linq;

namespace PrideLor.Xml
{
    public interface IXEP_XmlElemReader 
    {
        void ReadXmlElement(XElement elementXml);
    }
}
