/*
 * Passes internal nodes through to Tortetra unchanged, returning true for each element. By
 * returning true from IsNodeDependencyFixer, it marks itself as a node-dependency fixer.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    public class InternalNodeFixer : CFixerToTortetra
    {
        unsafe IUnknown* m_nameTool;
        unsafe CGeomUtils* m_utils;

        public override bool IsNodeDependencyFixer() => true;

        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // The data server takes the object's properties as they are.
            return true;
        }
    }
}
