/*
 * Prism module that registers XEP_ControllerModeContext with Unity as the implementation of
 * IXEP_ControllerModeContext. Initialize does only this type registration, so both entry points
 * have the same effect.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;

using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Concrete;

using XEP_Prism.Implementation;

namespace XEP_DrawFramework.Shared.Module
{
  [Module(ModuleName = "XEP_DrawFrameworkSharedModule")]
  public class XEP_DrawFrameworkSharedModule : XEP_Module
  {
    public XEP_DrawFrameworkSharedModule(IUnityContainer container) :
      base(container, null)
    {
    }

    public override void InitializeOnlyTypes()
    {
      base.RegisterType<IXEP_ControllerModeContext, XEP_ControllerModeContext>();
    }

    public override void Initialize()
    {
      InitializeOnlyTypes();
    }
  }
}
