namespace XEP_AddDataCalculator.Concrete.Events
{
    /// <summary>
    /// xep_CalculationStoppedByUserEventPayload
    /// </summary>
    public class XEP_CalculationStoppedByUserEventPayload
    {
    }
}
