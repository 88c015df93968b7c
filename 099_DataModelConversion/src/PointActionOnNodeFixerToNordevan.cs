/*
 * Converts point loads on nodes toward Nordevan. The element-pass overload is empty so the source
 * element can be created. The context overload fetches the NordevanStructuralPointActionOnNode
 * from the target and passes it with the shared context to LoadAngleConverter.ToNordevan.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace DataModelConversion
{
    public class PointActionOnNodeFixerToNordevan : CFixerToNordevan
    {
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            // Nothing to do. LoadAngleConverter will pull out work.
            // Needed to let CFixerFileToNordevan.InitializeStackFromSource() create the pSource element.
        }

        public unsafe override void FixWithSourceElem(FixersTortetraContext* context,
                                                      FixWithSourceElemContext target)
        {
            NordevanStructuralPointActionOnNode nordevanPointLoad = null;
            const string message = "Target can not be null";
            // The guard checks the fetched load against null before the converter receives it,
            // using the message for the failure case.
            nordevanPointLoad =
                GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanStructuralPointActionOnNode>(),
                                                               message);

            // Works through the context and the load; nothing is returned.
            LoadAngleConverter.ToNordevan(context, nordevanPointLoad);
        }
    }
}
