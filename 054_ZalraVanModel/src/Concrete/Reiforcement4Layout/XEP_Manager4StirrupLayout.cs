/*
 * Holds the stirrups of a layout in the inherited dictionary manager, whose items are created
 * through the given resolver.
 */
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_Prism.Manager;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_Manager4StirrupLayout : XEP_DictionaryManager<IXEP_Stirrup>, IXEP_Manager4StirrupLayout
    {
        public XEP_Manager4StirrupLayout(IXEP_Resolver<IXEP_Stirrup> res) : base(res) { }
    }
}
