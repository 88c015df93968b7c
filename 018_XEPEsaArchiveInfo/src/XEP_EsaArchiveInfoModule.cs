/*
 * Prism module found through MEF that places the archive info view into the region named
 * ProjectInfoRegion.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.MefExtensions.Modularity;

namespace XEP_EsaArchiveInfo
{
  [ModuleExport(typeof(XEP_EsaArchiveInfoModule))]
  public class XEP_EsaArchiveInfoModule : IModule
  {
    #region [ Fields ]

    [System.ComponentModel.Composition.Import]
    public IRegionManager _regionManager;

    #endregion

    #region [ Constructors ]

    #endregion

    #region [ Initialization ]

    public void Initialize()
    {
      // Registers the view type, not an instance, so the region builds the view through the
      // container; MEF fills _regionManager before Initialize runs.
      _regionManager.RegisterViewWithRegion("ProjectInfoRegion", typeof(View.EsaArchiveInfoView));
    }

    #endregion

  }
}
