/*
 * Manager for the bar layers of a layout. It stores IXEP_BarsInLayer items in the inherited
 * dictionary and adds them through the ID-aware insert.
 */
using PrideLor.Extensions;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_Manager4BarLayout : XEP_DictionaryManager<IXEP_BarsInLayer>, IXEP_Manager4BarLayout
    {
        public XEP_Manager4BarLayout(IXEP_Resolver<IXEP_BarsInLayer> res) : base(res) { }

        #region IXEP_Manager4BarLayout Members

        public void AddReinfLayer(IXEP_BarsInLayer layer)
        {
            // Passes null as the callback, so unlike AddFreeStirrups no extra work runs as part of
            // the insert.
            Items.AddCorrectlyWithID(layer, null);
        }
        #endregion
    }
}
