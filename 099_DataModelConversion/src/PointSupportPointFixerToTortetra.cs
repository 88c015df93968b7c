/*
 * Passes point supports through to Tortetra unchanged, returning true for each element.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    public class PointSupportPointFixerToTortetra : CFixerToTortetra
    {
        /// <summary>
        /// Returning true flags this fixer as depending on nodes.
        /// </summary>
        public override bool IsNodeDependencyFixer() => true;

        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // The data server takes the object's properties as they are.
            return true;
        }
    }
}
