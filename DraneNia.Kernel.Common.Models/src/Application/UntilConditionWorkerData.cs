namespace DraneNia.Kernel.Common.Models.Application
{
    /// <summary>
    /// how often and how long UntilConditionWorker retries
    /// </summary>
    public class UntilConditionWorkerData
    {
        public int SleepMilliseconds { get; set; } = 50;

        /// <summary>
        /// negative means no limit
        /// </summary>
        public int MaximumAttempts { get; set; } = 100;

        public static UntilConditionWorkerData Infinite() => new UntilConditionWorkerData { MaximumAttempts = -1 };

        public static UntilConditionWorkerData ReadData() => new UntilConditionWorkerData { SleepMilliseconds = 20, MaximumAttempts = 250 };

        public static UntilConditionWorkerData WriteData() => new UntilConditionWorkerData { SleepMilliseconds = 20, MaximumAttempts = 250 };
    }
}
