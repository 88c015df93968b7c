namespace XEP_AddDataCalculatorInterfaces.Infrastructure.Enums
{
    /// <summary>
    /// Answer on the stop pipe: S_Ok when a running calculation is being stopped,
    /// I_CalculationNotStarted when none runs, Undefined for an empty request. Sent as its number.
    /// </summary>
    public enum XEP_eAppCommandResultsAsync
    {
        Undefined,
        S_Ok,
        I_CalculationNotStarted
    }
}
