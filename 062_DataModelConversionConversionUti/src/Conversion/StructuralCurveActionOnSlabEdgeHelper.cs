/*
 * Validates curve actions on slab edges and shifts their Edge index between the Nordevan and
 * TORTETRA numbering. The shift depends on the host: surface or internal-edge hosts move up by one
 * toward Nordevan, and region or opening hosts move up by one toward TORTETRA.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public static class StructuralCurveActionOnSlabEdgeHelper
    {
        public static bool IsValidExportSlabEdge(INordevanObject newElem)
        {
            if (!(newElem is NordevanStructuralCurveActionOnSlabEdgeBase elem)
                || (elem.Surface == null
                    && elem.InternalEdge == null
                    && elem.Opening == null
                    && elem.Region == null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false only for objects of another type and does not check IsValidExportSlabEdge.
        /// Example: Edge 2 on a surface becomes 3, and each repeated call adds one more.
        /// </summary>
        public static bool CurryEdgeIndexCurveActionOnSlabEdgeToNordevan(INordevanObject newElem)
        {
            if (!(newElem is NordevanStructuralCurveActionOnSlabEdgeBase elem))
            {
                return false;
            }

            if (elem.Surface != null
                || elem.InternalEdge != null)
            {
                elem.Edge += 1;
            }
            return true;
        }

        public static bool CurryEdgeIndexCurveActionOnSlabEdgeToTortetra(INordevanObject newElem)
        {
            if (!(newElem is NordevanStructuralCurveActionOnSlabEdgeBase elem))
            {
                return false;
            }

            // Region and opening hosts shift by one toward TORTETRA; each call mutates Edge, so
            // calling twice shifts twice.
            if (elem.Region != null
                || elem.Opening != null)
            {
                elem.Edge += 1;
            }
            return true;
        }
    }
}
