namespace DraneNia.Kernel.ModelExchangerExtension.Models.Integration
{
    /// <summary>
    /// Input and output of a run of the model exchanger's integrator: the BIM+ project and model to export to,
    /// and what the run did (its result, process and log; an empty log is a clean run).
    /// </summary>
    public class IntegratorRunnerIoJson
    {
        public string WorkingDirectory { get; set; }

        public string ProjectName { get; set; }

        public string ModelName { get; set; }

        public bool IsUserNameAddedForProjectName { get; set; }

        public bool IsDeleteModelAfterRun { get; set; }

        public string Result { get; set; }

        public int ProcessId { get; set; }

        public string Log { get; set; }
    }
}
