/*
 * Converts a point load on a node toward Tortetra in the context pass by handing it to
 * LoadAngleConverter.ToTortetra. The element pass is inherited from the base fixer, which returns
 * true without doing any work.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    public class CStructuralPointActionOnNodeFixerToTortetra : CFixerToTortetraIHasGeomReferenceOnStructuralPointConnection
    {
        public unsafe override bool FixSourceWithContext(FixersTortetraContext* context,
                                                         FixWithSourceElemContext source)
        {
            NordevanStructuralPointActionOnNode nordevanPointLoad = null;
            // The load is not null-checked, so the context must hold a
            // NordevanStructuralPointActionOnNode.
            nordevanPointLoad = source.GetItem<NordevanStructuralPointActionOnNode>();
            LoadAngleConverter.ToTortetra(context, nordevanPointLoad);

            // Returns true whatever the converter did.
            return true;
        }
    }
}
