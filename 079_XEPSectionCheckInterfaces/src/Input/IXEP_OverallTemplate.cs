/*
 * Setting that wraps one settable section check template, serializable to and from XML.
 */
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_OverallTemplate : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        IXEP_SectionCheckTemplate SectionCheckTemplate { get; set; }
    }
}
