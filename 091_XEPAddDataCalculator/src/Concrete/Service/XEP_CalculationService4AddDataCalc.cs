/*
 * Extends the section check calculation service so that this class, not the parent, handles the
 * event sent when a calculation ends. The constructor passes all dependencies to the base and then
 * swaps the base's subscription. It unsubscribes the stored token and subscribes SubSdfCalcEnded,
 * keeping the new token in the same field. Any later unsubscription through that field therefore
 * removes the replacement handler. The handler clears the CalculateSdf operation flag, marks the
 * data cache clean and runs the registered end callbacks with the event payload.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using PrideLor.Info;
using PrideLor.Services;
using XEP_EmdReadWrite.Interfaces;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Events;
using XEP_SectionCheckInterfaces.Events.AutoRefresh;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Sdf;
using PrideLor.Extensions;
using XEP_Prism.Extension;
using XEP_SectionCheckServices.Concrete.Calculation;

namespace XEP_AddDataCalculator.Concrete.Service
{
  /// <summary>
  /// The same as XEP_SectionCheckServices.Service.Calculation.XEP_CalculationService
  /// but after Calulation finishes it executes callbacks
  /// </summary>
  public class XEP_CalculationService4AddDataCalc : XEP_CalculationService
  {
    public XEP_CalculationService4AddDataCalc( IXEP_AplicationInfo appInfo
    , ILoggerFacade logger
    , IXEP_SDFCalcCheckSettings sdfSet
    , IXEP_EmdReadWriteService readWrite
    , IXEP_Resolver<IXEP_SDFCalculationContext> calcContextResolver
    , IXEP_EventResolver<XEP_StartSdfCalculationtEvent> resolverSdfCalc
    , IXEP_EventResolver<XEP_EndSdfCalculationEvent> resolverCalcEnd
    , IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd
    , IXEP_EventResolver<XEP_DoClearResults> resolverClear
    , IXEP_EventResolver<XEP_CancelSdfCalculationEvent> resolverSdfCancelCalc
    , IXEP_EventResolver<XEP_StartRecalculationEvent> resolverConSecModelChangeStart
    , IXEP_EventResolver<XEP_EndRecalculationEvent> resConSecModelChangeEnd
    , IXEP_DialogService diaSer
    )
    : base( appInfo, logger, sdfSet, readWrite, calcContextResolver, resolverSdfCalc, resolverCalcEnd, resolverReloadEmd, resolverClear, resolverSdfCancelCalc, resolverConSecModelChangeStart, resConSecModelChangeEnd, diaSer )
    {
      //---------------------------------
      // override the subscription to the calculation end
      // made in the parent
      //---------------------------------

      m_subSdfCalculationEnded
      .Unsubscribe( m_subSdfCalculationEndedToken );

      // The unsubscribe must come first; without it, the parent's handler and this one would both
      // run on every calculation end.
      m_subSdfCalculationEndedToken
      = m_subSdfCalculationEnded
      .Subscribe4Action( SubSdfCalcEnded, m_aplicationInfo );
    }

    //---------------------------------
    // Execute a callback after calculation
    //---------------------------------
    private void SubSdfCalcEnded( XEP_EndSdfCalculationEventPayload payLoad )
    {
      // The operation is deactivated and the cache marked clean before the callbacks run, so the
      // callbacks see a finished calculation.
      m_aplicationInfo.DeActivateOperation( "CalculateSdf" );
      IsDataCacheDirty = false;
      m_calculationEndCallBacks.Run( payLoad );
    }
  }
}
