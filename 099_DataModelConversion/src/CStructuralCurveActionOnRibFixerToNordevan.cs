/*
 * Converts curve loads on rib members toward Nordevan in two passes. The pointer overload is an
 * empty placeholder that lets the source element be created. The context overload fetches the
 * NordevanStructuralCurveActionOnRib from the target and hands it, together with the shared
 * context, to LoadAngleConverter.ToNordevan. IsValidType limits the fixer to loads whose reference
 * member exists and is a Rib.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace DataModelConversion
{
    public class CStructuralCurveActionOnRibFixerToNordevan : CFixerToNordevan
    {
        public unsafe override void FixWithSourceElem(FixersTortetraContext* context,
                                                      FixWithSourceElemContext target)
        {
            NordevanStructuralCurveActionOnRib nordevanMemberLoad = null;
            const string message = "Target can not be null";
            // Guard.IsNotNull checks the fetched load against null and returns it, using the
            // message for the failure case, so the converter below is not handed a null load.
            nordevanMemberLoad =
                GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanStructuralCurveActionOnRib>(),
                                                               message);

            // Works through the shared context and the load object; nothing is returned to the
            // caller.
            LoadAngleConverter.ToNordevan(context, nordevanMemberLoad);
        }

        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            //Nothing to do. Work is done in the context overload of FixWithSourceElem().
            //Needed to let CFixerFileToNordevan.InitializeStackFromSource() create the pSource element.
        }


        public override bool IsValidType(INordevanObject newElem)
        {
            var nordevanCurveLoad = newElem as NordevanStructuralCurveActionOnRib;
            // Type, presence of ReferenceMember and a Rib member type must all hold, the opposite
            // member test of the OnBeam fixer. A load without a member gives false before its Type
            // is read.
            bool res = (nordevanCurveLoad != null) &&
                       nordevanCurveLoad.ReferenceMember != null &&
                       nordevanCurveLoad.ReferenceMember.Type == Member1DType.Rib;

            // Keeps this instance reachable until the check has finished.
            GC.KeepAlive(this);

            return res;
        }
    }
}
