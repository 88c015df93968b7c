using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion
{
    /// <summary>
    /// Rigid arms need no export fix; this override only exists so that the source element is
    /// created.
    /// </summary>
    public class RigidArmFixerToNordevan : CFixerToNordevan
    {
        /// <summary>
        /// Fix a model object.
        /// </summary>
        public unsafe override void FixWithSourceElem(IEP_DsHandler* pDs,
                                                      IEP_DsElement* pSource,
                                                      FixWithSourceElemContext target)
        {
            //Nothing to do. 
            //Needed to let CFixerFileToNordevan.InitializeStackFromSource() create the pSource element.
        }
    }
}
