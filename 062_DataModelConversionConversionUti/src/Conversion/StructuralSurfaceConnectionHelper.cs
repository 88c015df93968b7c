using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace DataModelConversion.ConversionUtils.Conversion
{
    /// <summary>
    /// Helpers for structural surface connection conversion
    /// </summary>
    public class StructuralSurfaceConnectionHelper
    {
        /// <summary>
        /// Determines whether the specified nordevanElem is valid for export.
        /// </summary>
        public static bool IsValidForExport(INordevanObject newElem)
        {
            // Only surface connections with a subsoil count as exportable; any other object, or
            // null, is rejected.
            NordevanStructuralSurfaceConnection nordevanConn2D = newElem as NordevanStructuralSurfaceConnection;
	        if (nordevanConn2D == null || nordevanConn2D.Subsoil == null)
	        {
		        return false;
	        }

	        return true;
        }

        /// <summary>
        /// Messages for export to nordevan.
        /// </summary>
        public static string MessageForExportToNordevan(NordevanStructuralSurfaceConnection nordevanElem)
        {
	        // Valid elements yield an empty string so callers can append the result
	        // unconditionally.
	        if (IsValidForExport(nordevanElem))
	        {
		        return string.Empty;
            }

            // The trailing newline lets messages for several supports be concatenated into one
            // list.
            string msg = $"Surface support {nordevanElem.Name} on 2D object is not exported due to unsupported Soilin" + System.Environment.NewLine;
	        return msg;
        }
    }
}
