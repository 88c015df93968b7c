/*
 * Fills shear reinforcement from the active layout into the free and layout stirrup managers, with
 * cover data passed in alongside them.
 */
namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using ZalraVan.Model.Abstract.Cover;
    using ZalraVan.Model.Abstract.Reinforcement4General;
    using ZalraVan.Model.Abstract.Reiforcement4Layout;
    using ZalraVanProperties.Model.Abstract.Layouts;

    public interface IXEP_ShearReinfFiller
    {
        void Fill(IXEP_Manager4StirrupFree manager4StirrupFree, IXEP_Manager4StirrupLayout manager4StirrupsLayout, IXEP_CoverData cover, IXEP_ReinforcementLayout activeLayout);
    }
}
