/*
 * Tooltip display settings: callers pass in start and stop callbacks, which cannot be read back,
 * and read or set an active flag.
 */
using System;

namespace RalviFen.Section.Abstract.Tooltip
{
    /// <summary>
    /// 显示tooltip的设置
    /// </summary>
    public interface IXEP_ToolTipSettingViewModel
    {
        Action StartToolTipCallBack { set; }
        Action StopToolTipCallBack { set; }

        bool IsToolTipActive { get; set; }
    }
}
