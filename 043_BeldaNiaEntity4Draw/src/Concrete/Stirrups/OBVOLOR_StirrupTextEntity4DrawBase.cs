/*
 * Base for stirrup labels. CreateGeoData makes one bold, left-aligned text, reading like
 * ∅diameter/spacing, for each stirrup layout that has at least one branch. It turns each text into
 * geometry using the pixels per meter of the cross-section bounds. Label position comes from the
 * cross-section bounds and the bounds helper's move limit, through the virtual
 * GetHorizontalTextPosition and GetVerticalTextPosition, which subclasses override to move the
 * text. Text colour follows the detailing flag of the branch with key 0.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Infrastructure;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_DrawFramework.Shared.Abstract;
using PrideLor.Exceptions;
using BeldaNia.Entity4Draw.ResTrans;
using BeldaNia.Entity4Draw.Abstract.General;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using XEP_GeometryUtils.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Stirrups
{
	//////////////////////////////////////////////////////////////////////////////////
	#region OBVOLOR_StirrupTextEntity4DrawBase
	//////////////////////////////////////////////////////////////////////////////////
	internal abstract class OBVOLOR_StirrupTextEntity4DrawBase : OBVOLOR_BaseTextEntity4Draw
	{
		/// <summary>
		/// Supplies the move limit that offsets labels from the cross-section bounds.
		/// </summary>
		private readonly IXEP_BoundsHelper m_boundsHelp;

		#region Constructors
		public OBVOLOR_StirrupTextEntity4DrawBase(string visualObjectName, IXEP_BoundsHelper boundsHelp, Abstract.Shared.IXEP_Entity4DrawContext context)
            :base(visualObjectName, context)
		{
            m_boundsHelp = boundsHelp;

			DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.StirrupBrush();
			SetBrush(DrawHelp.BrushHelp.NotSelected);

			// A new 1.0-thick pen in the detailing colour becomes the not-selected pen. The
			// existing selected and detailing pens are only set to a thickness of 1.0.
			Pen pen = new Pen();
			pen.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
			pen.Thickness = 1.0;
			DrawHelp.PenHelp.NotSelected = pen;
			SetPen(DrawHelp.PenHelp.NotSelected);
			DrawHelp.PenHelp.Selected.Thickness = 1.0;
			DrawHelp.PenHelp.Detailing.Thickness = 1.0;
		}
		#endregion

		#region Protected members
		protected virtual double GetVerticalTextPosition(Rect bounds, double moveLimit)
		{
			// Default vertical position is the bottom Y plus moveLimit. For example, a bottom of
			// 0.5 and a limit of 0.02 give 0.52.
			return bounds.BottomRight.Y + moveLimit;
		}

		protected virtual double GetHorizontalTextPosition(Rect bounds, double moveLimit)
		{
			return bounds.BottomRight.X + moveLimit;
		}
		#endregion

		#region Protected members
		public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
		{
            XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

			VisualBrushes.Clear();
			VisualPens.Clear();

			Rect boundsCrossSection = ModelManager.Bounds;
            double moveLimit = m_boundsHelp.GetMoveLimit4GridOnOff();
			IList<IXEP_VisualText> textList = new List<IXEP_VisualText>();
			foreach (var item in ModelManager.Manager4StirrupsLayout.Items.Values)
			{
				// Stirrups without branches get no label.
				if (item.Items.Count > 0)
				{
					// Every label is positioned from the same bounds and move limit, so all labels
					// share one origin.
					textList.Add(CreateVisualText(item, boundsCrossSection, OBVOLOR_TextDefinition.TextHeight(), moveLimit));
				}
			}

			double pixels = context.Pixels4Meter(boundsCrossSection);

			IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
			int idCounter = 0;

			foreach (var visText in textList)
			{
				// Labels take their names and IDs from a running counter ("0", "1", and so on) in
				// the order of textList, not from the stirrup IDs.
				geoData.GeometryInfo.Add(visText.CreateGeometry(pixels, idCounter.ToString(), idCounter));
				idCounter += 1;
			}

			CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
			return geoData;
		}
		#endregion
		
		protected IXEP_VisualText CreateVisualText(IXEP_Stirrup stirrup, Rect boundsCrossSection, double textHeight, double moveLimit)
		{
			var text = m_resText.Resolve();
			// Only the branch with key 0 decides the colour; the pen half of the pair is not used
			// here.
			text.Brush = SelectBrushPen(0, stirrup, DrawHelp).Key;
			text.Origin = GetTextPosition(boundsCrossSection, moveLimit, moveLimit);
			text.Value = GetText(stirrup, DrawConventors);
			text.HorizontalTextAlignment = TextAlignment.Left;
			text.Height = textHeight;
			text.Bold = true;
			return text;
		}

		#region protected member
		protected string GetText(IXEP_Stirrup stirrup, Abstract.General.IXEP_DrawConventors conventors)
		{
			// Returns an empty string for a stirrup without branches. Otherwise, if the converters
			// yield 8 and 150, the result is ∅8/150.
			string value = string.Empty;
			if (stirrup.Items.Count == 0)
			{
				return value;
			}
			value += string.Format("∅{0}/{1}", 
                conventors.BarDiamConventor.Convert(stirrup.Diameter, null, null, null), 
                conventors.CssLenghtConventor.Convert(stirrup.Spacing, null, null, null));
			return value;
		}

		protected Point GetTextPosition(Rect boundsCrossSection, double moveLimitY, double moveLimitZ)
		{
			// With the base methods, a right edge of 0.3, a bottom of 0.5 and limits of 0.02 give
			// the point (0.32, 0.52). The horizontal value becomes Point.X.
			double y = GetHorizontalTextPosition(boundsCrossSection, moveLimitY);
			double z = GetVerticalTextPosition(boundsCrossSection, moveLimitZ);
			return new Point(y, z);
		}

		protected KeyValuePair<Brush, Pen> SelectBrushPen(int branchCounter, IXEP_Stirrup stirrup, IXEP_DrawColorHelp drawHelp)
		{
			Brush brush = drawHelp.BrushHelp.NotSelected;
			Pen pen = drawHelp.PenHelp.NotSelected;
			// Same rule as in the stirrup shape base: branchCounter is used as a key, and a
			// missing key means the not-selected colours.
			if (stirrup.Items.ContainsKey(branchCounter)
				&& stirrup.Items[branchCounter].IsDetailing)
			{
				brush = drawHelp.BrushHelp.Detailing;
				pen = drawHelp.PenHelp.Detailing;
			}
			return new KeyValuePair<Brush, Pen>(brush, pen);
		}
		#endregion
	}
	#endregion
}
