using System.Collections.Generic;
using System.Linq;

using XEP_CheckSelector.Abstract.Selector;
using XEP_CheckSelector.Infrastructure.Enums;

using PrideLor.Extensions;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

namespace XEP_CheckSelector.Concrete.Selector
{
    public partial class XEP_CheckSelectorImpl
    {
        /// <summary>
        /// Copies of the added checks, in the order added. A check is enabled when the loads in
        /// service give the limit state it needs: load cases and mixed ULS/SLS classes give both,
        /// a ULS or SLS class only its own; checks without a check value and ULS/SLS checks go with
        /// either. Of the enabled checks, those of the requested service's kind are calculated.
        /// </summary>
        public ICollection<IXEP_CheckSelectionItem> SelectChecks(XEP_eEsaLoadInServiceType loadServiceType, XEP_eEsaServiceType serviceType)
        {
            List<IXEP_CheckSelectionItem> result = m_checks.Select(check => (IXEP_CheckSelectionItem)check.Clone()).ToList();
            result.MyForEach(item => item.Enabled = IsEnabled(item.CheckType, loadServiceType));

            XEP_eSdfCheckType serviceCheckType = Convert(serviceType);
            List<IXEP_CheckSelectionItem> enabled = result.Where(item => item.Enabled).ToList();
            Calculate(enabled, enabled.Where(item => item.CheckType == serviceCheckType).Select(item => item.Check).ToArray());

            return result;
        }

        private static bool IsEnabled(XEP_eSdfCheckType checkType, XEP_eEsaLoadInServiceType loadServiceType)
        {
            switch (loadServiceType)
            {
                case XEP_eEsaLoadInServiceType.eCombiClassUls:
                    return checkType != XEP_eSdfCheckType.eSlsCheck;
                case XEP_eEsaLoadInServiceType.eCombiClassSls:
                    return checkType != XEP_eSdfCheckType.eUlsCheck;
                default:
                    return true;
            }
        }
    }
}
