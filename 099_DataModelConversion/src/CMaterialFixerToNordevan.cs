/*
 * A fixer subclass whose FixWithSourceElem override has an empty body, so a call leaves the source
 * element and the target context untouched.
 */
using DataModelConversion.ConversionUtils.AdmChange;

namespace DataModelConversion
{
    public class CMaterialFixerToNordevan : CFixerToNordevan
    {
        //--------------------------------------------------------------------------------
        public override unsafe void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            // Nothing to do, yet
        }
        //--------------------------------------------------------------------------------
    }
}
