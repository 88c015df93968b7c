/*
 * Builds the result of deleting a set of items from a data server. Null input comes back as None
 * with nothing deleted, and an empty set comes back as Ok. Any other set is handed to an overload
 * that takes the item list.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.NordevanData;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DataModelConversion
{
    public partial class CAdmDelete
    {
        //--------------------------------------------------------------------
        public CAdmDelete()
        { }
        //--------------------------------------------------------------------
        public AdmDeleteModelResult DeleteObjectsInNordevanDs(ulong pTortetraDsTarget, NordevanDataServer dataForDelete)
        {
            // Default result reports None with every input item listed as not deleted.
            AdmDeleteModelResult result = new AdmDeleteModelResult();
            result.Status = AdmChangeStatus.None;
            result.NotDeletedElements = dataForDelete;

            // With null input, NotDeletedElements stays null and Status stays None.
            if (dataForDelete == null)
            {
                return result;
            }

            if (dataForDelete.IsEmpty())
            {
                result.Status = AdmChangeStatus.Ok;
                return result;
            }

            // Passes the target and the items from GetAllItems to the overload, and that call's
            // result replaces the default one.
            return this.DeleteObjectsInNordevanDs(pTortetraDsTarget, dataForDelete.GetAllItems());
        }
        //--------------------------------------------------------------------
    }
}
