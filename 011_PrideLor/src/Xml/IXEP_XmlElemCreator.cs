/*
 * Contract for objects that build and return an XElement through CreateXmlElement.
 */
using System.Xml.Linq;

namespace PrideLor.Xml
{
    public interface IXEP_XmlElemCreator 
    {
        XElement CreateXmlElement();
    }
}
