/*
 * Read-only wrapper over CXEP_ResultType that COM clients receive from Result.GetResultType. Each
 * method forwards unchanged, except GetID, which casts the engine's id to ApiGuid. Both
 * constructors are internal, so clients cannot create one themselves.
 */
using System.Runtime.InteropServices;

using ExternalResultsAPI;

namespace TORTETRA.OpenAPI.Results
{
    [Guid("28E02681-1778-45BA-91B0-282369792418")]
    [ClassInterface(ClassInterfaceType.AutoDual)]

    public class ResultType
    {
        #region Private fields
        private CXEP_ResultType EP_ResultType;
        #endregion

        #region Constructors
        internal ResultType()
        {
            EP_ResultType = new CXEP_ResultType();
        }

        internal ResultType(CXEP_ResultType ep_resultType)
        {
            EP_ResultType = ep_resultType;
        }
        #endregion

        public bool AreResultValuesOnlyDoubles()
        { return EP_ResultType.AreResultValuesOnlyDoubles(); }

        /// <summary>
        /// Index is passed as a plain int, unlike Result's magnitude methods, which cast to UInt32.
        /// </summary>
        public int GetConnectedMagnitude(int Index)
        { return EP_ResultType.GetConnectedMagnitude(Index); }

        public int GetFemResultType()
        { return EP_ResultType.GetFemResultType(); }

        public ApiGuid GetID()
        {

            return (ApiGuid)EP_ResultType.GetID();
        }

        public string GetMagnitudeName(int Index)
        { return EP_ResultType.GetMagnitudeName(Index); }

        public int GetMagnitudesCount()
        { return EP_ResultType.GetMagnitudesCount(); }

        public int GetMagnitudeValueType(int Index)
        { return EP_ResultType.GetMagnitudeValueType(Index); }

        public string GetResultName()
        { return EP_ResultType.GetResultName(); }

        public bool IsFEMResult()
        { return EP_ResultType.IsFEMResult(); }
    }
}
