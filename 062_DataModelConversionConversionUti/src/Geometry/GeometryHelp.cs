namespace DataModelConversion.ConversionUtils.Geometry
{
    using System.Collections.Generic;
    using System.Linq;

    using DataModelDataAccess.Subtypes;

    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <summary>
    /// The geometry help.
    /// </summary>
    public static class GeometryHelp
    {
        /// <summary>
        /// The equal.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <param name="epsilon">
        /// The epsilon.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool Equal(double left, double right, double epsilon)
        {
            // The tolerance is inclusive, so a difference exactly equal to epsilon still counts as
            // equal; NaN on either side never compares equal.
            return System.Math.Abs(left - right) <= epsilon;
        }

        /// <summary>
        ///     Compares two points
        /// </summary>
        /// <param name="nordevanPoint1St">First point</param>
        /// <param name="nordevanPoint2Nd">Second point</param>
        /// <returns>if points are the same</returns>
        public static bool ComparePointConnection(NordevanStructuralPointConnection nordevanPoint1St, NordevanStructuralPointConnection nordevanPoint2Nd)
        {
            // Fixed tolerance of 1E-6 per axis; use the WithPrec overload when the model units
            // need a different one.
            return ComparePointConnectionWithPrec(nordevanPoint1St, nordevanPoint2Nd, 1E-6);
        }

        /// <summary>
        ///     Compares two points
        /// </summary>
        /// <param name="nordevanPoint1St">First point</param>
        /// <param name="nordevanPoint2Nd">Second point</param>
        /// <param name="dPointComparePrec">Point Compare Prec</param>
        /// <returns>if points are the same</returns>
        public static bool ComparePointConnectionWithPrec(NordevanStructuralPointConnection nordevanPoint1St, NordevanStructuralPointConnection nordevanPoint2Nd, double dPointComparePrec)
        {
            // A null point never matches anything, not even another null.
            if (nordevanPoint1St == null || nordevanPoint2Nd == null)
            {
                return false;
            }

            // Each axis is compared on its own, so this is a box test rather than a distance test:
            // points 1E-6 apart on every axis still match even though their true distance is about
            // 1.7E-6.
            return Equal(nordevanPoint1St.X, nordevanPoint2Nd.X, dPointComparePrec)
                   && Equal(nordevanPoint1St.Y, nordevanPoint2Nd.Y, dPointComparePrec)
                   && Equal(nordevanPoint1St.Z, nordevanPoint2Nd.Z, dPointComparePrec);
        }

        /// <summary>
        /// Reads all the points in a curve.
        /// </summary>
        /// <param name="curves">The curves to read the points from.</param>
        /// <returns>All the points in the curve.</returns>
        public static IEnumerable<NordevanStructuralPointConnection> ReadPoints(IEnumerable<Curve> curves)
        {
            if (curves == null)
            {
                return Enumerable.Empty<NordevanStructuralPointConnection>();
            }

            // Materialised once so the input sequence is not enumerated twice by Any and the loop.
            var curveItems = curves as Curve[] ?? curves.ToArray();
            if (!curveItems.Any())
            {
                return Enumerable.Empty<NordevanStructuralPointConnection>();
            }

            IList<NordevanStructuralPointConnection> result = new List<NordevanStructuralPointConnection>();

            foreach (var curveItem in curveItems)
            {
                if (curveItem == null)
                {
                    // skip
                    continue;
                }

                // Node lists are copied as they stand, so null nodes and points shared between
                // curves appear once per occurrence.
                var nodeItems = curveItem.Nodes;

                foreach (var nordevanStructuralPointConnection in nodeItems)
                {
                    result.Add(nordevanStructuralPointConnection);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads all the points in a curve. Curve is expected as sorted list
        /// directed to right up, only unique by ID
        /// </summary>
        /// <param name="curves">The curves to read the points from.</param>
        /// <returns>
        /// All the points in the curve.
        /// </returns>
        public static IEnumerable<NordevanStructuralPointConnection> ReadPointsUniqueById(IEnumerable<Curve> curves)
        {
            // Any on the raw sequence enumerates it once before the ToArray below, so a lazy
            // source is read twice.
            if (curves == null || !curves.Any())
            {
                return Enumerable.Empty<NordevanStructuralPointConnection>();
            }

            var curveItems = curves as Curve[] ?? curves.ToArray();
            if (!curveItems.Any())
            {
                return Enumerable.Empty<NordevanStructuralPointConnection>();
            }

            IDictionary<int, NordevanStructuralPointConnection> result = new Dictionary<int, NordevanStructuralPointConnection>();

            foreach (var curveItem in curveItems)
            {
                if (curveItem == null)
                {
                    // skip
                    continue;
                }

                var nodeItems = curveItem.Nodes;

                foreach (var nordevanStructuralPointConnection in nodeItems)
                {
                    // The first node seen for a NordevanId wins; later nodes with the same NordevanId are
                    // dropped even if their coordinates differ.
                    if (nordevanStructuralPointConnection == null || result.ContainsKey(nordevanStructuralPointConnection.NordevanId))
                    {
                        continue;
                    }

                    result.Add(nordevanStructuralPointConnection.NordevanId, nordevanStructuralPointConnection);
                }
            }

            // Dictionary value order is not guaranteed by the collection contract, so callers
            // should not rely on curve order being kept.
            return result.Values.ToList();
        }

        /// <summary>
        /// Reads all the points in a curve. Curve is expected as sorted list
        /// directed to right up, only unique by GUID
        /// </summary>
        /// <param name="curves">The curves to read the points from.</param>
        /// <returns>
        /// All the points in the curve.
        /// </returns>
        public static IEnumerable<NordevanStructuralPointConnection> ReadPointsUnique(IEnumerable<Curve> curves)
        {
            if (curves == null)
            {
                return Enumerable.Empty<NordevanStructuralPointConnection>();
            }

            var curveItems = curves as Curve[] ?? curves.ToArray();
            if (!curveItems.Any())
            {
                return Enumerable.Empty<NordevanStructuralPointConnection>();
            }

            IDictionary<System.Guid, NordevanStructuralPointConnection> result = new Dictionary<System.Guid, NordevanStructuralPointConnection>();

            foreach (var curveItem in curveItems)
            {
                if (curveItem == null)
                {
                    // skip
                    continue;
                }

                var nodeItems = curveItem.Nodes;

                foreach (var nordevanStructuralPointConnection in nodeItems)
                {
                    // Deduplication is by Guid Id, so two distinct objects at the same position
                    // with different Ids are both kept.
                    if (nordevanStructuralPointConnection == null || result.ContainsKey(nordevanStructuralPointConnection.Id))
                    {
                        continue;
                    }

                    result.Add(nordevanStructuralPointConnection.Id, nordevanStructuralPointConnection);
                }
            }

            return result.Values.ToList();
        }
    }
}
