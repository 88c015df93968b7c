/*
 * Payload carrying longitudinal and shear layout data; a publisher may set either, both or
 * neither.
 */
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;


namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropReinfLayoutChangeInternalEventPayload
    {
        public IXEP_LongitudinalLayoutData LongitudinalModel { get; set; }

        public IXEP_ShearReinforcementLayoutData ShearModel { get; set; }
    }
}
