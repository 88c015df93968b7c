/*
 * Base for setters that keep a data directory and fill a layout along one of two abstract paths,
 * free or standard. Subclasses also share a check that rejects non-reinforced cross sections for
 * the standard path.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using XEP_SectionCheckInterfaces.Infrastructure;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    public abstract class XEP_EmdItemSetterBase
    {
        protected readonly IXEP_EmdDirectory m_emdDir;

        public XEP_EmdItemSetterBase(IXEP_EmdDirectory emdDir)
        {
            m_emdDir = emdDir;
        }

        /// <summary>
        /// Returns false only when the layout key's cross-section type is eNonReinforced, and true
        /// for every other type. A null layout or key throws on dereference.
        /// </summary>
        protected bool CheckConditions4StandardLayout(IXEP_ReinforcementLayout activelayout)
        {
            if (activelayout.Key.CrossSectionType == XEP_eCrossSectionType.eNonReinforced)
            {
                return false;
            }

            return true;
        }

        protected abstract void Fill4FreeLayout(IXEP_ReinforcementLayout activelayout);
        protected abstract bool Fill4StandardLayout(IXEP_ReinforcementLayout activelayout);

}
}
