/*
 * Contexts for exporting to Nordevan, built in three layers. The base class holds a pointer to a
 * native export context and releases it on Dispose. The middle class adds an export configuration.
 * The outer class builds the fixer repository and the processed cache, and disposes itself if
 * building the repository throws.
 */
using System;
using System.Runtime.ExceptionServices;
using DataModelConversion.ConversionUtils.Export;
using DataModelConversionNative;
namespace DataModelConversion
{
    public partial class ResultExportContextTortetra : IDisposable
    {
        /// <summary>
        /// The object starts with no native context and is not marked disposed.
        /// </summary>
        public unsafe ResultExportContextTortetra()
        {
            m_contextNative = null;
            m_disposed = false;
        }
 
        private void ReleaseResources()
        {
            ReleaseNativeContext();
            m_disposed = true;
        }

        /// <summary>
        /// This attribute lets the method handle corrupted-state exceptions on .NET Framework; the
        /// finalizer path (disposing false) releases the native context but does not set
        /// m_disposed.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            ReleaseResources();
            else
            ReleaseNativeContext();
        }
 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private unsafe DataModelConversionNative.ResultExportContextTortetraNative* m_contextNative;
        private bool m_disposed;
    }
    public class ResultExportContextTortetraToNordevan : ResultExportContextTortetra
    {
        public ExportConfigurationTortetraToNordevan ExportConfiguaration
        {
            get
            {
                return m_exportConfiguaration;
            }
            set
            {
                m_exportConfiguaration = value;
            }
        }
        /// <summary>
        /// A default configuration is created with every instance, and the setter can replace it,
        /// including with null.
        /// </summary>
        private ExportConfigurationTortetraToNordevan m_exportConfiguaration = new ExportConfigurationTortetraToNordevan();
    }
    public class ExportContextTortetraToNordevan : ResultExportContextTortetraToNordevan
    {
        public unsafe ExportContextTortetraToNordevan(CGeomUtils* utils)
        {
            m_nordevanProcessingCache = new NordevanProcessedCache();
            // The flag turns true only after the repository constructor returns, so if that
            // constructor throws, the finally block runs Dispose(true) before the exception leaves
            // this constructor.
            bool gcHandleMayBeActive = false;
            try
            {
                m_fixers = new CFixersToNordevanRepository(utils);
                gcHandleMayBeActive = true;
            }
            finally
            {
                if (!gcHandleMayBeActive)
                    Dispose(true);
            }
        }
        public CFixersToNordevanRepository Fixers
        {
            get
            {
                return m_fixers;
            }
        }
        public NordevanProcessedCache NordevanProcessingCache
        {
            get
            {
                return m_nordevanProcessingCache;
            }
        }
        private CFixersToNordevanRepository m_fixers;
        private NordevanProcessedCache m_nordevanProcessingCache;
    }
}
