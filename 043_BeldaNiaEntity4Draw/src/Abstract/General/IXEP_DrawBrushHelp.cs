/*
 * Holds the fill brushes for the not-selected, selected and detailing drawing states.
 */
namespace BeldaNia.Entity4Draw.Abstract.General
{
    using System.Windows.Media;

    public interface IXEP_DrawBrushHelp
    {
        Brush NotSelected { get; set; }
        Brush Selected { get; set; }
        Brush Detailing { get; set; }
    }
}
