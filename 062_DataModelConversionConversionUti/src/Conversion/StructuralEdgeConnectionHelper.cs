/*
 * Checks whether an edge connection (line support on a 2D member edge) has a 2D member, opening or
 * region to export against, and builds the note reported when it does not.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public static class StructuralEdgeConnectionHelper
    {
        public static bool IsValidForExport(INordevanObject newElem)
        {
            if (!(newElem is NordevanStructuralEdgeConnection elem)
                || (elem.Member2D == null
                    && elem.Member2DOpening == null
                    && elem.Member2DRegion == null))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for exportable connections; otherwise it returns a two-line note
        /// naming the connection, with each line ending in Environment.NewLine. The wording is the
        /// same whichever reference is missing.
        /// </summary>
        public static string MessageForExportToNordevan(NordevanStructuralEdgeConnection nordevanElem)
        {
            if (IsValidForExport(nordevanElem))
            {
                return String.Empty;
            }
            
            string message = $"NordevanStructuralEdgeConnection(Line support on 2D member edge) {nordevanElem.Name} is not exported with following notes: " + Environment.NewLine;
            message += "Line support on 2D member edge on internal edge is not supported in SAF ! " + Environment.NewLine;

            return message;
        }
    }
}
