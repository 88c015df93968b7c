/*
 * Contract for recognizing a layout and activating it from the shape and layout managers. It
 * returns whether the resulting layout is free.
 */
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Abstract.LayoutRepository;


namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_ReloadHelperMember
    {
        bool Run(IXEP_ShapeManager shapeManager, IXEP_ReinforcementLayoutManger layoutManager);
    }
}
