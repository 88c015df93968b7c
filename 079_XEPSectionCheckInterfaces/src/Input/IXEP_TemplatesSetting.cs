/*
 * Holds the section check templates read from XML and hands one of them back through Resolve.
 */
using System.Collections.Generic;
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_TemplatesSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        IXEP_SectionCheckTemplate Resolve();
        ICollection<IXEP_SectionCheckTemplate> TemplatesXml { get; }
    }
}
