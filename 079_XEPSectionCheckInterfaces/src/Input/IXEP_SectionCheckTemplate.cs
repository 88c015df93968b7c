/*
 * Section check template: an SDF template setting extended with a settable FormsPath, serializable
 * to and from XML.
 */
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
using XEP_SectionCheckInterfaces.Sdf.Input;
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_SectionCheckTemplate : IXEP_SdfTemplateSetting, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        string FormsPath { get; set; }
    }
}
