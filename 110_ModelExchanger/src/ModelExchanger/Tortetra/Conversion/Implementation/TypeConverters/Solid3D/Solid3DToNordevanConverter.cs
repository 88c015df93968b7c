/*
 * Turns a boundary representation into a Nordevan solid. A single plane conversion produces the
 * vertices, edges and planes together, and they are copied into a new solid. The AutoMapper entry
 * point ignores the destination and the context and delegates to the one-argument overload.
 */
using AutoMapper;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Solid3D;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using Tortetra.Conversion.Implementation.ImportExportUtils;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Solid3D
{
    public sealed class Solid3DToNordevanConverter : ITypeConverter<BoundaryRepresentationGeometry, NordevanSolid3D>
    {
        private readonly ISolid3DPlanesToNordevanConverter solid3DPlanesToNordevanConverter;

        public Solid3DToNordevanConverter(INordevanSolid3DEdgeService edgeService,
            ISolid3DVerticesToNordevanConverter verticesToNordevanConverter, 
            ISolid3DPlanesToNordevanConverter solid3DPlanesToNordevanConverter)
        {
            this.solid3DPlanesToNordevanConverter = solid3DPlanesToNordevanConverter.IsNotNull(nameof(solid3DPlanesToNordevanConverter));
        }

        #region Implementation of ITypeConverter<BoundaryRepresentationGeometry,NordevanSolid3D>

        public NordevanSolid3D Convert(BoundaryRepresentationGeometry source, NordevanSolid3D destination,
            ResolutionContext context)
        {
            return Convert(source);
        }

        public NordevanSolid3D Convert(BoundaryRepresentationGeometry source)
        {
            // A null geometry yields null without calling the plane converter.
            if (source == null)
            {
                return null;
            }

            var planeConversion = solid3DPlanesToNordevanConverter.Convert(source);
            // The contract check on the conversion result runs before any of its members are read.
            planeConversion.IsNotNull("planeConversion");

            // All three collections are taken from the same conversion result; none of them is
            // recomputed here.
            var solid3D = new NordevanSolid3D()
            {
                Vertices = planeConversion.Vertexes,
                Edges = planeConversion.Edges,
                Planes = planeConversion.Planes
            };

            return solid3D;
        }

        #endregion
    }
}
