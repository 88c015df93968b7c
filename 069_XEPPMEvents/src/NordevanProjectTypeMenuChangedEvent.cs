using Microsoft.Practices.Prism.Events;

namespace XEP_PM_Events
{
    public enum NordevanProjectTypeMenu
    {
        eRecentProjectMenu,
        eNewProjectMenu,
        eUserProjectMenu,
        eDemoProjectMenu,
        /// <summary>
        /// Fallback member; any other menu value is an explicit kind, so this marks none chosen.
        /// </summary>
        eNotDefined
    }

    /// <summary>
    /// Published with the NordevanProjectTypeMenu member for the menu that changed.
    /// </summary>
    public class NordevanProjectTypeMenuChangedEvent : CompositePresentationEvent<NordevanProjectTypeMenu>
    {
        public NordevanProjectTypeMenuChangedEvent()
        {
        }
    }
}
