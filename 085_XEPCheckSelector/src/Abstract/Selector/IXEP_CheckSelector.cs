/*
 * Contract for a check selector: Clear empties it, Add registers one check description, and
 * SelectChecks returns items for a given load and service type.
 */
namespace XEP_CheckSelector.Abstract.Selector
{
    using System.Collections.Generic;

    using XEP_CheckSelector.Infrastructure.Enums;

    using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

    public interface IXEP_CheckSelector
    {
        void Clear();

        void Add(IXEP_CheckSelectionItemData item);

        ICollection<IXEP_CheckSelectionItem> SelectChecks(
            XEP_eEsaLoadInServiceType loadServiceType,
            XEP_eEsaServiceType serviceType);
    }
}
