/*
 * Decides whether a surface action can be exported: it must be a NordevanStructuralSurfaceAction
 * and reference at least one of a 2D member, a 2D member region or a 2D member distribution.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public static class NordevanStructuralSurfaceActionHelper
    {
        public static bool IsValidForExport(INordevanObject newElem)
        {
            if (!(newElem is NordevanStructuralSurfaceAction elem)
                || (elem.Member2DReference == null
                    && elem.Member2DRegionReference == null
                    && elem.Member2DDistributionReference == null))
            {
                return false;
            }
            return true;
        }
    }
}
