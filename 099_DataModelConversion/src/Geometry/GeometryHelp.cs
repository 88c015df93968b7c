/*
 * Compares Tortetra points with each other, or with a Nordevan point connection. The raw point
 * pointers are passed through Convert, and the comparison is delegated to ComparePointConnection
 * in the ConversionUtils GeometryHelp.
 */
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.Kernel.Common;
using System;

namespace Geometry
{
    public partial class GeometryHelp
    {
        /// <summary>
        /// The private constructor stops instances from being created outside the class, so callers
        /// reach its members statically.
        /// </summary>
        private GeometryHelp()
        {
        }

        public static unsafe bool ComparePoints(NordevanStructuralPointConnection nordevanPoint, EP_POINT3D* tortetraPoint)
        {
            return DataModelConversion.ConversionUtils.Geometry.GeometryHelp.ComparePointConnection(nordevanPoint, Convert(tortetraPoint));
        }

        public static unsafe bool ComparePoints(CEPPoint3D* tortetraPoint1st, CEPPoint3D* tortetraPoint2nd)
        {
            // Compares two points given that both are CEPPoint3D*
            return DataModelConversion.ConversionUtils.Geometry.GeometryHelp.ComparePointConnection(Convert((EP_POINT3D*)tortetraPoint1st), Convert((EP_POINT3D*)tortetraPoint2nd));
        }
    }
}
