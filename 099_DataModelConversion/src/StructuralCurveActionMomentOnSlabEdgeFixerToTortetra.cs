/*
 * Converts moment curve loads on slab edges toward Tortetra in two steps. The element pass only
 * returns true so the target element can be created. After creation,
 * StructuralCurveActionOnSlabEdgeHelper.CurryEdgeIndexCurveActionOnSlabEdgeToTortetra runs on the
 * source object, the same call the non-moment fixer makes.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace DataModelConversion
{
    public class StructuralCurveActionMomentOnSlabEdgeFixerToTortetra : CFixerToTortetra
    {
        public unsafe override bool FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pTarget,
                                                      FixWithSourceElemContext source)
        {
            // Do nothing. Work is done in FixWithSourceElemAfterCreation(). 
            // Needed to let CFixerFileToTortetra.InitializeStackFromSource() create the pTarget element.          
            return true;
        }

        /// <summary>
        /// Runs once the target exists. pTarget is not used; only the source object goes to the
        /// helper.
        /// </summary>
        public unsafe override void FixWithSourceElemAfterCreation(IEP_DsElement* pTarget, INordevanObject source)
        {
            StructuralCurveActionOnSlabEdgeHelper.CurryEdgeIndexCurveActionOnSlabEdgeToTortetra(source);
        }
    }
}
