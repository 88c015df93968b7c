namespace DraneNia.Kernel.ModelExchangerExtension.Models.Exchange
{
    /// <summary>
    /// State of a model exchange or of a change of a model. Ok is a model read, written or sent without
    /// errors (Warning: with messages or an exception, Failure: input refused before any work).
    /// </summary>
    public enum AdmChangeStatus
    {
        None,
        Initialized,
        Pending,
        InProgress,
        Validating,
        Ok,
        NotOk,
        Invalid,
        Warning,
        Failure,
        Error,
        Changed,
        InvalidChange,
        ObjectNotExisted,
        ModelChangedSuccess,
        ModelChangedError,
        ModelChangedOrAdded,
    }
}
