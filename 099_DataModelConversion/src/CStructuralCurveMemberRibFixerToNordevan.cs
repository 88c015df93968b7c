using System;
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion
{
    /// <summary>
    /// Fixer for rib curve members; fixing is delegated entirely to the base member fixer.
    /// </summary>
    public class CStructuralCurveMemberRibFixerToNordevan : CStructuralCurveMemberBaseFixerToNordevan
    {
         public override unsafe void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
         {
             base.FixWithSourceElem(pDs, pSource, target);
         }
         //---------------------------------------------------------
         public override bool IsValidType(ModelExchanger.Tortetra.DataAccess.Models.Interfaces.INordevanObject newElem)
         {
             var rib = newElem as ModelExchanger.Tortetra.DataAccess.Models.Model.NordevanStructuralCurveMemberRib;
             // Accepts only rib objects whose member type is Rib; other types or a rib with
             // another member type are rejected.
             return rib != null && rib.Type == Member1DType.Rib;
         }
         //---------------------------------------------------------
    }
}
