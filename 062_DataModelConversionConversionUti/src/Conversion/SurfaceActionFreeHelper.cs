/*
 * Compares 3D coordinates within a fixed tolerance on each axis. It flattens the nodes of several
 * curves into one list and searches that list for a given coordinate.
 */
using GarveNor.CodeContracts;
using DataModelDataAccess.Subtypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataModelConversion.ConversionUtils.Conversion
{
	public class SurfaceActionFreeHelper
	{
        /// <summary>
        /// Used as a strict per-axis bound. For example, an X of 1.0000005 matches 1.0 because the
        /// gap, 5e-7, is below the bound, while 1.000002 does not match.
        /// </summary>
        double preccision = 0.000001;

        public NordevanCoordinate FindPointInCurves(IEnumerable<NordevanCoordinateCurve> curves, NordevanCoordinate coordinate)
		{
			Guard.IsNotNull(coordinate, nameof(coordinate));
			// Returns null when no node matches. It throws through GetPoints when curves is null
			// or empty.
			NordevanCoordinate coordinateInCurves = this.GetPoints(curves).FirstOrDefault((actual) => this.AreSame(actual, coordinate));
			return coordinateInCurves;
		}

		public IList<NordevanCoordinate> GetPoints(IEnumerable<NordevanCoordinateCurve> curves)
		{
			Guard.IsNotNull(curves, nameof(curves));
			// An empty curve collection is rejected here, not treated as having no points.
			Guard.HasAtLeastNElements(curves, 1, nameof(curves));
			IList<NordevanCoordinate> coordinates = curves.SelectMany((actual) => actual.Nodes).ToList();
			return coordinates;
		}

		public bool AreSame(NordevanCoordinate first, NordevanCoordinate second)
		{
			if (first == null || second == null)
            {
				return false;
            }

			bool samePoints = Math.Abs(first.X - second.X) < this.preccision && Math.Abs(first.Y - second.Y) < this.preccision && Math.Abs(first.Z - second.Z) < this.preccision;
			return samePoints;
		}

		public bool IsCoordinateInCurves(IList<NordevanCoordinate> curves, NordevanCoordinate coordinate)
		{
			Guard.IsNotNull(curves, nameof(curves));
			Guard.IsNotNull(coordinate, nameof(coordinate));

			// Takes a flat coordinate list, such as the one from GetPoints, and is true if any
			// entry matches within the tolerance.
			return curves.Any((actual) => this.AreSame(actual, coordinate));
		}
	}
}
