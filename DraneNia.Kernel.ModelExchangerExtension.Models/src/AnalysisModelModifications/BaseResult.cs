using System;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.AnalysisModelModifications
{
    /// <summary>
    /// Outcome of a change of a model, with the validation text after it.
    /// </summary>
    public class BaseResult
    {
        public AdmChangeStatus Status { get; set; }

        public string Names { get; set; }

        public string Errors { get; set; }

        public string Warnings { get; set; }
    }

    /// <summary>
    /// Outcome of adding objects to a model.
    /// </summary>
    public class PartialAddResult : BaseResult
    {
        public Exception Exception { get; set; }
    }
}
