/*
 * Prepares an edge connection for Nordevan. After the inputs are checked, the edge index is
 * shifted up by one. StructuralEdgeConnectionHelper then checks whether the connection can be
 * exported; if it cannot, a warning with the helper's text is attached to the target context.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace DataModelConversion
{
    public class StructuralEdgeConnectionFixerToNordevan : CFixerToNordevan
    {
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            NordevanStructuralEdgeConnection nordevanConnection = null;
            // A null argument is reported through Guard.IsTrue, which is given a false condition
            // and ArgumentException as its exception type.
            if (pDs == null || pSource == null || target == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }

            const string message = "Target can not be null";
            nordevanConnection =
                GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanStructuralEdgeConnection>(),
                                                               message);

            // The index is raised before validation, so the helper sees the shifted value: Edge 2
            // is checked as 3.
            nordevanConnection.Edge = nordevanConnection.Edge + 1;

            // A failed check only adds an EdgeConnectionWarning with the helper's text; it does
            // not stop the fix.
            if (!StructuralEdgeConnectionHelper.IsValidForExport(nordevanConnection))
            { 
                target.AddInformationMsg(AdmModelExchangeInformationType.EdgeConnectionWarning,
                                         StructuralEdgeConnectionHelper.MessageForExportToNordevan(nordevanConnection));
            }
        }
    }
}
