/*
 * Supplies the material-specific strategy data objects used when creating and updating data-server
 * materials. Its fixer step makes no changes and always reports success.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelConversionNative;

namespace DataModelConversion
{
    
    public class CMaterialFixerToTortetra :CFixerToTortetra
    { 
        private NordevanDataServerMaterialRepository m_materialRepo;
        /// <summary>
        /// Each call returns a new instance, so callers never share strategy data.
        /// </summary>
        public override IUpdateStrategyData GetUpdateStrategyData()
        {
            IUpdateStrategyData data = new UpdateStrategyDataMaterial();
            return data;
        }
        public override ICreateStrategyData GetCreateStrategyData()
        {
            ICreateStrategyData data = new CreateStrategyDataMaterial();
            return data;
        }
        

        /// <summary>
        /// Returns true without touching pDs, pTarget or the source context.
        /// </summary>
        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // The data server takes the object's properties as they are.
            return true;
        }
    }
}
