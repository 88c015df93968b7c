/*
 * Shape identifier whose Clone resolves a new key from the injected resolver and copies only the
 * ID into it.
 */
using PrideLor.SharedConcrete;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.CrossSection
{
    class OBVOLOR_ShapeKey : OBVOLOR_IHaveID, IXEP_ShapeKey
    {
        private readonly IXEP_Resolver<IXEP_ShapeKey> m_res;

        public OBVOLOR_ShapeKey(IXEP_Resolver<IXEP_ShapeKey> res)
        {
            m_res = res;
        }

        public object Clone()
        {
            IXEP_ShapeKey key = m_res.Resolve();
            key.ID = this.ID;
            return key;
        }
    }
}
