namespace XEP_AddDataCalculatorInterfaces.Infrastructure.Enums
{
    /// <summary>
    /// Result of a command of the add-data calculator; its number is the answer on the command
    /// pipe.
    /// </summary>
    public enum XEP_eAppCommandResults
    {
        Ok,
        Stop,
        E_GeneralError,
        e_WrongCommand,
        NoDataFound,
        OperationCanceled,
        OperationSuccessfullyFinished,
        S_ServerKilled,
        S_ServerReport
    }
}
