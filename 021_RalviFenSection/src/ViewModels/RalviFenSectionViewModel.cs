using System.Diagnostics;
using PrideLor.Info;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Events.Internal;
using RalviFen.Section.Events.Public;
using XEP_Prism.Extension;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace RalviFen.Section.ViewModels
{
    /// <summary>
    /// Class that hold and drive all tab frame and drawing view things
    /// all observable things are placed in this class
    /// </summary>
    public class RalviFenSectionViewModel : XEP_ObservableObject
    {
        private readonly IXEP_AplicationInfo m_aplicationInfo;

        /// <summary>
        /// class that manage controllers
        /// </summary>
        private readonly IXEP_ControllerManager m_manager;

        /// <summary>
        /// class that hold all rectangle informations
        /// </summary>
        private readonly IZalraVanManager m_modelManager;

        /// <summary>
        /// minimal grid size
        /// </summary>
        private readonly double m_minimalGridSize;

        /// <summary>
        /// resolver for mode context provider
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ControllerModeContext> m_resModeContext;

        /// <summary>
        /// subscriber for calling redraw
        /// </summary>
        private readonly RalviFenEventCallRedraw m_subRedraw;

        /// <summary>
        /// subscriber for change controller
        /// </summary>
        private readonly RalviFenEventControllerChange m_subChangeController;

        /// <summary>
        /// subscriber for change calculation setting event
        /// </summary>
        private readonly RalviFenEventChangeSetting m_subChangeSetting;

        /// <summary>
        /// create new instance of <see cref="RalviFenSectionViewModel"/>
        /// </summary>
        /// <param name="appInfo"><see cref="IXEP_AplicationInfo"/></param>
        /// <param name="manager"><see cref="IXEP_ControllerManager"/></param>
        /// <param name="modelManager"><see cref="IZalraVanManager"/></param>
        /// <param name="resModeContext"><see cref="IXEP_Resolver{T}"/> of <see cref="IXEP_ControllerModeContext"/></param>
        /// <param name="resChangeSetting"><see cref="IXEP_EventResolver{TEvent}"/> of <see cref="RalviFenEventChangeSetting"/></param>
        /// <param name="resRedraw"><see cref="IXEP_EventResolver{TEvent}"/> of <see cref="RalviFenEventCallRedraw"/></param>
        /// <param name="controllerChange"><see cref="IXEP_EventResolver{TEvent}"/> of <see cref="RalviFenEventControllerChange"/></param>
        public RalviFenSectionViewModel(
            IXEP_AplicationInfo appInfo,
            IXEP_ControllerManager manager,
            IZalraVanManager modelManager,
            IXEP_Resolver<IXEP_ControllerModeContext> resModeContext,
            IXEP_EventResolver<RalviFenEventChangeSetting> resChangeSetting,
            IXEP_EventResolver<RalviFenEventCallRedraw> resRedraw,
            IXEP_EventResolver<RalviFenEventControllerChange> controllerChange)
        {
            m_aplicationInfo = appInfo;
            m_manager = manager;
            m_modelManager = modelManager;
            
            // The redraw and setting events are resolved here and subscribed below only after
            // Reload, so no handler runs before the model manager and mode context resolver are
            // stored.
            m_subRedraw = resRedraw.Resolve();
            m_subChangeSetting = resChangeSetting.Resolve();

            // Floor applied to any positive grid size coming from a setting change; a request of
            // 5.0 becomes 20.0, while 0.0 or less keeps the current size.
            m_minimalGridSize = 20.0;

            m_resModeContext = resModeContext;
            Reload();

            // Both subscriptions pass the application info, so delivery can depend on application
            // state rather than firing unconditionally.
            m_subChangeSetting.Subscribe4Action(SubscribeSettingChange, m_aplicationInfo);
            m_subRedraw.Subscribe4Action(SubscribeRedraw, m_aplicationInfo);

            m_subChangeController = controllerChange.Resolve();
            // This handler takes the mode context from the resolver each time, while a redraw
            // request takes it from the model manager; the two paths can render with different
            // contexts.
            m_subChangeController.Subscribe(payLoad =>
            {
                Trace.WriteLine("Controller change message subscribed !");
                // A null payload is ignored, so publishing the event without a payload object
                // never triggers a render.
                if (payLoad == null) { return; }

                Manager.ModeContext = m_resModeContext.Resolve();
                var actController = Manager.FindController();
                // The controller is looked up again after the mode context is set, because the
                // context decides which controller FindController returns.
                actController.RenderAll();
            });
        }

        #region Public - Interface

        /// <summary>
        /// Redraw is refused while the application is still in its pre-start phase.
        /// </summary>
        public bool IsValidRedraw()
        {
            return !m_aplicationInfo.IsApplicationPreStart;
        }

        /// <summary>
        /// controller manager
        /// </summary>
        public IXEP_ControllerManager Manager => m_manager;

        #endregion

        #region Private - subscribe event handling

        private void SubscribeRedraw()
        {
            Trace.WriteLine("Redraw message subscribed !");

            // The mode context must be assigned before FindController, otherwise the previous
            // context selects the controller.
            Manager.ModeContext = m_modelManager.ModeContext;
            var actController = Manager.FindController();
            actController.RenderAll();
        }

        private void SubscribeSettingChange(RalviFenEventChangeSettingPayload payload)
        {
            // Zero or negative means "not set" in the payload, so the current grid size is kept;
            // the payload constructor defaults it to 0.0.
            if (payload.GridSize > 0.0)
            {
                m_modelManager.GridLines.GridSize = payload.GridSize;
                // The value is written first and clamped afterwards; anything below the minimum is
                // raised to it.
                if (m_modelManager.GridLines.GridSize < m_minimalGridSize)
                    m_modelManager.GridLines.GridSize = m_minimalGridSize;
            }

            // GridDivide follows the same rule: values of zero or less leave the current division
            // unchanged.
            if (payload.GridDivide > 0.0)
                m_modelManager.GridLines.GridDivide = payload.GridDivide;

            // Grid lines are recalculated from the section bounds after size and division are
            // updated, so they reflect the new values.
            m_modelManager.GridLines.Calculate(m_modelManager.Bounds);

            // The controller manager receives the whole payload, including the boolean setting
            // items, before the active controller re-renders.
            Manager.ChangeSetting(payload);
            Manager.FindController().RenderAll();
        }

        /// <summary>
        /// Reinit conditions manager, when model classes changed
        /// </summary>
        private void UpdateViewModel() { }

        #endregion

        #region Private

        /// <summary>
        /// reload setting dependensies
        /// </summary>
        private void Reload()
        {
            // Reload does nothing more than call UpdateViewModel, whose body is empty.
            UpdateViewModel();
        }

        #endregion
    }
}
