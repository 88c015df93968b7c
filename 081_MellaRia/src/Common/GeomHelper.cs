/*
 * Converts WPF point lists to 2D polylines of straight segments and tests whether a list ends
 * where it starts.
 */
using SyneLin.OpenModel.Geometry2D;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MellaRia.Common
{
	public class GeomHelper
	{
		internal static bool IsClosedContour(List<Point> lst)
		{
			if (lst.Count < 3)
				return false;
			return lst[0].Equals(lst[lst.Count - 1]);
		}

		internal static PolyLine2D GetPolyLine2D(List<Point> lst)
		{
			var pl = new PolyLine2D();
			if (lst.Count < 2)
				return pl;

			// The first point is the start and each later point ends one segment, so n points give
			// n-1 segments.
			pl.StartPoint = new Point2D() { X = lst[0].X, Y = lst[0].Y };

			foreach (var pnt in lst.Skip(1))
			{
				var lineSeg =
				 new LineSegment2D { EndPoint = new Point2D() { X = pnt.X, Y = pnt.Y } };
				pl.Segments.Add(lineSeg);
			}
			return pl;
		}
	}
}
