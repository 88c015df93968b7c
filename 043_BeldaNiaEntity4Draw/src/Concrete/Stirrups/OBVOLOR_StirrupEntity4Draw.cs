/*
 * Draws every branch of every stirrup in the layout manager as a band reaching half the stirrup
 * diameter to each side. Colours come per branch from SelectBrushPen, which picks the detailing
 * brush and pen when the branch at that enumeration position is marked IsDetailing. Brushes and
 * cloned pens are appended at the same index as each geometry item.
 */
using System.Windows.Media;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.Stirrups;
using BeldaNia.Entity4Draw.ResTrans;
using XEP_GeometryUtils.Infrastructure;

namespace BeldaNia.Entity4Draw.Concrete.Stirrups
{
	internal class OBVOLOR_StirrupEntity4Draw : OBVOLOR_StirrupEntity4DrawBase, IXEP_StirrupEntity4Draw
	{
		#region Constructor
		public OBVOLOR_StirrupEntity4Draw(Abstract.Shared.IXEP_Entity4DrawContext context)
			: base("OBVOLOR_DrawFramework_entity4DrawStirrups", context)
		{
		}
		#endregion

		#region IXEP_Entity4Draw
		public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
		{
			XEP_Exceptions.CheckNull<System.InvalidOperationException>(Language.MANAGER_IS_NOT_SET, ModelManager);

			IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
			VisualBrushes.Clear();
			VisualPens.Clear();

			foreach (var stirrup in ModelManager.Manager4StirrupsLayout.Items)
			{
				// The counter restarts for each stirrup and is used as a key into the stirrup's
				// Items. The third branch visited, counter 2, takes detailing colours only if
				// Items has key 2 and that branch is detailing.
				int branchCounter = 0;
				foreach (var freeBranch in stirrup.Value.Items)
				{
					double offset = stirrup.Value.Diameter / 2.0;
					geoData.GeometryInfo.Add(CreateExactShape(freeBranch.Value, offset));
					var brushPenPair = SelectBrushPen(branchCounter, stirrup.Value, DrawHelp);
					VisualBrushes.Add(brushPenPair.Key);
                    Pen clonePen = brushPenPair.Value.Clone();
					VisualPens.Add(clonePen);
					branchCounter++;
				}
			}
			CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
            return geoData;
		}
		#endregion
	}
}
