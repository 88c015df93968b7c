/*
 * Selects moment curve loads whose reference member is not a rib for conversion toward Nordevan.
 * The element pass is empty and only lets the source element be created.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using System;

namespace DataModelConversion
{
    public class CStructuralCurveActionMomentOnBeamFixerToNordevan : CFixerToNordevan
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
            var nordevanCurveLoad = newElem as NordevanStructuralCurveActionMomentOnBeam;
            // Accepts only a NordevanStructuralCurveActionMomentOnBeam whose ReferenceMember is
            // set and is not a Rib. A null object, another type or a missing ReferenceMember gives
            // false, and the missing member is caught before its Type is read.
            bool res = (nordevanCurveLoad != null) &&
                       nordevanCurveLoad.ReferenceMember != null &&
                       nordevanCurveLoad.ReferenceMember.Type != Member1DType.Rib;

            // Keeps this instance reachable until the check has finished.
            GC.KeepAlive(this);

            return res;
        }
    }
}
