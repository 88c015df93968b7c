/*
 * Auto-selection setting read from XML: the service type as XEP_eEsaServiceType and a read-only
 * collection of auto-selection items.
 */
using System.Collections.Generic;
using PrideLor.Xml;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

namespace XEP_SectionCheckInterfaces.Input
{
    public interface IXEP_AutoSelectionSettting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        XEP_eEsaServiceType EsaServiceType { get; }
        ICollection<IXEP_AutoSelectionItem> Items { get; }
    }
}
