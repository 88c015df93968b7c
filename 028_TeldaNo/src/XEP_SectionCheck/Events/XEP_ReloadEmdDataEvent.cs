using Microsoft.Practices.Prism.Events;

namespace XEP_SectionCheck.Events
{
    /// <summary>
    /// The member's EMD data are to be read again (published after the host's reload message or
    /// the debug tool's change of section).
    /// </summary>
    public class XEP_ReloadEmdDataEvent : CompositePresentationEvent<XEP_ReloadEmdDataPayLoad> { }

    public class XEP_ReloadEmdDataPayLoad { }

    /// <summary>
    /// The program goes back to the state it was started in; the shell then reloads the EMD data.
    /// </summary>
    public class XEP_RestoreStartPointEvent : CompositePresentationEvent<XEP_RestoreStartPointPayLoad> { }

    public class XEP_RestoreStartPointPayLoad { }
}
