/*
 * Selects moment curve loads whose reference member is a rib for conversion toward Nordevan. The
 * element pass is empty and only lets the source element be created.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace DataModelConversion
{
    public class CStructuralCurveActionMomentOnRibFixerToNordevan : CFixerToNordevan
    {
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            //Nothing to do. 
            //Needed to let CFixerFileToNordevan.InitializeStackFromSource() create the pSource element.
        }

        public override bool IsValidType(INordevanObject newElem)
        {
            var nordevanCurveLoad = newElem as NordevanStructuralCurveActionMomentOnRib;
            // True only for a NordevanStructuralCurveActionMomentOnRib with a set ReferenceMember
            // of type Rib, the opposite member test of the OnBeam moment fixer. A null object,
            // another type or a missing member gives false.
            bool res = (nordevanCurveLoad != null) &&
                       nordevanCurveLoad.ReferenceMember != null &&
                       nordevanCurveLoad.ReferenceMember.Type == Member1DType.Rib;

            // Keeps this instance reachable until the check has finished.
            GC.KeepAlive(this);

            return res;
        }
    }
}
