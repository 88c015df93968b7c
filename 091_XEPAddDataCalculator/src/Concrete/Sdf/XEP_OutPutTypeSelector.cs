/*
 * Applies one output detail level to every calculation template. The enum is mapped to a localized
 * layout name, the layout id for that name is looked up for each template's ClcID, and the id is
 * stored back on the settings service.
 */
using XEP_AddDataCalculator.Abstract.Sdf;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Concrete.Sdf
{
  public class XEP_OutPutTypeSelector : IXEP_OutPutTypeSelector
  {
    private readonly IXEP_SDFCalcCheckSettings m_settingService;

    public XEP_OutPutTypeSelector( IXEP_SDFCalcCheckSettings settingService )
    {
      m_settingService = settingService;
    }

    public void Select( XEP_eOutPutType type )
    {
      // The always-true filter returns all templates; with none, the loop does nothing.
      var items = m_settingService.GetTemplates( item => true );
      foreach ( var item in items )
      {
        var id = m_settingService.GetLayoutId4Name( item.Value.ClcID
        , GetName( type )
        );
        m_settingService.SetLayoutId4ClcId( item.Value.ClcID, id );
      }
    }

    private string GetName( XEP_eOutPutType type )
    {
      switch ( type )
      {
        case XEP_eOutPutType.Brief:
          return Language.BRIEF;
        case XEP_eOutPutType.Standard:
          return Language.STANDARD;
        case XEP_eOutPutType.Detailed:
          return Language.DETAILED;
        // Any value not listed falls back to the standard layout name.
        default:
          return Language.STANDARD;
      }
    }
  }
}
