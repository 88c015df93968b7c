using Microsoft.Practices.Prism.Events;

namespace XEP_Prism.Interfaces
{
    /// <summary>
    /// Gives the application-wide instance of an event.
    /// </summary>
    public interface IXEP_EventResolver<TEvent> where TEvent : EventBase, new()
    {
        TEvent Resolve();
    }
}
