/*
 * Shifts the edge index of a surface-edge relation up by one during conversion toward Nordevan,
 * after checking the inputs.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using UnitsNet;

namespace DataModelConversion
{
    public class RelConnectsSurfaceEdgeFixerToNordevan : CFixerToNordevan
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            NordevanRelConnectsSurfaceEdge nordevanRelConnectsSurfaceEdge = null;
            // A null argument is reported through Guard.IsTrue, which is given a false condition
            // and ArgumentException as its exception type.
            if (pDs == null || pSource == null || target == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }

            const string message = "Target can not be null";
            // Checks the fetched relation against null and returns it, using the message for the
            // failure case.
            nordevanRelConnectsSurfaceEdge = GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanRelConnectsSurfaceEdge>(),
                                                                                       message);

            // Each call adds one, so Edge 0 becomes 1. Running the fix twice on the same object
            // would shift it twice, so it must run exactly once per object.
            nordevanRelConnectsSurfaceEdge.Edge = nordevanRelConnectsSurfaceEdge.Edge + 1;
        }
    }
}
