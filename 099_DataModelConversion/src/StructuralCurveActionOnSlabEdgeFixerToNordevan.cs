/*
 * Converts curve loads on slab edges toward Nordevan. After the inputs are checked, the load is
 * fetched from the target and passed to
 * StructuralCurveActionOnSlabEdgeHelper.CurryEdgeIndexCurveActionOnSlabEdgeToNordevan. IsValidType
 * leaves the choice of accepted objects to the helper's IsValidExportSlabEdge, shared with the
 * moment variant.
 */
using System;
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace DataModelConversion
{
    public class StructuralCurveActionOnSlabEdgeFixerToNordevan : CFixerToNordevan
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            NordevanStructuralCurveActionOnSlabEdge nordevanCurveActionOnSlabEdge = null;
            // A null argument is reported through Guard.IsTrue, which is given a false condition
            // and ArgumentException as its exception type.
            if (pDs == null || pSource == null || target == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }

            const string message = "Target can not be null";
            // Checks the fetched load against null before the helper receives it.
            nordevanCurveActionOnSlabEdge =
                GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanStructuralCurveActionOnSlabEdge>(),
                                message);

            StructuralCurveActionOnSlabEdgeHelper.CurryEdgeIndexCurveActionOnSlabEdgeToNordevan(nordevanCurveActionOnSlabEdge);
        }

        public override bool IsValidType(INordevanObject newElem)
        {
            // This is the same helper test as in the moment slab-edge fixer, so both fixers give
            // the same answer for the same object.
            bool res = StructuralCurveActionOnSlabEdgeHelper.IsValidExportSlabEdge(newElem);

            // Keeps this instance reachable until the check has finished.
            GC.KeepAlive(this);

            return res;
        }
    }
}
