/*
 * Validates a surface load distribution before it goes to Tortetra. An import error goes to a
 * guard typed with InvalidOperationException and carrying the validator's message. A warning adds
 * a SurfaceActionRotationAngleWarning note. Otherwise the object passes unchanged and the method
 * returns true.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.ModelValidation;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.Kernel.Common;
using System;

namespace DataModelConversion
{
    public class SurfaceActionDistributionFixerToTortetra : CFixerToTortetra
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override bool FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pTarget,
                                                      FixWithSourceElemContext source)
        {
            // A null argument is reported through Guard.IsTrue, which is given a false condition
            // and ArgumentException as its exception type.
            if (pDs == null || pTarget == null || source == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }

            NordevanStructuralSurfaceActionDistribution nordevanSurfaceLoad = null;
            // Checks the fetched load against null before the validator reads it.
            nordevanSurfaceLoad =
                GarveNor.CodeContracts.Guard.IsNotNull(source.GetItem<NordevanStructuralSurfaceActionDistribution>(),
                                                               "Can not be null");

            // The error message is built before the error check so the guard has it ready; it is
            // computed even when there is no error.
            var errorMsg = SurfaceActionDistributionValidation.ErrorMessageForImportToTortetra(nordevanSurfaceLoad);

            // The condition is the negated error test, so the guard fires only when
            // IsImportToTortetraError is true.
            GarveNor.CodeContracts.Guard.IsTrue<InvalidOperationException>(!SurfaceActionDistributionValidation.IsImportToTortetraError(nordevanSurfaceLoad),
                                                                                   errorMsg);

            // Warnings are checked only after the error guard, and they add a note without
            // stopping the fix.
            if (SurfaceActionDistributionValidation.IsImportToTortetraWarning(nordevanSurfaceLoad))
            {
                source.AddInformationMsg(AdmModelExchangeInformationType.SurfaceActionRotationAngleWarning,
                                         SurfaceActionDistributionValidation.MessageForImportToTortetra(nordevanSurfaceLoad));
            }

            // Returns true whether or not a warning was added.
            return true;
        }
    }
}
