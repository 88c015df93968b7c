using ZalraVan.Model.Abstract.Setting;
using RalviFen.Section.Abstract.Callbacks;

namespace RalviFen.Section.Abstract.Controllers
{
    /// <summary>
    /// Controller is used for each combination of <see cref="IXEP_Entity4Draw"/> and <see cref="System.Collections.Generic.IList{T}"/> (for higher perormance).
    /// IXEP_Entity4Draw are differentiated via <see cref="IXEP_ControllerModeContext"/>.
    /// Controller collects more <see cref="IXEP_DrawingHelper"/> to draw geometry for UI.
    /// You define which <see cref="IXEP_DrawingHelper"/> help with drawing.    
    /// </summary>   
    public interface IXEP_DrawingContoller
    {
        /// <summary>
        /// Prepare all Helpers with setting <see cref="IXEP_DrawingSetting.IsOn"/>.
        /// </summary>
        /// <param name="setting">setting</param>       
        void Prepare4Setting(IXEP_DrawingSettings setting);

        /// <summary>
        /// Set callbacks for <see cref="IXEP_DrawingHelper"/> to provide visual.      
        /// </summary>
        IXEP_DrawingCallbacks Callbacks { set; }

        /// <summary>
        /// Registr <see cref="IXEP_DrawingHelper"/> that are On.
        /// </summary>
        void RegistrDrawingObjects();

        /// <summary>
        /// Unregistr all <see cref="IXEP_DrawingHelper"/>.
        /// </summary>
        void UnregistrDrawingObject();

        /// <summary>
        /// Do <see cref="OBVOLOR_DrawFramework.Canvas.Abstract.CanvasObjects.IXEP_VisualCanvas.RenderAll"/> when all <see cref="IXEP_DrawingHelper"/> are recalculated.   
        /// </summary>
        void RenderAll();
    }
}
