using Microsoft.Practices.Prism.Events;

namespace RalviFen.Section.Events.Internal
{
    /// <summary>
    /// event for call change in controller section draw
    /// </summary>
    public class RalviFenEventControllerChange : CompositePresentationEvent<RalviFenEventControllerChangePayload>
    {
        /// <summary>
        /// The event signals only that a change happened; subscribers must still pass a non-null
        /// payload to react.
        /// </summary>
        public RalviFenEventControllerChange()
        {
        }
    }

    /// <summary>
    /// payload for call change in controller section draw
    /// </summary>
    public class RalviFenEventControllerChangePayload
    {
        public RalviFenEventControllerChangePayload()
        {
        }
    }
}
