using Microsoft.Practices.Prism.Events;

namespace XEP_AddDataCalculator.Concrete.Events
{
    /// <summary>
    /// Event xep_CalculationStoped
    /// </summary>
    public class XEP_CalculationStoppedByUserEvent : CompositePresentationEvent<XEP_CalculationStoppedByUserEventPayload>
    {
    }
}
