/*
 * Prism module that registers the selector's types with the Unity container. The selector, the
 * selection item and the item data are each mapped to their concrete class. Initialize does
 * nothing beyond that registration, and the base constructor receives a null region manager.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;

using XEP_CheckSelector.Abstract.Selector;
using XEP_CheckSelector.Concrete.Selector;

using XEP_Prism.Implementation;

namespace XEP_CheckSelector.Module
{
    using Microsoft.Practices.Prism.Regions;

    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "XEP_CheckSelectorModule")]
    public class XEP_CheckSelectorModule : XEP_Module
    {
        public XEP_CheckSelectorModule(IUnityContainer container) : base(container, (IRegionManager)null) { }

        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_CheckSelector, XEP_CheckSelectorImpl>();
            RegisterType<IXEP_CheckSelectionItem, XEP_CheckSelectionItem>();
            RegisterType<IXEP_CheckSelectionItemData, XEP_CheckSelectionItemData>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
