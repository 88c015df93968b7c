/*
 * Extends the tooltip view model contract with a read-only layer string.
 */
using System;

namespace RalviFen.Section.Abstract.Tooltip
{
    public interface IXEP_LayerBarToolTipViewModel : IXEP_ToolTipViewModel
    {
        String Layer { get; }
    }
}
