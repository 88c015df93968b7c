namespace DraneNia.ThirdParty.SDK.Models.Utils
{
    /// <summary>
    /// How a command or message file is named and written.
    /// </summary>
    public sealed class ApiFileWriterSettings
    {
        public string Prefix { get; set; } = string.Empty;

        public string Extension { get; set; } = ".json";

        public bool ShouldFormatFile { get; set; }

        public bool ShouldIncludeTypeName { get; set; }
    }

    /// <summary>
    /// How JSON is written and read: indented or not, with the type names of the objects or not.
    /// </summary>
    public sealed class JsonServiceSettings
    {
        public bool ShouldFormatString { get; set; }

        public bool ShouldIncludeTypeName { get; set; }
    }

    /// <summary>
    /// How often and how long a worker retries; a negative count means without limit.
    /// </summary>
    public sealed class UntilConditionWorkerSettings
    {
        public int SleepMilliseconds { get; set; } = 50;

        public int MaximumAttempts { get; set; } = 100;

        public static UntilConditionWorkerSettings ReadData()
        {
            return new UntilConditionWorkerSettings { SleepMilliseconds = 20, MaximumAttempts = 250 };
        }

        public static UntilConditionWorkerSettings WriteData()
        {
            return new UntilConditionWorkerSettings { SleepMilliseconds = 20, MaximumAttempts = 250 };
        }
    }
}
