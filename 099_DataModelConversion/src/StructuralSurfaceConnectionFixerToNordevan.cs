/*
 * Checks a surface connection in the target during export and records a warning for one that
 * StructuralSurfaceConnectionHelper rejects. A rejected connection is only reported, not altered
 * or removed.
 */
using System;
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;

namespace DataModelConversion
{
    //--------------------------------------------------------------------------------
    internal class StructuralSurfaceConnectionFixerToNordevan : CFixerToNordevan
    {
        //--------------------------------------------------------------------------------
        public override unsafe void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceConnection nordevanStructuralSurfaceConnection = null;
            // Any null argument leads to Guard.IsTrue with a false condition and ArgumentException
            // as the exception type.
            if (pDs == null || pSource == null || target == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }
            string message = "Target can not be null";
            // Guard.IsNotNull's return value becomes the connection under check; the message
            // applies when GetItem yields null.
            nordevanStructuralSurfaceConnection = GarveNor.CodeContracts.Guard.IsNotNull<ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceConnection>(target.GetItem<ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceConnection>(), message);
            if (!StructuralSurfaceConnectionHelper.IsValidForExport(nordevanStructuralSurfaceConnection))
            {
                // The helper builds the warning text from the same connection.
                target.AddInformationMsg(AdmModelExchangeInformationType.Warning, StructuralSurfaceConnectionHelper.MessageForExportToNordevan(nordevanStructuralSurfaceConnection));
            }
        }
        //--------------------------------------------------------------------------------
    }
}
