using RalviFen.Section.Abstract.Callbacks;

namespace RalviFen.Section.Abstract.DrawingHelper.General
{
    /// <summary>
    /// Helper for UI-Section drawings.    
    /// </summary>
    public interface IXEP_DrawingHelper
    {
        /// <summary>
        /// Set callbacks to help with drawings.        
        /// </summary>
        IXEP_DrawingCallbacks Callbacks { set; }

        /// <summary>
        /// Recalculate geometry for drawing.
        /// </summary>
        void RecalculateGeometry();

        /// <summary>
        /// Show/Hide drawing    
        /// </summary>
        bool IsOn { get; set; }

        /// <summary>
        /// Register DrawingObjects.    
        /// </summary>
        void RegistrDrawingObjects();

        /// <summary>
        /// Unregister DrawingObjects.    
        /// </summary>
        void UnregistrDrawingObject();
    }
}
