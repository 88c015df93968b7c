using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    /// <summary>
    /// Fixer of the beams and ribs made from curve members of the data server.
    /// </summary>
    public class CStructuralCurveMemberBaseFixerToNordevan : CFixerToNordevan
    {
        /// <summary>
        /// A member read from the data server's rib class is a rib.
        /// </summary>
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            var rib = target.GetItem<NordevanStructuralCurveMemberRib>();
            if (rib != null)
            {
                rib.Type = Member1DType.Rib;
            }
        }
    }
}
