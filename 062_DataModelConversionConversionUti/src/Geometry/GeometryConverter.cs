/*
 * Converts geometry between the exchange model's point and curve types and the coordinate types,
 * copying X, Y and Z, plus the curve's GeometricalShape, field by field. Each single-object method
 * returns a newly constructed, empty object when given null instead of throwing. The curve methods
 * map their nodes through the point methods, and the plural methods map whole sequences through
 * the curve methods, so conversion nests from collections down to points.
 */
using System.Collections.Generic;
using System.Linq;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.Geometry
{
    public class GeometryConverter
    {
        public NordevanStructuralPointConnection ConvertCoordinate(NordevanCoordinate point)
        {
            var nordevanPoint = new NordevanStructuralPointConnection();
            if (point == null) { return nordevanPoint; }

            nordevanPoint.X = point.X;
            nordevanPoint.Y = point.Y;
            nordevanPoint.Z = point.Z;
            return nordevanPoint;
        }

        public NordevanCoordinate ConvertPointConnection(NordevanStructuralPointConnection point)
        {
            var nordevanPoint = new NordevanCoordinate();
            if (point == null) { return nordevanPoint; }

            nordevanPoint.X = point.X;
            nordevanPoint.Y = point.Y;
            nordevanPoint.Z = point.Z;
            return nordevanPoint;
        }

        public NordevanCoordinateCurve ConvertCurve(Curve curve)
        {
            var nordevanCurve = new NordevanCoordinateCurve();
            if (curve == null) { return nordevanCurve; }

            // Select is deferred, so nodes are converted each time Nodes is enumerated and reflect
            // later changes to the source curve's node collection; curve.Nodes itself must not be
            // null.
            nordevanCurve.Nodes = curve.Nodes.Select(ConvertPointConnection);
            nordevanCurve.GeometricalShape = curve.GeometricalShape;
            return nordevanCurve;
        }

        public Curve ConvertCoordinateCurve(NordevanCoordinateCurve curve)
        {
            var nordevanCurve = new Curve();
            if (curve == null) { return nordevanCurve; }

            nordevanCurve.Nodes = curve.Nodes.Select(ConvertCoordinate);
            nordevanCurve.GeometricalShape = curve.GeometricalShape;
            return nordevanCurve;
        }

        public IEnumerable<NordevanCoordinateCurve> ConvertCurves(IEnumerable<Curve> nordevanCurves)
        {
            // A null input gives an empty sequence, never null, and the result is deferred like
            // the node mapping.
            var curves = nordevanCurves?.Select(ConvertCurve);
            if (curves == null) { curves = Enumerable.Empty<NordevanCoordinateCurve>(); }
            return curves;
        }

        public IEnumerable<Curve> ConvertCoordinateCurves(IEnumerable<NordevanCoordinateCurve> nordevanCurves)
        {
            var curves = nordevanCurves?.Select(ConvertCoordinateCurve);
            if (curves == null) { curves = Enumerable.Empty<Curve>(); }
            return curves;
        }
    }
}
