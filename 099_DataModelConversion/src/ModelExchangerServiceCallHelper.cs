/*
 * Static pass-through calls: an update from a Nordevan model into a native data server, and reads
 * of elements, loads and result availability through a TortetraDataServerDataReader. Each method
 * forwards its arguments unchanged and returns the callee's result.
 */
using System;
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.NordevanData;

namespace DataModelConversion
{
    public partial class ModelExchangerServiceCallHelper
    {
        /// <summary>
        /// The private constructor stops instances from being created outside the class.
        /// </summary>
        private ModelExchangerServiceCallHelper()
        { }
        //--------------------------------------------------------------------
        public static unsafe AdmUpdateResultNordevanToTortetra AdmUpdate(AdmModelExchangeContex exchangeContext, DataModelDataAccess.NordevanModel source, void* dataServer)
        {
            AdmUpdateResultNordevanToTortetra result = null;
            NordevanToTortaRia update = null;

            result = null;

            // A fresh NordevanToTortaRia is created for each call and dropped afterwards.
            update = new NordevanToTortaRia();
            result = update.Update(exchangeContext,source,dataServer);

            return result;
        }
        //--------------------------------------------------------------------
        public static NordevanDataServer GetDataServerForElements(TortetraDataServerDataReader reader, ulong dataServer, params Guid[] guids)
        {
            // Passes null as the second argument; with no guids, params supplies an empty array
            // rather than null.
            var result = reader.Read(dataServer, null, guids);
            return result;
        }
        //--------------------------------------------------------------------
        public static NordevanDataServer ReadLoadElements(TortetraDataServerDataReader reader, ulong dataServer)
        {
            var result = reader.ReadLoad(dataServer);
            return result;
        }
        //--------------------------------------------------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool AreFEMResults(TortetraDataServerDataReader reader, ulong dataServer)
        {
            // The MarshalAs attribute returns the bool to native callers as one byte.
            var result = reader.AreFEMResults(dataServer);
            return result;
        }
        //--------------------------------------------------------------------
    }
}
