/*
 * Wraps a native lookup on one element against the shared GUID cache passed in at construction.
 */
using System;
using System.Runtime.InteropServices;

namespace DataModelConversion
{
    public class TortetraReferenceRemover
    {
        private CTortetraGuidCache m_guidCacheTortetra;

        //--------------------------------------------------------------------
        public TortetraReferenceRemover(CTortetraGuidCache guidCache)
        {
            if (guidCache == null)
            {
                // Rejecting null here means m_guidCacheTortetra is never null in later calls.
                throw new ArgumentNullException();
            }

            m_guidCacheTortetra = guidCache;
        }
        //--------------------------------------------------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveDirectAmdModelReference(IEP_DsElement* pTortetraElement, IEP_DsHandler* pDS)
        {
            if (pTortetraElement == null || pDS == null)
            {
                // Null pointers give false without calling into native code.
                return false;
            }

            // The result is whatever Module1.TryGetElementValue returns for the element, the
            // handler and the cache's GuidCacheTortetra value.
            return Module1.TryGetElementValue(pTortetraElement, pDS, m_guidCacheTortetra.GuidCacheTortetra());
        }
        //--------------------------------------------------------------------
    }
}
