/*
 * Exports this Prism module through MEF; its Initialize does no work.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.MefExtensions.Modularity;

namespace XEP_ESA_ATL
{
 [ModuleExport(typeof(EsaAtlModule))]
 public class EsaAtlModule : IModule
 {
  public void Initialize() 
  {
  }
 }
}
