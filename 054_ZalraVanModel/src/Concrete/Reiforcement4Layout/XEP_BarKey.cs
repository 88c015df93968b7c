/*
 * A bar key that adds no members of its own beyond an empty constructor and relies on the
 * XEP_IHaveNameID base.
 */
using PrideLor.SharedConcrete;
using ZalraVan.Model.Abstract.Reiforcement4Layout;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_BarKey : XEP_IHaveNameID, IXEP_BarKey
    {
        public XEP_BarKey()
        {
        }
    }
}
