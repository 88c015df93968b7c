/*
 * Loads calculated results for a ResultKey. LoadResult first adjusts the result type, then asks
 * the model to run the calculation, then fills the key's engine object with internal ids resolved
 * from the Structure, and finally asks the engine for the result. The engine wrapper and the model
 * come from the internal constructor and are shared by every call. An element or case type that is
 * not handled is logged through the model and resolves to id 0. Dispose releases the engine
 * wrapper once and then sets the field to null.
 */
using System;
using System.Runtime.InteropServices;

using Results64Enums;
using ExternalResultsAPI;

using TORTETRA.OpenAPI.StructureModelDefinition;

namespace TORTETRA.OpenAPI.Results
{
    [Guid("E2A97DAA-78B5-4731-A58E-8B4D3747A661")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ResultsAPI : IDisposable
    {
        #region Private fields

        private CXEP_SimpleResultsAPI EP_ResultsApi;
        private Structure Model;

        /// <summary>
        /// Guards Dispose so that a second call does nothing and the engine wrapper is disposed
        /// only once.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Constructors

        internal ResultsAPI(CXEP_SimpleResultsAPI ep_ResultsAPI, Structure model)
        {
            EP_ResultsApi = ep_ResultsAPI;
            Model = model;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing is false, only the flag is set and the engine wrapper is left untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    EP_ResultsApi.Dispose();
                    EP_ResultsApi = null;
                }
                disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// The order matters. The type is adjusted before RunCalculation, so the calculation and
        /// the load see the same type. For example, belveNixStress for a combination becomes
        /// eResultTypeSlabStress in both. The caller's key object is changed in place. The load is
        /// attempted whatever RunCalculation returns, and null comes back when the engine returns
        /// null.
        /// </summary>
        public Result LoadResult(ResultKey Key)
        {
            ModifyResultTypeForRequest(ref Key);

            Model.RunCalculation(Key);

            CXEP_ResultKey epKey = ConvertKey(Key);
            CXEP_Result epResult = EP_ResultsApi.LoadResult(epKey);

            if (epResult == null)
            {
                return null;
            }

            return new Result(epResult);
        }

        /// <summary>
        /// Resolves ids the same way as LoadResult, but does not adjust the type or run a
        /// calculation.
        /// </summary>
        internal Result CreateNewResult(ResultKey Key)
        {
            CXEP_ResultKey epKey = ConvertKey(Key);
            CXEP_Result epResult = EP_ResultsApi.CreateNewResult(epKey);

            if (epResult == null)
            {
                return null;
            }

            return new Result(epResult);
        }

        public Point3D GetMeshElementPosition(Result result, int Element)
        {
            // Element is cast to uint. The engine's point is copied coordinate by coordinate into
            // a new Point3D.
            CXEP_Point3D newPoint = EP_ResultsApi.GetMeshElementPosition(result.GetEP_Result(), (uint)Element);

            return new Point3D(newPoint.GetX(), newPoint.GetY(), newPoint.GetZ());
        }

        #region Additional methods

        /// <summary>
        /// Convert API GUIDs to internal IDs.
        /// </summary>
        private CXEP_ResultKey ConvertKey(ResultKey Key)
        {
            // This is the key's own engine object, so converting also changes the ResultKey that
            // was passed in.
            CXEP_ResultKey epKey = Key.GetEP_Key();

            uint internalID = GetElementDsId(Key.EntityType, Key.EntityName);
            epKey.SetEntityID(internalID);

            uint caseID = GetCaseDsId(Key.CaseType, Key.CaseId);
            // The case type goes in as its integer next to the resolved id. RibRecalculationType
            // is written here because ResultKey only derives it and never stores it in the engine
            // key.
            epKey.SetCase((int)Key.CaseType, caseID);
            epKey.SetRibRecalculationType((int)Key.RibRecalculationType);

            return epKey;
        }

        private uint GetElementDsId(eDsElementType elementType, String elementName)
        {
            // Stays 0 when the type is not handled. After the error is logged, the engine receives
            // 0 as the entity id.
            uint dsId = 0;

            switch (elementType)
            {
                case eDsElementType.eDsElementType_Beam:
                    dsId = (uint)Model.FindBeamDsId(elementName);
                    break;
                case eDsElementType.eDsElementType_Slab:
                    dsId = (uint)Model.FindSlabDsId(elementName);
                    break;
                case eDsElementType.eDsElementType_Node:
                    dsId = (uint)Model.FindNodeDsId(elementName);
                    break;
                case eDsElementType.eDsElementType_LineSupportLine:
                    dsId = (uint)Model.FindLineSupportLineDsId(elementName);
                    break;
                case eDsElementType.eDsElementType_PointSupportPoint:
                    dsId = (uint)Model.FindPointSupportPointDsId(elementName);
                    break;
                case eDsElementType.eDsElementType_LineSupportSurface:
                    dsId = (uint)Model.FindLineSupportSurfaceDsId(elementName);
                    break;
                default:
                    Model.LogError(string.Format("Error in ResultsAPI.GetElementDsId! Unknown elementType - {0}", elementType));
                    break;
            }

            return dsId;
        }

        private uint GetCaseDsId(eDsElementType caseType, ApiGuid caseId)
        {
            // Same rule as GetElementDsId: an unhandled case type, for example
            // eDsElementType_Node, logs an error and yields 0.
            uint dsId = 0;

            switch (caseType)
            {
                case eDsElementType.eDsElementType_LoadCase:

                    dsId = (uint)(Model).FindLoadCaseDsId(caseId);
                    break;

                case eDsElementType.eDsElementType_NonlinearCombination:

                    dsId = (uint)(Model).FindNonlinearCombinationDsId(caseId);
                    break;

                case eDsElementType.eDsElementType_Combination:

                    dsId = (uint)(Model).FindCombinationDsId(caseId);
                    break;

                case eDsElementType.eDsElementType_Class:

                    dsId = (uint)(Model).FindClassDsId(caseId);
                    break;

                default:
                    Model.LogError(string.Format("Error in ResultsAPI.GetCaseDsId! Unknown load case elementType - {0}", caseType));
                    break;
            }

            return dsId;
        }

        /// <summary>
        /// Slab stress results requested for other than a load case use the slab stress result type.
        /// </summary>        
        private void ModifyResultTypeForRequest(ref ResultKey key)
        {
            // Only belveNixStress with a non-load-case type is changed. For example, stress for a
            // combination is requested as eResultTypeSlabStress.
            switch (key.ResultType)
            {
                case eResultType.belveNixStress:

                    if (key.CaseType != eDsElementType.eDsElementType_LoadCase)
                    {
                        key.ResultType = eResultType.eResultTypeSlabStress;
                    }

                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
