/*
 * Bundle of shared dependencies for view models: the selection-for-draw event resolver,
 * application info, dialog service, properties manager and the reload-all-views event, so one
 * injected object supplies all five.
 */
using PrideLor.Info;
using PrideLor.Services;
using ZalraVan.UI.Events.Internal;
using ZalraVanProperties.Model.Abstract.Shared;
using XEP_Prism.Interfaces;

namespace ZalraVan.UI.ViewModels.Shared
{
    public interface IXEP_ViewModelNeeds
    {
        IXEP_EventResolver<XEP_ConSecPropSelection4DrawChangeInternalEvent> ResSelection4DrawChange { get; }
        IXEP_AplicationInfo AplicationInfo { get; }
        IXEP_DialogService DialogService { get; }
        
        IZalraVanPropertiesManager Manager { get; }
        XEP_ConSecPropReloadAllViewsInternalEvent EventReloadAllViews{ get; }
      
    }
}
