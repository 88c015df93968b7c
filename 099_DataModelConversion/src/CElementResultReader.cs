/*
 * Holds the export configuration and dependency model used when reading element results back into
 * the target model. It also owns a result registry that is created together with the reader.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Infrastructure;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelConversion
{
    public class CElementResultReader
    {
        private DependencyNordevanModel m_dependencyModel;
        private ExportContextTortetraToNordevan m_exportContext;
        /// <summary>
        /// Construct result reader classes
        /// </summary>
        public CElementResultReader(ExportContextTortetraToNordevan exportConfiguration, DependencyNordevanModel DependencyModel)
        {
            this.m_dependencyModel = DependencyModel;
            this.m_exportContext = exportConfiguration;
        }
        /// <summary>
        /// Built when the instance is created, so its per-type readers exist before any element is
        /// read.
        /// </summary>
        private CResultsReaderToNordevan m_resultReader = new CResultsReaderToNordevan();
    }
}
