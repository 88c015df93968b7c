/*
 * Maps a check ID to the name of its check-value variable by asking the injected check settings
 * for that check's calculation info.
 */
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_SDFCalculationProvider.Implementation.Help
{
    public class XEP_CheckValueProvider : IXEP_CheckValueProvider
    {
        private readonly IXEP_SDFCalcCheckSettings m_checkSettigs;
        public XEP_CheckValueProvider(IXEP_SDFCalcCheckSettings checkSettigs)
        {
            m_checkSettigs = checkSettigs;
        }

        public string GetCheckValueVariableName(int checkID)
        {
            var clcItem = m_checkSettigs.GetInfo4Calculation(checkID); 
            // An ID with no calculation info yields an empty string rather than null.
            if (clcItem == null)
            {
                return string.Empty;
            }
            return clcItem.CheckValueVariableName;
        }
    }
}
