/*
 * Groups the pen and brush sets that an entity draws with.
 */
namespace BeldaNia.Entity4Draw.Abstract.General
{
    public interface IXEP_DrawColorHelp
    {
        IXEP_DrawPenHelp PenHelp { get; set; }
        IXEP_DrawBrushHelp BrushHelp { get; set; }
    }
}
