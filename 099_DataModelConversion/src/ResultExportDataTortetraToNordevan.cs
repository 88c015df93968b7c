/*
 * Carries the inputs for reading export results: a result context, the data server item to load,
 * and whether dangerous combinations are read. IsContextValid checks these before use.
 */
using DataModelConversionNative;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;

namespace DataModelConversion
{
    public class ResultExportDataTortetraToNordevan
    {
        public unsafe bool IsContextValid()
        {
            if (m_tortetraResultContext == null)
                return false;
            // The ternary only turns the condition into a bool: the result is true only when the
            // native context reports ready and a load item has been set.
            return ((((Module1.IsExportContextReady(m_tortetraResultContext.ContextNative())) && ((m_loadItem != null)))) ? (1) : (0)) != 0;
        }

        public ResultExportContextTortetra TortetraResultContext
        {
            get
            {
                return m_tortetraResultContext;
            }
            set
            {
                m_tortetraResultContext = value;
            }
        }
        public INordevanDataServerItem LoadItem
        {
            get
            {
                return m_loadItem;
            }
            set
            {
                m_loadItem = value;
            }
        }
        public bool ReadDangerousCombinations
        {
            get
            {
                return m_readDangerousCombinations;
            }
            set
            {
                m_readDangerousCombinations = value;
            }
        }

        /// <summary>
        /// Reading dangerous combinations is off unless a caller sets it.
        /// </summary>
        public ResultExportDataTortetraToNordevan()
        {
            m_readDangerousCombinations = false;
        }

        private ResultExportContextTortetra m_tortetraResultContext;
        private INordevanDataServerItem m_loadItem;
        private bool m_readDangerousCombinations;
    }
}
