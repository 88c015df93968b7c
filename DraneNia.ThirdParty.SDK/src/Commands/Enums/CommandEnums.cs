namespace DraneNia.ThirdParty.SDK.Commands.Enums
{
    /// <summary>
    /// Where a message stands: sent and waiting, or answered.
    /// </summary>
    public enum ApiMessageStatus
    {
        Pending,
        ProcessedWithSuccess,
        Warning,
        Error,
        Cancelled,
    }

    /// <summary>
    /// Who sent a message first.
    /// </summary>
    public enum ApiMessageSource
    {
        ThirdParty,
        JalvaVex,
    }

    public enum ApiMessageType
    {
        Request,
        Response,
        Error,
    }

    public enum CalculationType
    {
        Linear,
        Nonlinear,
    }

    public enum EngineeringReportExportFormat
    {
        Pdf,
    }
}
