using Microsoft.Practices.Prism.Events;

namespace RalviFen.Section.Events.Public
{
    /// <summary>
    /// event for message draw system call redraw content
    /// </summary>
    public class RalviFenEventCallRedraw : CompositePresentationEvent<RalviFenEventCallRedrawPayload>
    {
        /// <summary>
        /// The payload carries no data; publishing the event only asks for a redraw.
        /// </summary>
        public RalviFenEventCallRedraw()
        {
        }
    }

    /// <summary>
    /// payload for message draw system call redraw content
    /// </summary>
    public class RalviFenEventCallRedrawPayload
    {
        public RalviFenEventCallRedrawPayload()
        {
        }
    }
}
