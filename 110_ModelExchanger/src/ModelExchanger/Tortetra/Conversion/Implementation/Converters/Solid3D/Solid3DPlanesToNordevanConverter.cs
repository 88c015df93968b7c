/*
 * Turns a boundary-representation geometry into planes of polylines whose edges are stored as
 * indexes into shared edge and point lists. Convert walks every face and each loop of a face.
 * DoPolyline links consecutive loop vertices and then closes the loop. CreateEdge converts both
 * ends to points, registers them through the point service, and then registers the edge through
 * the edge service. Both maps are instance fields rebuilt at the start of each Convert, so points
 * and edges are shared only within one conversion, and their insertion-ordered key lists become
 * the result.
 */
using GarveNor.CodeContracts;
using GarveNor.Converters;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Converter for <see cref="BoundaryRepresentationGeometry"/> to <see cref="NordevanSolid3D"/>
    /// </summary>
    public class Solid3DPlanesToNordevanConverter : ISolid3DPlanesToNordevanConverter
    {
        private readonly INordevanSolid3DPointService pointService;
        private readonly INordevanSolid3DEdgeService edgeService;
        private readonly ICoordinateToSolid3DPointConverter itemConvertor;

        /// <summary>
        /// Filled by CreateEdge during Convert; the number a polyline stores for an edge is the
        /// Index the edge service gave that edge when it first entered this map.
        /// </summary>
        private NordevanSolid3DEdgeMapData mapData;
        private NordevanSolid3DPointMapData pointMapData;

        /// <summary>
        /// Initialize <see cref="Solid3DPlanesToNordevanConverter"/> with given converer for items and services for <see cref="NordevanSolid3DEdge"/> TORTETRA datastructure.
        /// </summary>
        /// <param name="itemConvertor">not null. Converter for items residing in <see cref="Solid3DPlanesToNordevanConverter"/></param>
        /// <param name="edgeService">not null. Can be created by <see cref="Factories.Solid3D.Solid3DFactory"/></param>
        /// <param name="pointService">not null. Can be created by <see cref="Factories.Solid3D.Solid3DFactory"/></param>
        /// <exception cref="System.ArgumentNullException"/>
        public Solid3DPlanesToNordevanConverter(
            ICoordinateToSolid3DPointConverter itemConvertor,
            INordevanSolid3DEdgeService edgeService,
            INordevanSolid3DPointService pointService)
        {
            this.pointService = Guard.IsNotNull(pointService, nameof(pointService));
            this.edgeService = Guard.IsNotNull(edgeService, nameof(edgeService));
            this.itemConvertor = Guard.IsNotNull(itemConvertor, nameof(itemConvertor));
        }

        /// <inheritdoc cref="IModelConverterService{TSour, TDest}.Convert(TSour)"/>
        public Solid3DPlanesToNordevanConversion Convert(BoundaryRepresentationGeometry source)
        {
            // The reset comes before the null check, so even a null source discards the maps of
            // the previous call.
            this.mapData = new NordevanSolid3DEdgeMapData();
            this.pointMapData = new NordevanSolid3DPointMapData();

            if (source == null)
            {
                return null;
            }

            Guard.HasAtLeastNElements(source.Faces, 1, "invalid FACES count");

            var dataStructure = new List<NordevanSolid3DPlane>();

            foreach (Face face in source.Faces)
            {
                dataStructure.Add(this.DoPlane(source.Vertices, face));
            }

            // Edges and points are handed over in the order they were first added, which is also
            // the order in which their Index values were given out.
            return new Solid3DPlanesToNordevanConversion(dataStructure, this.edgeService.GetAll(this.mapData), this.pointService.GetAll(this.pointMapData));
        }

        private NordevanSolid3DPlane DoPlane(IReadOnlyList<Shared.Models.Interfaces.ICoordinate> vertices, Face face)
        {
            var plane = new NordevanSolid3DPlane();
            foreach (IReadOnlyList<int> loop in face.Loops)
            {
                plane.Polylines.Add(this.DoPolyline(vertices, loop));
            }
            return plane;
        }

        private NordevanSolid3DPolyline DoPolyline(IReadOnlyList<Shared.Models.Interfaces.ICoordinate> vertices, IReadOnlyList<int> loop)
        {
            // A loop needs at least three vertex indexes. For the loop [4, 7, 9], the loop below
            // makes edges 4-7 and 7-9, and the closing step adds 9-4, so a loop of n indexes
            // yields n edges.
            Guard.HasAtLeastNElements(loop, 3, "no valid point count");

            var polyline = new NordevanSolid3DPolyline();

            for (int i = 0; i < loop.Count - 1; i++)
            {
                Shared.Models.Interfaces.ICoordinate first = GetCoordinateForIndex(vertices, loop.ElementAt(i));
                Shared.Models.Interfaces.ICoordinate second = GetCoordinateForIndex(vertices, loop.ElementAt(i + 1));

                Guard.IsNotNull(first, $"There is no point for index {i}");
                Guard.IsNotNull(second, $"There is no point for index {i + 1}");

                polyline.Edges.Add(this.CreateEdge(first, second));
            }

            Shared.Models.Interfaces.ICoordinate last = GetCoordinateForIndex(vertices, loop.Last());
            Shared.Models.Interfaces.ICoordinate first1 = GetCoordinateForIndex(vertices, loop.First());

            Guard.IsNotNull(last, "There is no last point in loop !");
            Guard.IsNotNull(first1, "There is no first point in loop !");

            polyline.Edges.Add(this.CreateEdge(last, first1)); // add last edge to close area

            return polyline;
        }

        private NordevanSolid3DPointDictionaryValue CreatePoint(Shared.Models.Interfaces.ICoordinate admCoordinate)
        {
            // Every call converts the coordinate anew; the point service returns the already
            // stored entry when an equal point is in the map, so repeated vertices share one entry
            // and one Index.
            NordevanSolid3DPoint point = this.itemConvertor.Convert(admCoordinate);

            NordevanSolid3DPointDictionaryValue pointData = this.pointService.AddWithReturn(point, this.pointMapData);

            return pointData;
        }

        private int CreateEdge(Shared.Models.Interfaces.ICoordinate first, Shared.Models.Interfaces.ICoordinate second)
        {
            NordevanSolid3DPointDictionaryValue firstPointTortetra = this.CreatePoint(first);
            NordevanSolid3DPointDictionaryValue secondPointTortetra = this.CreatePoint(second);

            // Both ends come from the entries the point service returned, so a vertex seen before
            // contributes the entry stored for its first occurrence.
            var newEdge = new NordevanSolid3DEdge(
                firstPointTortetra.Point,
                secondPointTortetra.Point);

            // Whether a reversed edge, such as 9-4 after 4-9, is found again depends on the edge
            // type's equality, which the map uses for its lookups.
            NordevanSolid3DEdgeDictionaryValue createdEdge = this.edgeService.AddWithReturn(newEdge, this.mapData);

            return createdEdge.Index;
        }

        /// <summary>
        /// Returns null for a missing vertex list or for an index at or past its end, and the
        /// callers turn that null into a Guard failure; a negative index is not caught here and
        /// reaches ElementAt.
        /// </summary>
        private Shared.Models.Interfaces.ICoordinate GetCoordinateForIndex(IReadOnlyList<Shared.Models.Interfaces.ICoordinate> vertices, int index)
        {
            if (vertices == null || vertices.Count <= index)
            {
                return null;
            }

            return vertices.ElementAt(index);
        }
    }
}
