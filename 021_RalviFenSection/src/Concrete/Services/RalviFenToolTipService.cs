/*
 * Routes mouse movement over the section canvas to four tooltip view models, held in a dictionary
 * keyed by visual item name. After construction the host must assign four callbacks; until all are
 * set, hit testing yields null. HandleMouseMove clears the shared context and stores the new hit
 * test in m_hitTestPrev. It then gives the transform to the position calculator and lets every
 * view model react. IsHitTestChanged compares a fresh hit test with that stored one. Errors go to
 * the dialog service instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Services;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_DrawFramework.Shared.Infrastructure;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Shared;
using RalviFen.Section.Abstract.Tooltip;

namespace RalviFen.Section.Concrete.Services
{
    public class RalviFenToolTipService : IRalviFenToolTipService
    {
        
        #region Fields
	    //***********************************************************
	    private readonly  Dictionary<string, IXEP_ToolTipViewModel> m_helpers;
        private readonly IXEP_DialogService m_dialogService;
        /// <summary>
        /// This holds the last hit test recorded by HandleMouseMove. It is null before the first
        /// move, after a miss and after an error, and each of these makes IsHitTestChanged report a
        /// change.
        /// </summary>
        private IXEP_VisualHitTestInfo m_hitTestPrev;
        /// <summary>
        /// One context instance is reused for every move; HandleMouseMove resets and refills it,
        /// and every view model reads from it.
        /// </summary>
        private readonly IXEP_HandleMouseMoveToolTipContext m_mouseContext;
        private readonly IXEP_MousePos2RealPosCalculator m_realPosCalc;
        /// <summary>
        /// For visual names in this list, a hit always counts as a change; the constructor adds
        /// only the mouse-tracking entity name.
        /// </summary>
        private readonly ICollection<string> m_visualExcludedNames;
        private readonly IXEP_ToolTipSettingViewModel m_settingViewModel;
        #endregion

        #region Constructor
        //***********************************************************
        public RalviFenToolTipService(IXEP_DialogService diaSer,
                                            IXEP_MousePos2RealPosCalculator realPosCalc,
                                            IXEP_HandleMouseMoveToolTipContext mouseContext,
                                            IXEP_ShapePointToolTipViewModel shapePointToolTipViewModel,
                                            IXEP_LayerBarToolTipViewModel barViewModel,
                                            IXEP_FreeBarToolTipViewModel freeBarViewModel,
                                            IXEP_ToolTipSettingViewModel settingViewModel,
                                            IXEP_MousePositionOnCrossSectionViewModel mousePositionOnCrossSectionViewModel)
	    {
            m_visualExcludedNames = new List<string>();
            XEP_CollectionExtensions.Add(m_visualExcludedNames, XEP_DrawFrameworkConstants.s_Entity4MouseTracking);
            m_dialogService = diaSer;
            m_mouseContext = mouseContext;
            m_realPosCalc = realPosCalc;
		    m_helpers = new Dictionary<string, IXEP_ToolTipViewModel> ();
		    // Each view model is keyed by its own VisualItemName, so two models sharing a name
		    // would leave only the later one, without error.
		    m_helpers[barViewModel.VisualItemName] = barViewModel;
		    m_helpers[freeBarViewModel.VisualItemName] = freeBarViewModel;
            m_helpers[shapePointToolTipViewModel.VisualItemName] = shapePointToolTipViewModel;
            m_helpers[mousePositionOnCrossSectionViewModel.VisualItemName] = mousePositionOnCrossSectionViewModel;
            m_settingViewModel = settingViewModel;
        }
        #endregion

        #region Properties
        //***********************************************************
        public IXEP_ToolTipSettingViewModel SettingViewModel { get { return m_settingViewModel; } }
        /// <summary>
        /// Found through the bar-layer drawing key, so this returns the injected bar model only if
        /// its VisualItemName equals that key.
        /// </summary>
        public IXEP_LayerBarToolTipViewModel LayerBarViewModel
        {
            get { return GetViewModel<IXEP_LayerBarToolTipViewModel>(XEP_DrawFramework.Shared.Infrastructure.XEP_DrawFrameworkConstants.c_entity4DrawBarLayers); }
        }
        public IXEP_FreeBarToolTipViewModel FreeBarViewModel
        {
            get { return GetViewModel<IXEP_FreeBarToolTipViewModel>(XEP_DrawFramework.Shared.Infrastructure.XEP_DrawFrameworkConstants.c_entity4DrawFreeBars); }
        }
        public IXEP_ShapePointToolTipViewModel ShapePointToolTipViewModel 
        { 
            get { return GetViewModel<IXEP_ShapePointToolTipViewModel>(XEP_DrawFrameworkConstants.c_entity4DrawCssShapePoints); }
        }
        public IXEP_MousePositionOnCrossSectionViewModel MousePositionOnCrossSectionViewModel
        {
            // Found through the shape key, which is the name the mouse-position view model passes
            // to its base.
            get { return GetViewModel<IXEP_MousePositionOnCrossSectionViewModel>(XEP_DrawFrameworkConstants.c_entity4DrawCssShape); }
        }
        /// <summary>
        /// The four callbacks can be set but not read from outside. If any of them is null,
        /// GetActualHitTestInfo returns null for every point.
        /// </summary>
        public Func<Point, IXEP_VisualHitTestInfo> GetHitTestInfoCallBack { private get; set; }
        public Func<bool> IsContextMenuAvailableCallBack { private get; set; }
        public Action<Point> TogglePlacementCallBack { private get; set; }
        public Func<MatrixTransform> GetActualTransformMatrixCallBack { private get; set; }
        #endregion

        #region Public methods
        //***********************************************************
        public bool IsHitTestChanged(Point actPoint)
        {
            // With no stored result, any point counts as changed, so the first move after a miss
            // always triggers an update.
            if (m_hitTestPrev == null)
                return true;

            IXEP_VisualHitTestInfo hitTestActual = GetActualHitTestInfo(actPoint);
            // A miss, or a hit on an excluded visual such as the mouse-tracking entity, always
            // reports a change.
            if (hitTestActual == null || m_visualExcludedNames.Any(item => item == hitTestActual.VisualHolder.Name))
                return true;
            if (m_hitTestPrev.IsIdentical(hitTestActual))
                return false;

            return true;
        }

        public void SetAllToolTipVisibility(bool value)
        {
            foreach (IXEP_ToolTipViewModel helper in m_helpers.Values)
            {
                helper.IsVisible = value;
            }
        }

        public void HandleMouseMove(Point actPoint)
        {
            try
            {
                // The shared context is reset before new values are written. The same instance is
                // then handed to each view model in turn.
                m_mouseContext.Clear();
                m_hitTestPrev = GetActualHitTestInfo(actPoint);
                m_mouseContext.HitTest = m_hitTestPrev;
                m_mouseContext.ActPoint = actPoint;
                // If the transform callback is unset, this call throws; the catch below shows the
                // error and hides all tooltips.
                m_realPosCalc.Transformator = GetActualTransformMatrixCallBack();
                m_mouseContext.RealPosCalculator = m_realPosCalc;

                foreach (IXEP_ToolTipViewModel helper in m_helpers.Values)
                {
                    helper.HandleMouseMove(m_mouseContext);
                }
                TogglePlacementCallBack(actPoint);
            }
            catch (Exception ex)
            {
                m_dialogService.ShowException(ex, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eBrief);
                // After any failure every tooltip is hidden, including those that handled the move
                // successfully.
                SetAllToolTipVisibility(false);
            }
        }
        #endregion

        #region Private methods
        //***********************************************************
        private IXEP_VisualHitTestInfo GetActualHitTestInfo(Point actPoint)
        {
            try
            {
                IXEP_VisualHitTestInfo hitTest = null;
                if (IsContextMenuAvailableCallBack == null || GetHitTestInfoCallBack == null || TogglePlacementCallBack == null || GetActualTransformMatrixCallBack == null)
                    return hitTest;
                if (!IsContextMenuAvailableCallBack())
                    return hitTest;

                hitTest = GetHitTestInfoCallBack(actPoint);

                // A result whose IsHit is false becomes null, so callers receive either null or a
                // real hit.
                if (hitTest == null || !hitTest.IsHit())
                {
                    hitTest = null;
                    return hitTest;
                }

                return hitTest;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and null is returned; HandleMouseMove then stores
                // that null, so the next IsHitTestChanged reports a change.
                m_dialogService.ShowException(ex, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eBrief);
                return null;
            }
        }

        
        //***********************************************************
        private T GetViewModel<T>(string name)
            where T : class, IXEP_ToolTipViewModel
        {
            // The indexer throws KeyNotFoundException for an unknown name, while a stored model of
            // another type yields null through the as cast.
            return m_helpers[name] as T;
        }
        #endregion
    }
}
