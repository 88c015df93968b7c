/*
 * Defines two stirrup label entities that differ from their base only in colour and, for the
 * circle variant, in text placement. Both constructors clear VisualBrushes. Each then replaces the
 * not-selected brush with a solid brush in the stirrup not-selected colour, overriding the brush
 * the base constructor set.
 */
using System.Windows.Media;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Abstract.Stirrups;
using BeldaNia.Entity4Draw.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Stirrups
{
    /////////////////////////////////////////////////////////////////////////////////////////////////
    #region OBVOLOR_StirrupTextCircleEntity4Draw
    /////////////////////////////////////////////////////////////////////////////////////////////////
    internal class OBVOLOR_StirrupTextCircleEntity4Draw : OBVOLOR_StirrupTextEntity4DrawBase, IXEP_StirrupTextCircleEntity4Draw
    {
        #region Constructor
        public OBVOLOR_StirrupTextCircleEntity4Draw(Abstract.BoundsHelp.IXEP_BoundsHelper boundsHelp, Abstract.Shared.IXEP_Entity4DrawContext context)
			: base("OBVOLOR_DrawFramework_entity4DrawStirrupsCircleText", boundsHelp, context)
        {
            VisualBrushes.Clear();
            DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.StirrupNotSelectedColor());
            SetBrush(DrawHelp.BrushHelp.NotSelected);
        }
        #endregion

		protected override double GetHorizontalTextPosition(System.Windows.Rect bounds, double moveLimit)
		{
            // Places the text left of the right edge instead of right of it. With a right X of 0.5
            // and a moveLimit of 0.02 this gives 0.42, where the base gives 0.52.
            return (bounds.BottomRight.X - 4 * moveLimit);
		}
    }
	#endregion


	/////////////////////////////////////////////////////////////////////////////////////////////////
	#region OBVOLOR_StirrupTextEntity4Draw
	/////////////////////////////////////////////////////////////////////////////////////////////////
	internal class OBVOLOR_StirrupTextEntity4Draw : OBVOLOR_StirrupTextEntity4DrawBase, IXEP_StirrupTextEntity4Draw
	{
		#region Constructor
		public OBVOLOR_StirrupTextEntity4Draw(Abstract.BoundsHelp.IXEP_BoundsHelper boundsHelp, Abstract.Shared.IXEP_Entity4DrawContext context)
			: base("OBVOLOR_DrawFramework_entity4DrawStirrupsText", boundsHelp, context)
		{
			// Clearing before SetBrush removes whatever the base constructors put into
			// VisualBrushes.
			VisualBrushes.Clear();
			DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.StirrupNotSelectedColor());
			SetBrush(DrawHelp.BrushHelp.NotSelected);
		}
		#endregion
	}
	#endregion
}
