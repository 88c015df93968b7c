using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdData.Interface;

namespace MellaRia.Common
{
  /// <summary>
  /// These occupy 0 to 3. NordevanCombiType continues from 4 so that both enums share one int range.
  /// </summary>
  internal enum NordevanCombiTypeBase
  {
    c_eEnvelopeUls = 0,
    c_eEnvelopeSls = 1,
    c_eLinearUls = 2,
    c_eLinearSls = 3,
  }

  internal enum NordevanCombiType : int
  {
    eTC_ECEN_ULS_STR_GEO_SetB = 4,
    eTC_ECEN_ULS_Accidental_Psi_1,
    eTC_ECEN_ULS_Accidental_Psi_2,
    eTC_ECEN_ULS_Seismic,
    eTC_ECEN_SLS_Characteristic,
    eTC_ECEN_SLS_Frequent,
    eTC_ECEN_SLS_Quasi_permanent,
    eTC_ECEN_ULS_STR_GEO_SetC,
  }
}
