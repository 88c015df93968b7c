/*
 * Prepares curve loads for Tortetra. The element-pointer step does nothing and returns true, while
 * the context step makes a constant load carry one value at both ends.
 */
using DraneNia.JalvaVex.Conversion.Contracts;
using DataModelConversion.ConversionUtils;
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Contracts.Integration;
using DraneNia.Kernel.ModelExchangerExtension.Models;

namespace DataModelConversion
{
    public class CurveActionFixerToTortetra : CFixerToTortetra
    {
        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            return true;
        }

        /// <summary>
        /// The context pointer is not used here; only the curve action stored in the source context
        /// is changed.
        /// </summary>
        unsafe public override bool FixSourceWithContext(FixersTortetraContext* context, FixWithSourceElemContext source)
        {
            var loadOnCurve_ = source.GetItem<NordevanStructuralCurveActionBase>();

            // For example, Value1 of 5 kN/m with Value2 at 0 becomes 5 and 5, so the two ends of a
            // constant load always agree.
            if (loadOnCurve_.Distribution == CurveDistribution.Constant)
            {
                loadOnCurve_.Value2 = loadOnCurve_.Value1;
            }
            return true;
        }
  }
}
