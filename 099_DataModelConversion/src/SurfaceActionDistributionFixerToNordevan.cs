/*
 * Validates a surface action distribution in the target during export. Errors go to a guard with
 * InvalidOperationException as its type, and warnings are added to the target as Warning messages.
 * The element itself is never modified.
 */
using System;
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.ModelValidation;

namespace DataModelConversion
{
    public class SurfaceActionDistributionFixerToNordevan : CFixerToNordevan
    {
        //--------------------------------------------------------------------------------
        public override unsafe void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceActionDistribution nordevanElem = null;
            string message;
            // A null pointer or target sends a false condition to Guard.IsTrue with
            // ArgumentException.
            if (pDs == null || pSource == null || target == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }
            nordevanElem = GarveNor.CodeContracts.Guard.IsNotNull<ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceActionDistribution>(target.GetItem<ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralSurfaceActionDistribution>(), "Target can not be null");
            // The error message is built before the error test, whether or not the element has an
            // error.
            message = SurfaceActionDistributionValidation.ErrorMessageForExportToNordevan(nordevanElem);
            GarveNor.CodeContracts.Guard.IsTrue<InvalidOperationException>(!SurfaceActionDistributionValidation.IsExportToNordevanError(nordevanElem), message);
            // This runs only after the error guard, so warnings are recorded for elements that got
            // past it.
            if (SurfaceActionDistributionValidation.IsExportToNordevanWarning(nordevanElem))
            {
                target.AddInformationMsg(AdmModelExchangeInformationType.Warning, SurfaceActionDistributionValidation.MessageForExportToNordevan(nordevanElem));
            }
        }
        //--------------------------------------------------------------------------------
    }
}
