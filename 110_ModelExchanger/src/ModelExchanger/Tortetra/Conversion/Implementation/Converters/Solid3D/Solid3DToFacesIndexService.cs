/*
 * Turns one polyline, stored as edge pointers, into the ordered vertex indexes of its loop.
 * PrepareEdgeIndexes resolves each pointer to an edge, and each edge node to a point index,
 * through the caller's lookups, wrapping each edge's node indexes in a Solid3DEdgeIndexService.
 * GetFaceIndexes then walks these edges and takes from each one an endpoint chosen by what it
 * shares with its neighbour, so an edge stored in either direction still yields the loop order.
 */
using GarveNor.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Service which is to provide methods around points of <see cref="NordevanSolid3D"/> class.
    /// </summary>
    public class Solid3DToFacesIndexService : ISolid3DToFacesIndexService
    {
        /// <inheritdoc cref="ISolid3DToFacesIndexService.GetFaceIndexes(System.Func{NordevanSolid3DPoint, int?}, System.Func{int, NordevanSolid3DEdge}, NordevanSolid3DPolyline)"/>
        public IList<int> GetFaceIndexes(
            System.Func<NordevanSolid3DPoint, int?> pointIndexGetter,
            System.Func<int, NordevanSolid3DEdge> edgeGetter,
            NordevanSolid3DPolyline polyline)
        {
            this.CheckInput(pointIndexGetter, edgeGetter, polyline);
            IList<Solid3DEdgeIndexService> edgeIndexMaps = this.PrepareEdgeIndexes(pointIndexGetter, edgeGetter, polyline);

            // A null from the preparation, caused by any unresolved edge or point, or a polyline
            // with fewer than three edges, gives null instead of a loop.
            if (edgeIndexMaps == null || edgeIndexMaps.Count < 3)
            {
                return null;
            }

            IList<int> pointIndexOrder = new List<int>();

            // Fix alignment of last edge to first edge
            // first edge stays in its drawing order, second must end where first one ended
            // check if last edge must be turned around

            for (int i = 0; i < edgeIndexMaps.Count - 1; i++)
            {
                Solid3DEdgeIndexService current = edgeIndexMaps.ElementAt(i);
                Solid3DEdgeIndexService next = edgeIndexMaps.ElementAt(i + 1);

                // For edges (0,1), (1,2), (2,0): the first pair shares 1, so 0 is taken, and the
                // second pair shares 2, so 1 is taken. With the first edge stored as (1,0), the
                // next edge lacks 0, so 0 is still taken.
                pointIndexOrder.Add(next.ContainsKey(current.GetLast()) ? current.GetFirst() : current.GetLast());
            }

            // penultimate holds the final edge and lastEdge the one before it. The final edge
            // contributes the endpoint it shares with that edge: in the example, (2,0) gives 2, so
            // one index per edge is returned.
            Solid3DEdgeIndexService penultimate = edgeIndexMaps.Last(); // last element has special ordering
            Solid3DEdgeIndexService lastEdge = edgeIndexMaps.ElementAt(edgeIndexMaps.Count - 2);

            pointIndexOrder.Add(lastEdge.ContainsKey(penultimate.GetLast()) ? penultimate.GetLast() : penultimate.GetFirst());

            return pointIndexOrder;
        }

        private void CheckInput(
            System.Func<NordevanSolid3DPoint, int?> pointIndexGetter,
            System.Func<int, NordevanSolid3DEdge> edgeGetter,
            NordevanSolid3DPolyline polyline)
        {
            Guard.IsNotNull(pointIndexGetter, nameof(pointIndexGetter));
            Guard.IsNotNull(edgeGetter, nameof(edgeGetter));
            Guard.IsNotNull(polyline, nameof(polyline));
        }

        private IList<Solid3DEdgeIndexService> PrepareEdgeIndexes(
            System.Func<NordevanSolid3DPoint, int?> pointIndexGetter,
            System.Func<int, NordevanSolid3DEdge> edgeGetter,
            NordevanSolid3DPolyline polyline)
        {
            this.CheckInput(pointIndexGetter, edgeGetter, polyline);

            IList<Solid3DEdgeIndexService> edgeIndexList = new List<Solid3DEdgeIndexService>();

            foreach (int edgePointer in polyline.Edges)
            {
                NordevanSolid3DEdge edge = edgeGetter(edgePointer);

                if (edge == null)
                {
                    return null;
                }

                var indexes = new List<int>();
                // An edge's nodes are added in the order the edge holds them. The
                // Solid3DEdgeIndexService constructor needs at least two and adds each one to a
                // dictionary, so two nodes with the same point index throw there.
                foreach (NordevanSolid3DPoint point in edge.Nodes)
                {
                    int? pointIndex = pointIndexGetter(point);

                    if (!pointIndex.HasValue)
                    {
                        return null;
                    }

                    indexes.Add(pointIndex.Value);
                }

                edgeIndexList.Add(new Solid3DEdgeIndexService(indexes));
            }

            return edgeIndexList;
        }
    }
}
