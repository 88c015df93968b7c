namespace DraneNia.Kernel.ModelExchangerExtension.Models.Results
{
    /// <summary>
    /// Progress of a results export: elements selected, done and left, in counts and percent.
    /// </summary>
    public class ResultProgressPayload
    {
        public long ElementSelected { get; set; }

        public long ElementCalculated { get; set; }

        public long ElementNotCalculated { get; set; }

        public long CalculatedPercentage { get; set; }

        public long NotCalculatedPercentage { get; set; }

        public string Message { get; set; }

        public static ResultProgressPayload DeepCopy(ResultProgressPayload data)
        {
            return (ResultProgressPayload)data.MemberwiseClone();
        }
    }
}
