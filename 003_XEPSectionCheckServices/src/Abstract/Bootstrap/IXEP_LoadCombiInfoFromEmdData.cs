/*
 * Declares one Load contract that takes an EMD directory service and an SDF calc-check settings
 * service.
 */
using JalteRex.EmdDirectory.Interface;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_SectionCheckServices.Abstract.Bootstrap
{
    public interface IXEP_LoadCombiInfoFromEmdData
    {
        void Load(IXEP_EmdDirectory emdDirService, IXEP_SDFCalcCheckSettings settingService);
    }
}
