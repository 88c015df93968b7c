using System;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.Exchange
{
    /// <summary>
    /// Outcome of writing or sending a model.
    /// </summary>
    public class ExchangeResult
    {
        public AdmChangeStatus Status { get; set; }

        public string Message { get; set; }

        public Exception Exception { get; set; }
    }
}
