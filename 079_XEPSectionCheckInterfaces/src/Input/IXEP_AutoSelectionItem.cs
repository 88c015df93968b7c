/*
 * One XML-serializable auto-selection entry: a name, a result string and the XEP_eSdfCheck it
 * applies to.
 */
using PrideLor.Xml;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_AutoSelectionItem : IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        string Name { get; }
        string Result { get; }
        XEP_eSdfCheck SdfCheck { get; }
    }
}
