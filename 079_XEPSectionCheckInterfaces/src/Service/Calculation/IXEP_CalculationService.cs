/*
 * Calculation service for WPF commanding: it exposes calculate and cancel commands and takes
 * callbacks for calculation start, calculation end and data-cache-dirty changes; it must be
 * disposed.
 */
using System;
using XEP_SectionCheckInterfaces.Events.Sdf;

namespace XEP_SectionCheckInterfaces.Service.Calculation
{
  public interface IXEP_CalculationService : IDisposable
  {
    System.Windows.Input.ICommand CancelCommand { get; }
    System.Windows.Input.ICommand CalculateCommand { get; }

    /// <summary>
    /// With params, one call can register several callbacks at once.
    /// </summary>
    void RegistrIsDataCacheDirtyCallBacks(params Action<bool>[] callBacks);
    void RegistrCalculationStartCallBacks(params Action<IXEP_SDFCalculationContext>[] callBacks);
    void RegistrCalculationEndCallBacks(params Action<XEP_EndSdfCalculationEventPayload>[] callBacks);
  }
}
