/*
 * Holds the outline pens for the not-selected, selected and detailing drawing states.
 */
namespace BeldaNia.Entity4Draw.Abstract.General
{
    using System.Windows.Media;

    public interface IXEP_DrawPenHelp
    {
        Pen NotSelected { get; set; }
        Pen Selected { get; set; }
        Pen Detailing { get; set; }
    }
}
