/*
 * Reads internal force and deformation results for curve members and curve member ribs. A shared
 * base class supplies what both element kinds need: it saves collected results as beam results and
 * maps the two 1D result types to their magnitude readers. It also copies header data such as
 * member name, load group and load name onto each result. Both concrete readers request results
 * the same way, with a three-dimensional spatial layout at local nodal points, and the registry
 * picks between them by element type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace DataModelConversion
{
   
    /// <summary>
    /// This class contains basic functionality to work with 1D results
    /// </summary>
    public abstract class CResultReaderToNordevan1D: CResultReaderToNordevanBase
    {
    }

    public abstract partial class CStructuralCurveMemberResultReaderToNordevanBase : CResultReaderToNordevan1D
    {
        /// <summary>
        /// Stores all collected results on the element as beam results. addResults comes from the
        /// export setting for adding results to existing ones.
        /// </summary>
        protected override void SaveResults(List<NordevanResultBase> storage, INordevanObject nordevanElem, [MarshalAs(UnmanagedType.U1)] bool addResults)
        {
            m_help.SaveBeamResults(storage, nordevanElem, addResults);
            GC.KeepAlive(this);
        }

        protected override unsafe INordevanMagnitude ReadMagnitude(Results64Enums.eResultType resultType, CEP_Result* rapiResult, uint sectionCounter)
        {
            INordevanMagnitude Magnitude1D;

            // Only the two 1D result types have magnitude readers. Node displacements or any other
            // type throw ArgumentOutOfRangeException.
            switch (resultType)
            {
                case Results64Enums.eResultType.eRT_Deformation_1D:
                    {
                        Magnitude1D = this.ReadDeformationMagnitude1D(rapiResult,sectionCounter);
                        break;
                    }
                case Results64Enums.eResultType.eRT_InternalForce_1D:
                    {
                        Magnitude1D = this.ReadInternalForcesMagnitude1D(rapiResult, sectionCounter);
                        break;
                    }
                default:
                    throw new System.ArgumentOutOfRangeException("Invalid argument");
            }

            return Magnitude1D;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool ReadGeneralProperty(Results64Enums.eDsElementType nType, NordevanResultBase resultsGeneral, INordevanObject nordevanElem, ResultExportDataTortetraToNordevan context)
        {
            // A result that is not 1D yields false and is left unchanged.
            var resultGeneral = resultsGeneral as NordevanResult1DBase;
            if(resultGeneral == null)
            {
                return false;
            }
            
            // Curve members also copy their local coordinate system rotation, type and X, Y and Z
            // vectors onto the result.
            var structuralCurveMember = nordevanElem as NordevanStructuralCurveMember;
            if (structuralCurveMember != null)
            {
                resultGeneral.MemberName = structuralCurveMember.Name;
                resultGeneral.LoadGroup = ReadLoadGroup((int)nType);
                resultGeneral.LoadTypeName = context.LoadItem.Name;
                resultGeneral.LCSRotation = structuralCurveMember.LCSRotation;
                resultGeneral.LCSType = structuralCurveMember.LCSType;
                resultGeneral.LcsX = structuralCurveMember.LCSVectX;
                resultGeneral.LcsY = structuralCurveMember.LCSVectY;
                resultGeneral.LcsZ = structuralCurveMember.LCSVectZ;
                
            }

            // Ribs get only the name, load group and load name. If the element is neither type,
            // the result stays untouched, yet true is still returned.
            var structuralCurveMemberRib = nordevanElem as NordevanStructuralCurveMemberRib;

            if (structuralCurveMemberRib != null)
            {
                resultGeneral.MemberName = structuralCurveMemberRib.Name;
                resultGeneral.LoadGroup = ReadLoadGroup((int)nType);
                resultGeneral.LoadTypeName = context.LoadItem.Name;
            }


            GC.KeepAlive(this);
            return true;
        }
    }
    /// <summary>
    /// For structural curve member results reading
    /// </summary>
    public partial class CStructuralCurveMemberResultReaderToNordevan : CStructuralCurveMemberResultReaderToNordevanBase
    {
        protected override unsafe NordevanResultBase ReadInternalForces1D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            NordevanResultBase beamResult;
            // A new internal forces object is created on every call, so each load starts from a
            // fresh result.
            beamResult = this.ReadResults1D(context, pTortetraElem, nordevanElem, Results64Enums.eDimension.eD_3_Spatial,
                Results64Enums.eResultType.eRT_InternalForce_1D, Results64Enums.eRibRecalculationType.eRRT_LocalNodalPoints, new NordevanInternalForces1D());

            return beamResult;
        }
        protected override unsafe NordevanResultBase ReadDeformation1D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            NordevanResultBase beamResult;
            // Same request as for internal forces, but for deformation. A null return makes
            // ReadResultType skip this load.
            beamResult = this.ReadResults1D(context, pTortetraElem, nordevanElem, Results64Enums.eDimension.eD_3_Spatial,
            Results64Enums.eResultType.eRT_Deformation_1D, Results64Enums.eRibRecalculationType.eRRT_LocalNodalPoints, new NordevanDeformation1D());

            return beamResult;
        }
    }

    public partial class CStructuralCurveMemberRibResultReaderToNordevan : CStructuralCurveMemberResultReaderToNordevanBase
    {
        protected override unsafe NordevanResultBase ReadInternalForces1D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            NordevanResultBase beamResult;
            // Identical request to the curve member reader. The rib-specific behaviour comes from
            // ReadGeneralProperty, which copies only name, load group and load name for ribs.
            beamResult = this.ReadResults1D(context, pTortetraElem, nordevanElem, Results64Enums.eDimension.eD_3_Spatial,
                Results64Enums.eResultType.eRT_InternalForce_1D, Results64Enums.eRibRecalculationType.eRRT_LocalNodalPoints, new NordevanInternalForces1D());

            return beamResult;
        }
        protected override unsafe NordevanResultBase ReadDeformation1D(ResultExportDataTortetraToNordevan context, IEP_DsElement* pTortetraElem, INordevanObject nordevanElem)
        {
            NordevanResultBase beamResult;
            // Deformations for ribs are requested exactly as for curve members.
            beamResult = this.ReadResults1D(context, pTortetraElem, nordevanElem, Results64Enums.eDimension.eD_3_Spatial,
            Results64Enums.eResultType.eRT_Deformation_1D, Results64Enums.eRibRecalculationType.eRRT_LocalNodalPoints, new NordevanDeformation1D());

            return beamResult;
        }
    }
}
