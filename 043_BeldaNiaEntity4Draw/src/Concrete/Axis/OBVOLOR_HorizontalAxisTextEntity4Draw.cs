/*
 * Draws the horizontal axis label, the letter "y", as text geometry placed just off the arrow tip.
 * CreateGeoData sizes the label from the same sign size as the horizontal axis arrow. It builds
 * one visual text through CreateVisualText and turns it into a geometry item at the canvas's
 * pixels-per-meter value. The constructor sets the fill brush and a thin detailing-color pen.
 */
namespace BeldaNia.Entity4Draw.Concrete.Axis
{

#region Using Directive(s)

	using System;
	using System.Collections.Generic;

	using ZalraVan.Model.Infrastructure;

	using XEP_DrawFramework.Shared.Infrastructure;
	using XEP_DrawFramework.Shared.Abstract;

	using XEP_Prism.Interfaces;

	using System.Windows;
	using System.Windows.Media;

	using BeldaNia.Entity4Draw.ResTrans;

	using BeldaNia.Entity4Draw.Abstract.General;
	using BeldaNia.Entity4Draw.Abstract.Shared;
	using BeldaNia.Entity4Draw.Abstract.Axis;
	using BeldaNia.Entity4Draw.Concrete.General;
	using BeldaNia.Entity4Draw.Infrastructure;
	using PrideLor.Exceptions;

#endregion

	internal class OBVOLOR_HorizontalAxisTextEntity4Draw : OBVOLOR_BaseTextEntity4Draw, IXEP_HorizontalAxisTextEntity4Draw
	{

    #region Constructors

		/// <summary>
		/// Standar constructor
		/// </summary>
		public OBVOLOR_HorizontalAxisTextEntity4Draw(IXEP_Entity4DrawContext context)
            : base("OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText", context)
		{	
			DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(OBVOLOR_ColorsDefinition.HorizontalAxisBrushColor());
            this.SetBrush(this.DrawHelp.BrushHelp.NotSelected);
            
            System.Windows.Media.Pen vdpPen = new System.Windows.Media.Pen();
            vdpPen.Brush = new System.Windows.Media.SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
            vdpPen.Thickness = 0.25;

            DrawHelp.PenHelp.NotSelected = vdpPen;
            this.SetPen(DrawHelp.PenHelp.NotSelected);

            // Changes the thickness of the Selected and Detailing pens already held in DrawHelp,
            // so both must be non-null by the time this constructor body runs.
            DrawHelp.PenHelp.Selected.Thickness = 0.25;
            DrawHelp.PenHelp.Detailing.Thickness = 0.25;
		}
		#endregion
		
    #region Override Methods

    public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
    {
        XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, this.ModelManager);

        // Emptied on every call so that entries from an earlier call don't carry over.
        VisualBrushes.Clear();
        VisualPens.Clear();

        var bounds = this.ModelManager.Bounds;
        double pixelsPerMeter = context.Pixels4Meter(bounds);

        var visualList = new List<IXEP_VisualText>();
        double signSize = OBVOLOR_HorizontalAxisEntity4Draw.GetSignSize(bounds, 0.1);

        // Uses text height 12 with bottom vertical alignment, while the matching vertical axis
        // label uses 16 and top alignment.
        visualList.Add(CreateVisualText(XEP_DrawingConstants.s_StartPoint, signSize, 12, DrawHelp));

        IXEP_GeometryDrawingData result = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
        
        int index = 0;
        
        foreach (var visual in visualList)
        {
            // Each item gets its list index as both name and ID; with one label that is "0" and 0.
            result.GeometryInfo.Add(visual.CreateGeometry(pixelsPerMeter, index.ToString(), index));
            index++;
        }

        this.CheckBrushAndPenEmpty(this.DrawHelp.PenHelp.NotSelected, this.DrawHelp.BrushHelp.NotSelected);
        return result;
    }

    #endregion
    #region Private Methods
    IXEP_VisualText CreateVisualText(Point start, double signSize, double textHeight, IXEP_DrawColorHelp drawHelp)
    {
        // Takes a text object from the base's m_resText resolver and fills it in.
        var visual = m_resText.Resolve();
        visual.Brush = drawHelp.BrushHelp.NotSelected;

        visual.Origin = GetTextPosition(start, signSize);

        visual.Value = GetText();
        visual.Height = textHeight;
        visual.VerticalTextAlligment = XEP_eVerticalTextAlligment.eBottom;

        return visual;
    }
    private static string GetText()
    {
        return "y";
    }
    private static Point GetTextPosition(Point start, double signSize)
    {
        Point result = OBVOLOR_HorizontalAxisEntity4Draw.GetPointInAxisArrow(start, signSize);

        // Moves the origin 0.005 toward negative y from the tip, while the vertical label moves
        // the other way.
        result.Y -= 0.005;

        return result;
    }
    #endregion

}

}
