namespace GarveNor.Events
{
    /// <summary>
    /// A message that the event service hands to the subscribers of its type.
    /// </summary>
    public interface IEvent
    {
    }
}
