/*
 * Prepares curve loads on ribs for Tortetra in the same way as for beams. The element-pointer step
 * does nothing, and the context step passes the rib load to LoadAngleConverter.ToTortetra, so rib
 * and beam loads get the same angle conversion.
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
using GarveNor.CodeContracts;

namespace DataModelConversion
{
    public class CurveActionOnRibFixerToTortetra : CFixerToTortetra
    {
        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            return true;
        }

        unsafe public override bool FixSourceWithContext(FixersTortetraContext* context, FixWithSourceElemContext source)
        {
            var loadOnCurve_ = source.GetItem<NordevanStructuralCurveActionOnRib>();
            // The rib load is changed in place, and the method returns true whatever the
            // conversion did.
            LoadAngleConverter.ToTortetra(context, loadOnCurve_);
            return true;
        }
    }



}
