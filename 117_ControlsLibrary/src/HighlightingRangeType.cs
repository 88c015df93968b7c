/*
 * Lists which text range highlighting covers: changed, visible or all.
 */
using System.Windows.Forms;

namespace ControlsLibrary
{
    public enum HighlightingRangeType
    {
        ChangedRange,
        VisibleRange,
        AllTextRange
    }
}
