/*
 * Reads node displacement results for structural point connections and hands them on to be stored
 * on the element. The base reader drives the flow: for each load selected for export it asks
 * ReadNodeDisplacement0D for a list of results and gathers them. It then passes the whole list to
 * SaveResults, which stores them as point results through the shared helper. ReadMagnitude and
 * ReadGeneralProperty are the hooks for magnitude values and per-result header fields, and of the
 * magnitude types only node displacements are supported.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.Results;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace DataModelConversion
{
     /// <summary>
    /// This class contains basic functionality to work with 0D results
    /// </summary>
    public abstract class CResultReaderToNordevan0D : CResultReaderToNordevanBase
    {
    }

    /// <summary>
    /// For structural point connection results reading
    /// </summary>
    public partial class NordevanStructuralPointConnectionResultReaderToNordevan : CResultReaderToNordevan0D
    {
        protected override unsafe List<NordevanResultBase> ReadNodeDisplacement0D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            // Requests the six-component spatial dimension for all rib types, recalculated to the
            // global coordinate system. The factory lets the reader create a new displacement
            // object whenever it needs one.
            var structuralPointConnectionReadCollectionResults  =
                this.ReadResults0D(context, pTortetraElem, nordevanElem, Results64Enums.eDimension.eD_6_Spatial_XxyzPhiXPhiyPhiz, Results64Enums.eRibType.eRST_AllTypes,
                    Results64Enums.eResultType.eRT_NodeDisplacements, Results64Enums.eRibRecalculationType.eRRT_GlobalCoordinateSys,
                    new Func<NordevanDisplacementInNodes0D>(() => new NordevanDisplacementInNodes0D()));
            // The raw results are converted by the helper, and ReadResultType then passes the
            // converted list through unchanged.
            var structuralPointConnectionCollectionResult = m_help.ConvertNodeDisplacement(structuralPointConnectionReadCollectionResults);
            // Keeps this reader reachable until after the native-pointer work above has finished.
            GC.KeepAlive(this);
            return structuralPointConnectionCollectionResult;
        }

        protected override void SaveResults(List<NordevanResultBase> storage, INordevanObject nordevanElem, [MarshalAs(UnmanagedType.U1)] bool addResults)
        {
            m_help.SavePointResults(storage, nordevanElem, addResults);
            GC.KeepAlive(this);
        }

        protected override unsafe INordevanMagnitude ReadMagnitude(Results64Enums.eResultType resultType, CEP_Result* rapiResult, uint sectionCounter)
        {
            INordevanMagnitude Magnitude0D;

            // Node displacements are the only supported type. Any other result type throws
            // ArgumentOutOfRangeException, so callers must not ask this reader for 1D magnitudes.
            switch (resultType)
            {
                case Results64Enums.eResultType.eRT_NodeDisplacements:
                    {
                        Magnitude0D = this.ReadDeformationMagnitude0D(rapiResult, sectionCounter);
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException("Invalid argument");
            }

            return Magnitude0D;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool ReadGeneralProperty(Results64Enums.eDsElementType nType, NordevanResultBase resultsGeneral, INordevanObject nordevanElem, ResultExportDataTortetraToNordevan context)
        {
            // Returns false when the result is not a 0D result, leaving it unchanged. If the
            // element is not a point connection, the result is also left as it is, but true is
            // still returned.
            var resultGeneral = resultsGeneral as NordevanResult0DBase;
            if (resultGeneral == null)
            {
                return false;
            }
            var structuralPointConnection = nordevanElem as NordevanStructuralPointConnection;
            if(structuralPointConnection!= null)
            {
                resultGeneral.MemberName = structuralPointConnection.Name;
                resultGeneral.LoadGroup = ReadLoadGroup((int)nType);
                resultGeneral.LoadTypeName = context.LoadItem.Name;
                // The global system matches the global recalculation requested in
                // ReadNodeDisplacement0D.
                resultGeneral.CoordinateSystem = CoordinateSystem.Gcs;
            }

            GC.KeepAlive(this);
            return true;
        }
    }
}
