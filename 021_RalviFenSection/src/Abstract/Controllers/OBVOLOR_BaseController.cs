/*
 * Holds a set of drawing helpers keyed by string and drives them as one unit: settings switch
 * helpers on or off by key, registration and recalculation touch only switched-on helpers, and
 * unregistration touches every helper. Derived controllers fill m_helpers in their constructors,
 * the Callbacks setter then passes the callbacks to each helper, and RenderAll recalculates the
 * helpers before handing off to the render callback.
 */
using System.Collections.Generic;
using ZalraVan.Model.Abstract.Setting;
using PrideLor.Exceptions;
using RalviFen.Section.Abstract.Callbacks;
using RalviFen.Section.Abstract.DrawingHelper.General;
using RalviFen.Section.ResTrans;

namespace RalviFen.Section.Abstract.Controllers
{
    /// <summary>
    /// Class implements <see cref="IXEP_DrawingContoller"/>
    /// </summary>
    internal class OBVOLOR_BaseController : IXEP_UnrecognizedController
    {
        /// <summary>
        /// Stores helpers.
        /// </summary>
        protected readonly Dictionary<string, IXEP_DrawingHelper> m_helpers;

        /// <summary>
        /// Holds value of <see cref="Callbacks"/> 
        /// </summary>
        private IXEP_DrawingCallbacks m_callbacks;

        /// <summary>
        /// Create instance.
        /// </summary>
        public OBVOLOR_BaseController()
        {
            m_helpers = new Dictionary<string, IXEP_DrawingHelper>();
        }

        #region OBVOLOR_BaseController impl

        /// <inheritdoc cref="IXEP_DrawingContoller.RenderAll"/>
        public void RenderAll()
        {
            // Both the callbacks object and its render delegate go to the null check, with
            // InvalidOperationException as the type to raise, and the check runs before any helper
            // is recalculated.
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(
                Language.RENDER_ALL_CALLBACK_NOT_SET,
                m_callbacks,
                m_callbacks?.RenderAllCallBack);

            // Helpers with IsOn false are skipped, and the render callback below runs once after
            // all recalculations rather than once per helper.
            foreach (IXEP_DrawingHelper item in m_helpers.Values)
            {
                if (item.IsOn)
                    item.RecalculateGeometry();
            }
            m_callbacks.RenderAllCallBack();
        }

        /// <inheritdoc cref="IXEP_DrawingContoller.Prepare4Setting"/>
        public void Prepare4Setting(IXEP_DrawingSettings setting)
        {
            foreach (KeyValuePair<string, IXEP_DrawingSetting> item in setting.HelpersSetting)
            {
                // Setting keys with no matching helper are ignored, and helpers with no matching
                // key keep their current IsOn; a cover-rectangle key, for example, reaches only
                // controllers that stored a helper under that exact key.
                if (m_helpers.ContainsKey(item.Key))
                    m_helpers[item.Key].IsOn = item.Value.IsOn;
            }
        }

        /// <inheritdoc cref="IXEP_DrawingContoller.RegistrDrawingObjects"/>
        public void RegistrDrawingObjects()
        {
            foreach (IXEP_DrawingHelper item in m_helpers.Values)
            {
                if (item.IsOn)
                    item.RegistrDrawingObjects();
            }
        }

        /// <inheritdoc cref="IXEP_DrawingContoller.UnregistrDrawingObject"/>
        public void UnregistrDrawingObject()
        {
            // There is no IsOn check here, so helpers switched off after they registered are still
            // asked to unregister.
            foreach (IXEP_DrawingHelper item in m_helpers.Values)
            {
                item.UnregistrDrawingObject();
            }
        }

        /// <inheritdoc cref="IXEP_DrawingContoller.Callbacks"/>
        public IXEP_DrawingCallbacks Callbacks
        {
            get
            {
                return m_callbacks;
            }
            set
            {
                m_callbacks = value;
                // Only helpers already in m_helpers receive the callbacks, so helpers have to be
                // added before this setter runs.
                foreach (IXEP_DrawingHelper item in m_helpers.Values)
                {
                    item.Callbacks = m_callbacks;
                }
            }
        }
        #endregion
    }
}
