/*
 * Rebuilds faces as loops of vertex indexes from a solid's vertices, edges and planes. Convert
 * builds a point map from the vertex list and then gives the index service two lookups: one from a
 * point to its index in that map, and one from an edge pointer to the edge in source.Edges. Each
 * plane becomes one Face, and each of its polylines becomes one loop.
 */
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using System.Collections.Generic;
using System.Linq;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D
{
    /// <summary>
    /// Converter from <see cref="NordevanSolid3D"/> to list of <see cref="Face"/>s
    /// </summary>
    public class Solid3DToFacesConverter : ISolid3DToFacesConverter
    {
        private readonly INordevanSolid3DPointService pointService;
        private readonly ISolid3DToFacesIndexService facesIndexService;

        /// <summary>
        /// Instantiate converter with its services
        /// </summary>
        /// <param name="pointService">not null</param>
        /// <param name="facesIndexService">not null</param>
        /// <exception cref="System.ArgumentNullException">when any of its arguments is null</exception>
        public Solid3DToFacesConverter(INordevanSolid3DPointService pointService, ISolid3DToFacesIndexService facesIndexService)
        {
            this.facesIndexService = Guard.IsNotNull(facesIndexService, nameof(facesIndexService));
            this.pointService = Guard.IsNotNull(pointService, nameof(pointService));
        }

        /// <inheritdoc cref="IModelConverterService{TSour, TDest}.Convert(TSour)"/>
        public IReadOnlyList<Face> Convert(NordevanSolid3D source)
        {
            // If any of the three lists is missing, the whole conversion yields null.
            if (source?.Vertices == null || source.Edges == null || source.Planes == null)
            {
                return null;
            }

            // Points get indexes in vertex-list order, and an equal point seen again keeps its
            // first entry without taking a number. For vertices [A, B, A, C], A gets 0, B gets 1
            // and C gets 2, although C sits at position 3.
            NordevanSolid3DPointMapData pointMap = this.pointService.PreparePointMap(source.Vertices);

            var findPointIndex = new System.Func<NordevanSolid3DPoint, int?>(point => this.pointService.GetInstanceData(point, pointMap)?.Index);
            var findEdge = new System.Func<int, NordevanSolid3DEdge>(edgeIndex => this.GetEdgeForIndex(edgeIndex, source.Edges));

            var facesList = new List<Face>();

            foreach (NordevanSolid3DPlane plane in source.Planes)
            {
                var loops = new List<IReadOnlyList<int>>();
                foreach (NordevanSolid3DPolyline polyline in plane.Polylines)
                {
                    loops.Add(this.facesIndexService.GetFaceIndexes(
                        pointIndexGetter: findPointIndex,
                        edgeGetter: findEdge,
                        polyline: polyline)
                        .ToList());
                }

                facesList.Add(new Face(loops));
            }

            return facesList;
        }

        /// <summary>
        /// A pointer at or past the end of the edge list gives null, which makes the index service
        /// return null for that polyline.
        /// </summary>
        private NordevanSolid3DEdge GetEdgeForIndex(int index, IList<NordevanSolid3DEdge> edges)
        {
            if (edges.Count <= index)
            {
                return null;
            }

            return edges.ElementAt(index);
        }
    }
}
