using XEP_DrawFramework.Shared.Abstract;
using RalviFen.Section.Abstract.Callbacks;
using RalviFen.Section.Events.Internal;

namespace RalviFen.Section.Abstract.Controllers
{
    /// <summary>
    /// Manager for <see cref="IXEP_DrawingContoller"/>.
    /// Controller differentiated via <see cref="OBVOLOR_DrawFramework.Shared.Abstract.IXEP_ControllerModeContext"/>
    /// </summary>
    public interface IXEP_ControllerManager
    {
        /// <summary>
        /// Change UI-Section setting.
        /// </summary>
        /// <param name="payload">payload</param>
        void ChangeSetting(RalviFenEventChangeSettingPayload payload);

        /// <summary>
        /// Do preparation
        /// </summary>
        /// <param name="callback">callback</param>
        /// <param name="mode">mode</param>
        void Prepare(IXEP_DrawingCallbacks callback, IXEP_ControllerModeContext mode);

        /// <summary>
        /// Current <see cref="IXEP_ControllerModeContext"/>.
        /// </summary>
        IXEP_ControllerModeContext ModeContext { get; set; }

        /// <summary>
        /// Find and return active controller. Can be null.    
        /// </summary>
        /// <returns>IXEP_DrawingContoller or null</returns>
        IXEP_DrawingContoller FindController();
    }
}
