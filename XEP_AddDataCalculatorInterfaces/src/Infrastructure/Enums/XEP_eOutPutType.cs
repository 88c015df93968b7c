namespace XEP_AddDataCalculatorInterfaces.Infrastructure.Enums
{
    /// <summary>
    /// Depth of the check output that a calculate command asks for.
    /// </summary>
    public enum XEP_eOutPutType
    {
        Brief,
        Standard,
        Detailed
    }
}
