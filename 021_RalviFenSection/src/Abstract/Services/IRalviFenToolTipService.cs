using System.Windows;
using System.Windows.Media;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using RalviFen.Section.Abstract.Tooltip;
using RalviFen.Section.Events.Internal;

namespace RalviFen.Section.Abstract.Services
{
    /// <summary>
    /// Manage ToolTips.
    /// </summary>
    public interface IRalviFenToolTipService
    {
        /// <summary>
        /// Get LayerBar ViewModel.
        /// </summary>
        IXEP_LayerBarToolTipViewModel LayerBarViewModel { get; }

        /// <summary>
        /// Get FreeBar ViewModel.
        /// </summary>
        IXEP_FreeBarToolTipViewModel FreeBarViewModel { get; }

        /// <summary>
        /// Get ShapePoint ViewModel.
        /// </summary>
        IXEP_ShapePointToolTipViewModel ShapePointToolTipViewModel { get; }

        /// <summary>
        /// Get MousePositionOnCrossSectionViewModel.
        /// </summary>
        IXEP_MousePositionOnCrossSectionViewModel MousePositionOnCrossSectionViewModel { get; }

        /// <summary>
        /// Get Setting ViewModel.
        /// </summary>
        IXEP_ToolTipSettingViewModel SettingViewModel { get; }
        
        /// <summary>
        /// Callback. When set then provide <see cref="IXEP_VisualHitTestInfo"/> with mouse hit.     
        /// </summary>
        System.Func<Point, IXEP_VisualHitTestInfo> GetHitTestInfoCallBack { set; }

        /// <summary>
        /// Callback. When set then check if ContextMenu is active via Mouse/UIController.
        /// </summary>
        System.Func<bool> IsContextMenuAvailableCallBack { set; }

        /// <summary>
        /// Callback. When set then ToolTip placement.
        /// </summary>
        System.Action<Point> TogglePlacementCallBack { set; }

        /// <summary>
        /// Set calback to get <see cref="IXEP_EditingContext.ActualTransformMatrix"/>
        /// </summary>
        System.Func<MatrixTransform> GetActualTransformMatrixCallBack { set; }

        /// <summary>
        /// Set IsVisible for all ToolTips.
        /// </summary>
        /// <param name="value">value</param>
        void SetAllToolTipVisibility(bool value);

        /// <summary>
        /// Check wether <see cref="IXEP_VisualHitTestInfo"/> is changed.   
        /// </summary>
        /// <param name="actPoint">actPoint</param>
        /// <returns>True when changed; otherwise false</returns>
        bool IsHitTestChanged(Point actPoint);

        /// <summary>
        /// Do handle ToolTip.
        /// </summary>
        /// <param name="actPoint">actPoint</param>
        void HandleMouseMove(Point actPoint);
    }
}
