using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    /// <summary>
    /// Base class for point-referencing import fixers that need the target element created but do
    /// their work later with the context.
    /// </summary>
    public class CFixerToTortetraIHasGeomReferenceOnStructuralPointConnection : CFixerToTortetra
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // Do nothing. Work is done in FixSourceWithContext().
            // Needed to let CFixerFileToTortetra.InitializeStackFromSource() create the pTarget element.
            return true;
        }
    }
}
