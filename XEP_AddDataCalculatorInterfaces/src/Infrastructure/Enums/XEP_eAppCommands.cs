namespace XEP_AddDataCalculatorInterfaces.Infrastructure.Enums
{
    /// <summary>
    /// Commands of the add-data calculator: the ones its pipe messages name, and the kinds of
    /// calculation they start. The name is what progress messages carry.
    /// </summary>
    public enum XEP_eAppCommands
    {
        Undefined,
        Unknown,
        e_CALCULATE_BRIEF,
        e_CALCULATE_STANDARD,
        e_CALCULATE_DETAILED,
        e_KILL,
        e_ReportInfo,
        e_INVALID_COMMAND,
        CheckSectionAddData,
        PreviewShape,
        PreviewLongitLayout
    }
}
