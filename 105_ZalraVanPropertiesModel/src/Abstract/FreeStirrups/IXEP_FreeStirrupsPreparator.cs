/*
 * Contract that builds a free-stirrup properties manager from reinforcement positions and shear
 * layout data. It also exposes a resolver for creating such managers.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

namespace ZalraVanProperties.Model.Abstract.FreeStirrups
{
    public interface IXEP_FreeStirrupsPreparator
    {
        IXEP_FreeStirrupsPropertiesManager Run(IXEP_LayoutReinfPositions reinfPositions, IXEP_ShearReinforcementLayoutData shearData);
        XEP_Prism.Interfaces.IXEP_Resolver<IXEP_FreeStirrupsPropertiesManager> FreeStirrupsRes { get; }
    }
}
