/*
 * Shared base for bar-layer shape entities. The constructor builds the selected, not-selected and
 * detailing brushes and a new not-selected pen, then makes the not-selected pair current. The
 * selected and detailing pens are only thinned to width 1, and a move limit of 0.1 is stored for
 * subclasses.
 */
using System.Windows.Media;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.BarsInLayer
{
    internal abstract class OBVOLOR_BarsInlLayerEntity4DrawBase : OBVOLOR_BaseShapeEntity4Draw
    {
        protected double m_moveLimit;

        public OBVOLOR_BarsInlLayerEntity4DrawBase(string visualObjectName, IXEP_Entity4DrawContext context)
            : base(visualObjectName, context)
        {
            DrawHelp.BrushHelp.Selected = new SolidColorBrush(OBVOLOR_ColorsDefinition.SelectedBrushColor());
            DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.NotSelectedBrushColor());
            DrawHelp.BrushHelp.Detailing = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingBrushColor());
            // A newly built entity therefore starts with the not-selected brush and pen until
            // something else is set.
            this.SetBrush(DrawHelp.BrushHelp.NotSelected);
            
            var pen = new Pen();
            // The not-selected pen is stroked with the detailing pen colour, not the not-selected
            // brush colour.
            pen.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
            pen.Thickness = 1;

            this.DrawHelp.PenHelp.NotSelected = pen;
            this.SetPen(this.DrawHelp.PenHelp.NotSelected);
            // The selected and detailing pens are not replaced, only adjusted, so they must
            // already exist when this constructor runs.
            this.DrawHelp.PenHelp.Selected.Thickness = 1;
            this.DrawHelp.PenHelp.Detailing.Thickness = 1;

            m_moveLimit = 0.1;
        }



    }
}
