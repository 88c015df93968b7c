/*
 * A fixer subclass whose FixWithSourceElem has an empty body and whose export check rests only on
 * Module1.IsElementValid for the source element.
 */
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;

namespace DataModelConversion
{
    public partial class CStructuralLoadCombinationFixerToNordevan : CFixerToNordevan
    {
        private LoadCombinationFixer m_fixer;

        //--------------------------------------------------------------------------------
        public override unsafe void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }
        //--------------------------------------------------------------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool IsElementForExport(IEP_DsHandler* pDs, IEP_DsElement* pSource)
        {
            // Returns the native validity answer for pSource as a one-byte bool, as the MarshalAs
            // attribute sets.
            return Module1.IsElementValid(pSource);
        }
        //--------------------------------------------------------------------------------
    }
}
