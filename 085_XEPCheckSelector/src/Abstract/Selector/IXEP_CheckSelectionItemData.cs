/*
 * Carries the values a caller passes to Add: name, result ID and check kind.
 */
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

namespace XEP_CheckSelector.Abstract.Selector
{
    public interface IXEP_CheckSelectionItemData
    {
        string Name { get; set; }

        string ResultID { get; set; }

        XEP_eSdfCheck Check { get; set; }
    }
}
