/*
 * Converts moment curve loads on slab edges toward Nordevan. After the inputs are checked, the
 * load is fetched from the target and passed to
 * StructuralCurveActionOnSlabEdgeHelper.CurryEdgeIndexCurveActionOnSlabEdgeToNordevan. IsValidType
 * leaves the choice of accepted objects to the same helper's IsValidExportSlabEdge, which the
 * non-moment slab-edge fixer also uses.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using UnitsNet;

namespace DataModelConversion
{
    public class StructuralCurveActionMomentOnSlabEdgeFixerToNordevan : CFixerToNordevan
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target) 
        {
            NordevanStructuralCurveActionMomentOnSlabEdge nordevanCurveActionMomentOnSlabEdge = null;
            // A null argument is reported through Guard.IsTrue, which is given a false condition
            // and ArgumentException as its exception type.
            if (pDs == null || pSource == null || target == null)
            { 
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }

            string message = "Target can not be null";
            // Checks the fetched load against null before the helper receives it.
            nordevanCurveActionMomentOnSlabEdge = GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanStructuralCurveActionMomentOnSlabEdge>(),
                                                            message);

            StructuralCurveActionOnSlabEdgeHelper.CurryEdgeIndexCurveActionOnSlabEdgeToNordevan(nordevanCurveActionMomentOnSlabEdge);
        }

        public override bool IsValidType(INordevanObject newElem)
        {
            // This is the same helper test as in the non-moment slab-edge fixer, so both fixers
            // give the same answer for the same object.
            bool res = StructuralCurveActionOnSlabEdgeHelper.IsValidExportSlabEdge(newElem);

            // Keeps this instance reachable until the check has finished.
            GC.KeepAlive(this);

            return res;
        }
    }
}
