using System;

namespace RalviFen.Section.Abstract.Tooltip
{
    /// <summary>
    /// Common contract for every drawing tooltip; the layer bar tooltip extends it.
    /// </summary>
    public interface IXEP_ToolTipViewModel
    {
        /// <summary>
        /// 页面响应
        /// </summary>
        void HandleMouseMove(IXEP_HandleMouseMoveToolTipContext context);

        /// <summary>
        /// 描述信息。
        /// </summary>
        String Descri { get; }
        /// <summary>
        /// 是否显示？
        /// </summary>
        Boolean IsVisible { get; set; }

        /// <summary>
        /// posy
        /// </summary>
        double PosY { get; }

        /// <summary>
        /// posz
        /// </summary>
        double PosZ { get; }

        /// <summary>
        /// 图档 item name.
        /// </summary>
        String VisualItemName { get; }
    }
}
