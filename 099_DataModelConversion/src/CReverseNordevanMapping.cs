/*
 * Converts data-server content into a Nordevan model, one element type at a time. Map consumes a
 * queue of types in the given dependency order and skips any type the export configuration
 * excludes. Each remaining type is processed into a shared processing cache, and the loop stops at
 * the first export exception recorded there. After the loop, fixers run over every cached material
 * against m_pDS, and the cached objects become the result model, with exchange messages and
 * project information attached. The selection map held in m_selection answers the container and
 * element membership queries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Export;
using DataModelConversion.ConversionUtils.Utils;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelConversion
{
    public partial class CReverseNordevanMapping : IDisposable
    {
        // Constructors/Destructors

        #region Constructors/Destructors

        //---------------------------------------------------------------
        private void OnDispose()
        {
            // Runs only from Dispose(true), yet DisposeInternal still receives false.
            this.DisposeInternal(false);
        }
        //---------------------------------------------------------------

        #endregion //Constructors/Destructors

        // Fields

        #region Fields

        //---------------------------------------------------------------
        private bool disposed;
		//----------------------------------------------------------------
		private unsafe DataModelConversionNative.sDsItemMap* m_selection;
		//----------------------------------------------------------------
		private unsafe IEP_DsHandler* m_pDS;
		//----------------------------------------------------------------
		private unsafe nordevanMap.CINordevanPropertyHandler* m_nordevanPropertyHandler;
		//----------------------------------------------------------------
		private unsafe CGeoMakerProxy* m_nordevanGeoMakerProxy;

		//----------------------------------------------------------------
		//----------------------------------------------------------------
		private ReflectionCache m_reflectionCache;
		//----------------------------------------------------------------

		#endregion //Fields

		// Methods

		#region Methods

		//------------------------------------------------------------------------------------
		public unsafe MappingResultExportTortetraToNordevan Map(ExportConfigurationTortetraToNordevan exportConfiguration, Queue<Type> dependencyTree)
		{
			ExportContextTortetraToNordevan exportContext = null;
			MappingResultExportTortetraToNordevan result;
			Type currentElementType = null;
			AdmModelExchangeInformation exchangeInformation = null;
			MappingResultExportTortetraToNordevan resultNordevan = null;
			INordevanObject processed = null;
			
			// Either null input yields a default result without touching the queue or the data
			// server.
			if (exportConfiguration == null || dependencyTree == null)
			{
				result = new MappingResultExportTortetraToNordevan();
			}
			else
			{
				// The context built here carries the configuration, the processing cache and the
				// fixers used by every later step.
				exportContext = this.PrepareExportContext(exportConfiguration);
				exchangeInformation = new AdmModelExchangeInformation();

				while (dependencyTree.Count > 0)
				{
					// Dequeue removes the type, so the caller's queue ends up empty unless the
					// loop breaks; after a break, the types not yet reached stay queued.
					currentElementType = dependencyTree.Dequeue();
					
					// Types excluded by the load-object and masonry-mode settings are skipped
					// without processing.
					if (!ExportHelpTortetraToNordevan.IsTypeValidForExport(exportContext.ExportConfiguaration.ExportLoadObjects, exportContext.ExportConfiguaration.ExportZenneliaMasonryMode, currentElementType))
						continue;
					
					this.ProcessType(exportContext, currentElementType, exchangeInformation);
					
					// A recorded exception ends the loop, but materials are still fixed and a
					// model is still built from whatever the cache holds.
					if (exportContext.NordevanProcessingCache.ExportException != null)
					{
						break;
					}
				}

				// Fixers run only on the materials the processed types put into UsedMaterials, and
				// only after all types are done.
				foreach (var tempVariable in exportContext.NordevanProcessingCache.UsedMaterials.Values)
				{
					processed = tempVariable;
					exportContext.Fixers.Fix(this.m_pDS, processed);
				}

				resultNordevan = exportContext.NordevanProcessingCache.CreateNordevanModelFromCache();
				resultNordevan.ExchangeInformation = exchangeInformation;

				var nordevanModel = resultNordevan.Model;
				// Project information is written into the model object already held by the result.
				ProjectInformationConverter.AddModelInfoToNordevan(this.m_pDS, nordevanModel);
				
				result = resultNordevan;
			}

			return result;
		}
		//----------------------------------------------------------------
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool IsContainerInSelection(_GUID* cppGuid)
		{
            // Delegates to Module1.IsItemMapGuidEmpty with the selection map, and returns that
            // call's answer unchanged.
            return Module1.IsItemMapGuidEmpty(m_selection, cppGuid);
		}
		//----------------------------------------------------------------
		[return: MarshalAs(UnmanagedType.U1)]
		protected unsafe bool IsElementInSelection(_GUID* type, int id)
		{
            return Module1.IsItemMapMatch(m_selection, type, id);
        }
		//----------------------------------------------------------------
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Dispose(false) does nothing here.
			if (disposing)
			{
				this.OnDispose();
            }
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		//----------------------------------------------------------------
		#endregion //Methods
	}
}
