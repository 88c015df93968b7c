namespace GarveNor.Events
{
    /// <summary>
    /// Progress of a long operation, in percent.
    /// </summary>
    public sealed class ProgressEvent : IEvent
    {
        public ProgressEvent(double percentage, string message = null)
        {
            Percentage = percentage;
            Message = message;
        }

        public double Percentage { get; }

        public string Message { get; }
    }
}
