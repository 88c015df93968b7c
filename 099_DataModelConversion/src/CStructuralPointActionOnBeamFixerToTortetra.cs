using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    /// <summary>
    /// Import fixer for point loads on beams; like the node variant, it only converts the load
    /// angle using the context.
    /// </summary>
    public class CStructuralPointActionOnBeamFixerToTortetra : CFixerToTortetra
    {
        public unsafe override bool FixSourceWithContext(FixersTortetraContext* context,
                                                         FixWithSourceElemContext source)
        {
            NordevanStructuralPointActionOnBeam nordevanPointLoad = null;
            nordevanPointLoad = source.GetItem<NordevanStructuralPointActionOnBeam>();
            // nordevanPointLoad is passed on unchecked, so the context must hold a
            // NordevanStructuralPointActionOnBeam.
            LoadAngleConverter.ToTortetra(context, nordevanPointLoad);

            return true;
        }

        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // The data server takes the object's properties as they are.
            return true;
        }
    }
}
