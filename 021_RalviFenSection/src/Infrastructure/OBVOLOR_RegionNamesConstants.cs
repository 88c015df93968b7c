/*
 * String constants used as region names for the section drawer, its settings and several tooltip
 * views; every value except c_concreteSectionDrawer starts with RalviFen.Section_.
 */
using System;

namespace RalviFen.Section.Infrastructure
{
    /// <summary>
    /// 窗口区名。
    /// </summary>
    public static class OBVOLOR_RegionNamesConstants
    {
        //
        // 摘要:
        //     Regions for sectionDrawer
        public const String c_concreteSectionDrawer = "c_concreteSectionDrawer";
        /// <summary>
        /// Its value differs from c_concreteSectionDrawer's value, so the two region names do not
        /// clash.
        /// </summary>
        public const String c_sectionDrawer = "RalviFen.Section_sectionDrawer";

        //
        // 摘要:
        //     sectionDrawerSetting
        public const String c_sectionDrawerSetting = "RalviFen.Section_sectionDrawerSetting";

        /// <summary>
        /// The constant's name ends in Viewg, but its string value ends in View.
        /// </summary>
        public const String c_drawingUITooltipViewg = "RalviFen.Section_drawingUITooltipView";

        public const String c_drawingUIFreeBarToolTipView = "RalviFen.Section_drawingUIFreeBarToolTipView";

        public const String c_drawingUILayerBarToolTipView = "RalviFen.Section_drawingUILayerBarToolTipView";

        public const String c_drawingUIMousePosToolTipView = "RalviFen.Section_drawingUIMousePosToolTipView";

        public const String c_drawingUIShapePointToolTipView = "RalviFen.Section_drawingUIShapePointToolTipView";
    }
}
