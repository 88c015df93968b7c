/*
 * Picks the active drawing controller from a mode context made of a cross-section type and a
 * free-layout flag, and keeps all controllers in step with the shared drawing settings and
 * callbacks. The constructor builds one key per type and flag through the resolver and maps each
 * key to an injected controller, with several keys sharing one controller. Prepare, ChangeSetting
 * and the ModeContext setter all end in Update4ModeChange, which unregisters the drawing objects
 * of every controller and then registers those of the controller found for the current mode.
 */
using System.Collections.Generic;
using ZalraVan.Model.Abstract.Setting;
using XEP_DrawFramework.Shared.Abstract;
using RalviFen.Section.Abstract.Callbacks;
using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Events.Internal;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace RalviFen.Section.Concrete.Controllers
{
    /// <summary>
    /// Class implements <see cref="IXEP_ControllerManager"/>
    /// </summary>
    internal class OBVOLOR_ControllerManager : IXEP_ControllerManager
    {
        /// <summary>
        /// Field holds value of <see cref="Callbacks"/>.  
        /// </summary>
        private IXEP_DrawingCallbacks m_callbacks;

        /// <summary>
        /// Field holds value of <see cref="IXEP_ControllerManager.ModeContext"/>. 
        /// </summary>
        private IXEP_ControllerModeContext m_modeContext;

        /// <summary>
        /// Field holds dictionary with controllers.
        /// Key is <see cref="IXEP_ControllerModeContext"/>
        /// Value is <see cref="IXEP_DrawingContoller"/>
        /// </summary>
        private readonly Dictionary<IXEP_ControllerModeContext, IXEP_DrawingContoller> m_controllers;

        /// <summary>
        /// Field holds <see cref="IXEP_Resolver{T}"/> instance.
        /// Used for  <see cref="IXEP_ControllerModeContext"/> creation.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ControllerModeContext> m_resModeContext;

        /// <summary>
        /// Create new instance.
        /// </summary>
        /// <param name="drawingSetting">DrawingSetting</param>
        /// <param name="circularReco">OBVOLOR_DrwImplCircleControlCircularReco</param>
        /// <param name="circularRecoFree">OBVOLOR_DrwImplCircleControlCircularRecoFree</param>
        /// <param name="rectReco">OBVOLOR_DrwImplRectangleControlCRectangularReco</param>
        /// <param name="unrecognized">OBVOLOR_DrwImplUnrecognizedController</param>
        /// <param name="rectRecoFree">OBVOLOR_DrwImplRectangleControllerRectangularRecoFree</param>
        /// <param name="tReco">OBVOLOR_DrwImplRectangleControllerTRecognizedReco</param>
        /// <param name="lReco">OBVOLOR_DrwImplRectangleControllerLRecognizedReco</param>
        /// <param name="resModeContext">OBVOLOR_Resolver_OBVOLOR_DrwImplControllerModeContext</param>
        public OBVOLOR_ControllerManager(
            IXEP_DrawingSettings drawingSetting,
            IXEP_CircularRecognizedController circularReco,
            IXEP_CircleFreeController circularRecoFree,
            IXEP_RectangleRecognizedController rectReco,
            IXEP_UnrecognizedController unrecognized,
            IXEP_RectangleFreeController rectRecoFree,
            IXEP_TRecognizedController tReco,
            IXEP_LRecognizedController lReco,
            IXEP_Resolver<IXEP_ControllerModeContext> resModeContext)
        {
            // Lookups use the dictionary's equality for IXEP_ControllerModeContext, so a mode
            // given later finds its controller only if it compares equal to a key made by
            // CreateKey.
            m_controllers = new Dictionary<IXEP_ControllerModeContext, IXEP_DrawingContoller>();
            m_resModeContext = resModeContext;
            // The starting mode is a freshly resolved context, not one of the keys built below, so
            // whether it finds a controller depends on that equality.
            m_modeContext = m_resModeContext.Resolve();

            //Add controllers
            m_controllers[CreateKey(XEP_eCrossSectionType.eUnrecognized, true)] = unrecognized;
            // Unrecognized sections use the same controller whether free layout is on or off.
            m_controllers[CreateKey(XEP_eCrossSectionType.eUnrecognized, false)] = unrecognized;

            m_controllers[CreateKey(XEP_eCrossSectionType.eCircle, false)] = circularReco;
            m_controllers[CreateKey(XEP_eCrossSectionType.eCircle, true)] = circularRecoFree;

            m_controllers[CreateKey(XEP_eCrossSectionType.eRectangle, false)] = rectReco;
            m_controllers[CreateKey(XEP_eCrossSectionType.eRectangle, true)] = rectRecoFree;
            m_controllers[CreateKey(XEP_eCrossSectionType.eTShape, false)] = tReco;
            // With free layout on, T and L shapes map to the rectangle free controller, so that
            // one instance sits under three keys; Update4ModeChange therefore prepares and
            // unregisters it three times in each pass, and the unrecognized controller twice.
            m_controllers[CreateKey(XEP_eCrossSectionType.eTShape, true)] = rectRecoFree;
            m_controllers[CreateKey(XEP_eCrossSectionType.eLShape, false)] = lReco;
            m_controllers[CreateKey(XEP_eCrossSectionType.eLShape, true)] = rectRecoFree;
            // The settings are only stored here; no controller is prepared or registered until
            // Prepare or a later change runs Update4ModeChange.
            DrawingSetting = drawingSetting;
        }

        /// <summary>
        /// Drawing settings applied to the controllers.
        /// </summary>
        public IXEP_DrawingSettings DrawingSetting { get; private set; }

        #region BaseController impl

        /// <inheritdoc cref="IXEP_ControllerManager.Prepare"/>           
        public void Prepare(
            IXEP_DrawingCallbacks callback,
            IXEP_ControllerModeContext mode)
        {
            //init
            m_callbacks = callback;
            // The callbacks reach every controller, and through each controller every helper,
            // before the active controller registers its drawing objects in Update4ModeChange.
            UpdateCallBacks();
            m_modeContext = mode;
            Update4ModeChange(true);
        }

        /// <inheritdoc cref="IXEP_ControllerManager.ChangeSetting"/>      
        public void ChangeSetting(RalviFenEventChangeSettingPayload payload)
        {
            // A null setting list skips the copy, but the controllers are still re-prepared and
            // re-registered below.
            if (payload.Setting != null)
            {
                foreach (RalviFenEventChangeSettingPayloadItem item in payload.Setting)
                {
                    // Keys absent from DrawingSetting are ignored; an item with a cover-rectangle
                    // key and value false, for example, clears IsOn in the shared settings, and
                    // Update4ModeChange then copies that value into each controller that has a
                    // helper under the key.
                    if (DrawingSetting.HelpersSetting.ContainsKey(item.SettingKey))
                        DrawingSetting.HelpersSetting[item.SettingKey].IsOn = item.SettingValue;
                }
            }
            Update4ModeChange(true);
        }

        /// <inheritdoc cref="IXEP_ControllerManager.ModeContext"/>  
        public IXEP_ControllerModeContext ModeContext
        {
            get
            {
                return m_modeContext;
            }
            set
            {
                m_modeContext = value;
                // Passing false skips Prepare4Setting, so a mode switch only moves registration to
                // the new active controller and leaves the IsOn values of the helpers unchanged.
                Update4ModeChange(false);
            }
        }

        /// <summary>
        /// Callbacks passed to all controllers.
        /// </summary>
        public IXEP_DrawingCallbacks Callbacks
        {
            get
            {
                return m_callbacks;
            }
            set
            {
                m_callbacks = value;
                // This setter is not part of IXEP_ControllerManager; it pushes the callbacks the
                // same way Prepare does but registers nothing again.
                UpdateCallBacks();
            }
        }

        /// <inheritdoc cref="IXEP_ControllerManager.FindController"/> 
        public IXEP_DrawingContoller FindController()
        {
            // Returns null when the current mode matches no key.
            if (!m_controllers.ContainsKey(m_modeContext))
                return null;
            return m_controllers[m_modeContext];
        }
        #endregion

        /// <summary>   
        /// Do controllers update (<see cref="IXEP_DrawingContoller"/>) for new <see cref="IXEP_ControllerModeContext"/> or <see cref="IXEP_DrawingSettings"/>    
        /// When it is done then controllers register <see cref="OBVOLOR_DrawFramework.Shared.Abstract.IXEP_Entity4Draw"/> to draw.   
        /// </summary>
        /// <param name="updateSetting">Update setting for related controllers TRUE; otherwise false</param>    
        private void Update4ModeChange(bool updateSetting)
        {
            foreach (IXEP_DrawingContoller controller in m_controllers.Values)
            {
                if (updateSetting)
                    controller.Prepare4Setting(DrawingSetting);
                // Unregistering every controller before registering the active one keeps the
                // drawing objects of a previously active controller from staying registered after
                // the mode changes.
                controller.UnregistrDrawingObject();
            }
            IXEP_DrawingContoller acive = FindController();
            // RenderAll is not called here, so recalculation and rendering are left to a separate
            // call on the active controller.
            acive.RegistrDrawingObjects();
        }

        private void UpdateCallBacks()
        {
            foreach (IXEP_DrawingContoller item in m_controllers.Values)
            {
                item.Callbacks = m_callbacks;
            }
        }

        private IXEP_ControllerModeContext CreateKey(XEP_eCrossSectionType type, bool isFreeLayoutActive)
        {
            // Each key is a new resolved instance with its two fields set.
            IXEP_ControllerModeContext res = m_resModeContext.Resolve();
            res.CrossSectionType = type;
            res.IsFreeLayoutActive = isFreeLayoutActive;
            return res;
        }
    }
}
