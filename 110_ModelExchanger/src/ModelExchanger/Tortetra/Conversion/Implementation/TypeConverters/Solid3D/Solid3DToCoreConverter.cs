/*
 * Turns a Nordevan solid into a boundary representation by converting its vertices and its faces
 * separately and passing both to the geometry's constructor. The AutoMapper entry point ignores
 * the destination and the context and delegates to the one-argument overload, which can also be
 * called directly.
 */
using AutoMapper;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Solid3D
{
    public sealed class Solid3DToCoreConverter : ITypeConverter<NordevanSolid3D, BoundaryRepresentationGeometry>
    {
        #region Fields

        private readonly ISolid3DToFacesConverter facesConverter;
        private readonly ISolid3DVerticesToCoreConverter verticesToCoreConverter;

        #endregion

        #region Construction

        public Solid3DToCoreConverter(ISolid3DToFacesConverter facesConverter,
            ISolid3DVerticesToCoreConverter verticesToCoreConverter)
        {
            this.facesConverter = facesConverter.IsNotNull(nameof(facesConverter));
            this.verticesToCoreConverter = verticesToCoreConverter.IsNotNull(nameof(verticesToCoreConverter));
        }

        #endregion

        #region Implementation of ITypeConverter<NordevanSolid3D,BoundaryRepresentationGeometry>

        public BoundaryRepresentationGeometry Convert(NordevanSolid3D source, BoundaryRepresentationGeometry destination,
            ResolutionContext context)
        {
            return Convert(source);
        }

        public BoundaryRepresentationGeometry Convert(NordevanSolid3D source)
        {
            // A null solid yields null without calling either converter.
            if (source == null)
            {
                return null;
            }

            // The vertex converter sees only the vertex list, while the face converter receives
            // the whole solid.
            var vertexes = verticesToCoreConverter.Convert(source.Vertices);
            var linearMeshIndexesFaces = facesConverter.Convert(source);
            return new BoundaryRepresentationGeometry(vertexes, linearMeshIndexesFaces);
        }

        #endregion
    }
}
