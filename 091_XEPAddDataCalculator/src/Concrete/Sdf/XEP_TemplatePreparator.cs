/*
 * Loads the template settings from the input service into the calculation check settings and
 * prepares them all. If preparation fails, it shows the error and stops the caller with an
 * exception.
 */
using System;
using XEP_AddDataCalculator.Abstract.Sdf;
using GalnoNo.Abstract.Input;
using PrideLor.Exceptions;
using PrideLor.Services;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_AddDataCalculator.Concrete.Sdf
{
  public class XEP_TemplatePreparator : IXEP_TemplatePreparator
  {
    private readonly IGalnoNo m_inputService;
    private readonly IXEP_SDFCalcCheckSettings m_settingService;
    private readonly IXEP_DialogService m_dialogService;

    public XEP_TemplatePreparator( IGalnoNo inputService
    , IXEP_SDFCalcCheckSettings settingService
    , IXEP_DialogService dialogService
    )
    {
      // XEP_Exceptions.CheckNull is called with ArgumentException as the exception type, and it
      // runs before any field is assigned.
      XEP_Exceptions.CheckNull<System.ArgumentException>( inputService
      , settingService
      , dialogService
      );

      m_dialogService = dialogService;
      m_settingService = settingService;
      m_inputService = inputService;
    }

    public void CreateTemplates()
    {
      m_settingService.SetTemplates( m_inputService.TemplatesSetting.Items, null );
      // On failure the user first sees the settings error. The same message is then raised as
      // InvalidOperationException, so the caller does not continue with unprepared templates.
      if ( !m_settingService.PrepareAll() )
      {
        m_dialogService.ShowException( m_settingService.Error, OBVOLOR_eDialogImage.Error );
        XEP_Exceptions.Throw<System.InvalidOperationException>( m_settingService.Error );
      }
    }
  }
}
