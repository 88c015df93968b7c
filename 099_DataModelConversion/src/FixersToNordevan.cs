using DataModelConversion.ConversionUtils.AdmChange;

namespace DataModelConversion
{
    /// <summary>
    /// Fixer of the beams and ribs made from curve members of the data server.
    /// </summary>
    public class CStructuralCurveMemberBaseFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            // Nothing to do: the member is made from the element's properties.
        }
    }
}
