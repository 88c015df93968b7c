/*
 * Contract that builds a free-bar properties manager from reinforcement positions and longitudinal
 * data. It also exposes a resolver for creating such managers.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;

namespace ZalraVanProperties.Model.Abstract.FreeBars
{
    public interface IXEP_FreeBarsPreparator
    {
        IXEP_FreeBarsPropertiesManager Run(IXEP_LayoutReinfPositions reinfPositions, IXEP_LongitudinalLayoutData longData);
        XEP_Prism.Interfaces.IXEP_Resolver<IXEP_FreeBarsPropertiesManager> FreeBarRes { get; }
    }
}
