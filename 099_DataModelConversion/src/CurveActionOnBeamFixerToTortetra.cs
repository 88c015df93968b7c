/*
 * Prepares curve loads on beams for Tortetra. The element-pointer step does nothing and returns
 * true. The context step passes the data server context and the beam load to
 * LoadAngleConverter.ToTortetra, which converts the load's angle.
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
    public class CurveActionOnBeamFixerToTortetra : CFixerToTortetra
    {
        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            return true;
        }

        unsafe public override bool FixSourceWithContext(FixersTortetraContext* context, FixWithSourceElemContext source)
        {
            var loadOnCurve_ = source.GetItem<NordevanStructuralCurveActionOnBeam>();
            // The load object from the source context is changed in place, and success is reported
            // no matter what the conversion did.
            LoadAngleConverter.ToTortetra(context, loadOnCurve_);
            return true;
        }
    }


    public partial class LoadAngleConverter
    {
        /// <summary>
        /// Code outside the class cannot create instances; callers use it through static members
        /// such as ToTortetra.
        /// </summary>
        private LoadAngleConverter() { }
    }



}
