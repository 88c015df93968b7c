/*
 * Contract for an entity's drawing colors: indexed brushes and pens that can be read, set, retuned
 * or copied from another entity. It also looks up visual data by name and builds geometry for a
 * canvas context.
 */
using System.Windows.Media;

namespace XEP_DrawFramework.Shared.Abstract
{
		public interface IXEP_Entity4Draw
		{
        IXEP_VisualObjectData Resolve(string visualTypeName);

        string VisualObjectName { get; set; }

				void CopyColors(IXEP_Entity4Draw source);

        Brush GetBrush(int index = 0);

        Pen GetPen(int index = 0);

        void SetThickness(double value, int index = -1);

        void SetOpacity(double value);

          void SetBrush(Brush value);

        void SetPen(Pen value);

        IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context);
		}
}
