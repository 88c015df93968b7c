namespace DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange
{
    /// <summary>
    /// The host's report of its last export of the model as ADM JSON.
    /// </summary>
    public class TortetraModelExportInfo
    {
        public bool IsOk { get; set; }

        public string Message { get; set; } = string.Empty;

        public string ModelInfo { get; set; } = string.Empty;

        public string ExchangeInformation { get; set; } = string.Empty;

        public string Excluded { get; set; } = string.Empty;
    }
}
