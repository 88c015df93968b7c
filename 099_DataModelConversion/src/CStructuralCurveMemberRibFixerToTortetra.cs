/*
 * Checks a rib curve member from the source context when converting it to Tortetra. Settings that
 * are not carried over, a nonzero Ez eccentricity and some connection types, add information notes
 * to the context. The object itself is never changed, and the method returns false only when an
 * argument is null.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using UnitsNet;
using System;

namespace DataModelConversion
{
    public class CStructuralCurveMemberRibFixerToTortetra : CFixerToTortetra
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            NordevanStructuralCurveMemberRib nordevanRib = null;
            // Any null argument ends the fix with false before the context is read.
            if (pDs == null || pTarget == null || source == null)
            {
                return false;
            }

            // nordevanRib is used below without a null check, so the context must always hold a
            // NordevanStructuralCurveMemberRib.
            nordevanRib = source.GetItem<NordevanStructuralCurveMemberRib>();

            // Eccentricity Ez
            {
                // Values within 1e-6 m of zero count as zero. For example, Ez = 0.0000005 m keeps
                // the default silently, while Ez = 0.002 m adds a NotSupportedEccentricityEzImport
                // note.
                double zeroDifferenceTolerance = 1e-6;
                var ez = nordevanRib.EccentricityEz.Meters;
                var absDiffEz = Math.Abs(ez - 0);

                if (absDiffEz <= zeroDifferenceTolerance)
                {
                    // keep default eccentricity in the standard code of tortetra
                }
                else
                {
                    // Only a note is added here; the fix still returns true.
                    source.AddInformation(AdmModelExchangeInformationType.NotSupportedEccentricityEzImport);
                }
            }

            // Joints
            if (nordevanRib.TypeOfConnection == TypeOfConnection.Continuous ||
                nordevanRib.TypeOfConnection == TypeOfConnection.Hinge ||
                nordevanRib.TypeOfConnection == TypeOfConnection.Rigid)
            {
                source.AddInformation(AdmModelExchangeInformationType.Rib_NotSupportedTypeConnection);
            }

            // Reached even when notes were added, so a note never fails the fix.
            return true;
        }
    }
}
