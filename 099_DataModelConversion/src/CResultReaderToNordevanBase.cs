/*
 * Base class for per-element result readers that pull analysis results from the native data server
 * and store them on the matching element. ReadAndSaveResults is the entry point and calls
 * ReadResultInternal for each of three result kinds enabled in the export settings.
 * ReadResultInternal filters the load items, asks ReadResultType for results per load and appends
 * them to a shared list. After all three kinds, the list goes to SaveResults. Derived readers
 * override the virtual Read hooks for the kinds they support, and the base versions return null,
 * so an unsupported kind adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.Results;
using DataModelConversionNative;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using ModelExchanger.Shared.Models.Enums;

namespace DataModelConversion
{
    /// <summary>
    /// base class readers implement properly reading results in s order. One reader for one element type
    /// </summary>
    public abstract partial class CResultReaderToNordevanBase : IDisposable
    {
        /// <summary>
        /// Native reader owned by this instance. It starts null and is released and reset to null
        /// in DisposeUnmanaged.
        /// </summary>
        private unsafe CMagnitudeReader* m_magnitudeReader;
        private bool m_disposed;
        /// <summary>
        /// Shared helper that derived readers use to convert and save results.
        /// </summary>
        protected ResultHelpTortetraToNordevan m_help;
        protected abstract void SaveResults(List<NordevanResultBase> storage, INordevanObject nordevanElem, [MarshalAs(UnmanagedType.U1)] bool addResults);
       
        public unsafe CResultReaderToNordevanBase()
        {
            m_magnitudeReader = null;
            m_disposed = false;
            m_help = new ResultHelpTortetraToNordevan();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths release the native reader. Only the managed path, with disposing true,
            // also marks the instance as disposed.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }
        private void DisposeManaged()
        {
            DisposeUnmanaged();
            m_disposed = true;
        }
        private unsafe void DisposeUnmanaged()
        {
            // The null check, plus clearing the pointer afterwards, means a second call does
            // nothing.
            if (this.m_magnitudeReader != null)
            {
                Module1.ResetMagnitudeReader(m_magnitudeReader);
                Module1.delete(m_magnitudeReader, 48);
            }
            m_magnitudeReader = null;
        }
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the native reader has already been released.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Read results in order: internal forces, deformations, node displacements
        /// </summary>
        public virtual unsafe List<NordevanResultBase> ReadAndSaveResults(ResultExportContextTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            var storage = new List<NordevanResultBase>();
            // A null native element or target object yields an empty list, and SaveResults is not
            // called.
            if (pTortetraElem == null || nordevanElem == null)
            {
                return storage;
            }
            var loadItems = context.ExportConfiguaration.LoadsForExport.GetAllItems();
            // With no loads chosen for export there is nothing to read, so again nothing is saved.
            if (!loadItems.Any())
            {
                GC.KeepAlive(this);
                return storage;
            }
            var settings = context.ExportConfiguaration.ExportSetting.Results;
            // Each call returns at once when its setting is off. For example, with only
            // deformations enabled, the first and third calls add nothing and the list holds only
            // deformation results.
            ReadResultInternal(settings.OneD.CanExportInternalForces, Results64Enums.eResultType.eRT_InternalForce_1D, ResultType.InternalForces, loadItems, storage, context, pTortetraElem, nordevanElem);
            ReadResultInternal(settings.OneD.CanExportDeformations, Results64Enums.eResultType.eRT_Deformation_1D, ResultType.Deformations, loadItems, storage, context, pTortetraElem, nordevanElem);
            ReadResultInternal(settings.ZeroD.CanExportNodeDisplacement, Results64Enums.eResultType.eRT_NodeDisplacements, ResultType.NodalDeformation, loadItems, storage, context, pTortetraElem, nordevanElem);
            // Saving happens once for the whole list, even when it is empty, and the flag is
            // passed on for the helper to decide how to combine with existing results.
            SaveResults(storage, nordevanElem, settings.CanAddResultsToExisting);
            GC.KeepAlive(this);
            return storage;
        }

        /// <summary>
        /// These default hooks return null, which ReadResultType reports as no result, so the load
        /// is skipped.
        /// </summary>
        protected virtual unsafe NordevanResultBase ReadInternalForces1D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            NordevanResultBase result1 = null;
            return result1;
        }
        protected virtual unsafe List<NordevanResultBase> ReadNodeDisplacement0D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            List<NordevanResultBase> resultList = null;
            return resultList;
        }
        protected virtual unsafe NordevanResultBase ReadDeformation1D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            NordevanResultBase result1 = null;
            return result1;
        }
        protected virtual unsafe INordevanMagnitude ReadMagnitude(Results64Enums.eResultType resultType, CEP_Result* rapiResult, uint sectionCounter)
        {
            INordevanMagnitude magnitude = null;
            return magnitude;
        }

        protected virtual unsafe string ReadMagnitudeExtremeUniversal(Results64Enums.eResultType resultType, CEP_Result.SLayerID* layer, [MarshalAs(UnmanagedType.U1)] bool isDangerousCoumbination, int counter)
        {
            string layerExtreme = null;
            layerExtreme = null;
            // Under a dangerous combination the counter itself becomes the key, so counter 2 gives
            // "2". Otherwise ReadMagnitudeExtreme is used, and a null from it becomes "default",
            // which is what the base version always yields.
            if (isDangerousCoumbination)
            {
                layerExtreme = $"{counter}";
            }
            else
            {
                layerExtreme = ReadMagnitudeExtreme(resultType, layer);
            }
            if (layerExtreme == null)
            {
                layerExtreme = "default";
            }

            GC.KeepAlive(this);
            return layerExtreme;
        }
        protected virtual unsafe string ReadMagnitudeExtreme(Results64Enums.eResultType resultType, CEP_Result.SLayerID* layer)
        {
            string magnitude = null;
            return magnitude;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual bool ReadGeneralProperty(Results64Enums.eDsElementType nType, NordevanResultBase resultsGeneral, INordevanObject nordevanElem, ResultExportDataTortetraToNordevan context)
        {
            bool success = false;
            return success;
        }

        protected unsafe void ReadResultInternal([MarshalAs(UnmanagedType.U1)] bool validity, Results64Enums.eResultType resultType, ResultType resultTypeAdm, IList<INordevanDataServerItem> loadItems, List<NordevanResultBase> storage, ResultExportContextTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {

            ResultExportDataTortetraToNordevan contextData = null;
            ExportLoadElement settings = null;
            List<NordevanResultBase> readedResults = null;
            readedResults = null;
            if (!validity)
            {
                return;
            }

            contextData = new ResultExportDataTortetraToNordevan();
            contextData.TortetraResultContext = context;
            contextData.ReadDangerousCombinations = context.ExportConfiguaration.ExportSetting.Results.CanExportDangerousCombinations;

            // When the settings list no per-load entries, every load item is read without
            // filtering.
            bool settingsForLoadsExists = context.ExportConfiguaration.ExportSetting.Results.Loads.Any();
            
            foreach (var item in loadItems)
            {
                if (settingsForLoadsExists)
                {
                    // A load with no entry in the settings is skipped.
                    settings = context.ExportConfiguaration.ExportSetting.Results.IsLoadForExportElement(item.UniqueId);
                    if (settings == null)
                    {
                        continue;
                    }
                    // Select results for export based only in the AC values of load itself
                    // i.e calculated results are not considered in the generic base class implemenation
                    // Derived class may implement this differently
                    bool isSelected = settings.ResultType.IsSelected(resultTypeAdm);

                    // Skips the load if the result type is not selected for it, or if it is
                    // selected but marked as calculated. For example, a load with deformations
                    // selected and calculated yields no deformation read.
                    if (!isSelected || (isSelected && settings.ResultType.IsCalculated(resultTypeAdm)))
                    {
                        continue;
                    }
                }
               
                // The same context object is reused for every load; only LoadItem changes between
                // iterations.
                contextData.LoadItem = item;
                readedResults = ReadResultType(resultType, contextData, pTortetraElem, nordevanElem);
                // A null list skips the load, and null entries inside a list are dropped as well.
                if (readedResults == null)
                {
                    continue;
                }
                foreach (var result in readedResults)
                {
                    if (result == null)
                    {
                        continue;
                    }

                    storage.Add(result);
                }
            }
            GC.KeepAlive(this);
        }
        protected unsafe List<NordevanResultBase> ReadResultType(Results64Enums.eResultType resultType, ResultExportDataTortetraToNordevan contextData, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            List<NordevanResultBase> results = null;
            NordevanResultBase result1 = null;
            results = null;
            result1 = null;
            // Unknown result types throw ArgumentOutOfRangeException. The three handled types map
            // to one list-returning hook and two single-result hooks.
            switch (resultType)
            {
                case Results64Enums.eResultType.eRT_NodeDisplacements:
                    results = ReadNodeDisplacement0D(contextData, pTortetraElem, nordevanElem);
                    break;
                case Results64Enums.eResultType.eRT_Deformation_1D:
                    result1 = ReadDeformation1D(contextData, pTortetraElem, nordevanElem);
                    break;
                case Results64Enums.eResultType.eRT_InternalForce_1D:
                    result1 = ReadInternalForces1D(contextData, pTortetraElem, nordevanElem);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Invalid argument");
            }
            // Null only when the hook produced nothing at all.
            if (result1 == null && results == null)
            {
                return null;
            }

            // A list from the 0D hook is returned as it is, while a single 1D result is wrapped in
            // a new one-element list.
            if (results != null)
            {
                return results;
            }

            results = new List<NordevanResultBase>();
            results.Add(result1);

            GC.KeepAlive(this);
            return results;
        }

    }
    
}
