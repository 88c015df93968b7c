using System.Collections.Generic;

namespace ExternalResultsAPI
{
	public partial class CXEP_ResultType
	{
		public unsafe CXEP_ResultType(CEP_ResultType* pType)
		{
			m_pspType = Module1.CreateResultTypeRef(pType);
		}
	}

	public partial class CXEP_DynamicResultType
	{
		private void ReleaseOnDispose() => ReleaseOnFinalize();

		private unsafe void ReleaseOnFinalize()
		{
			if (m_dynResultType != null)
				Module1.Release(m_dynResultType);
			m_dynResultType = null;
		}
	}

	public partial class FemResultKey
	{
		private void ReleaseOnDispose() => ReleaseOnFinalize();

		private unsafe void ReleaseOnFinalize()
		{
			if (m_pResultKey != null)
				Module1.Release(m_pResultKey);
			m_pResultKey = null;
		}
	}

	public partial class CXEP_ResultKey
	{
		public unsafe CXEP_ResultKey()
		{
			m_pResultKey = Module1.CreateResultKey();
		}

		public unsafe CXEP_ResultKey(CEP_ResultKey* pResultKey)
		{
			m_pResultKey = pResultKey;
		}

		public unsafe void SetEntityType(uint value) => Module1.SetEntityType(Module1.ayx(m_pResultKey), value);

		public unsafe void SetEntityID(uint value) => Module1.SetEntityID(Module1.ayx(m_pResultKey), value);

		/// <summary>
		/// The case is an entity kind (3 is a load case) and its number.
		/// </summary>
		public unsafe void SetCase(uint caseType, uint caseNumber) => Module1.SetCase(m_pResultKey, caseType, caseNumber);

		private void ReleaseOnDispose() => ReleaseOnFinalize();

		private unsafe void ReleaseOnFinalize()
		{
			if (m_pResultKey != null)
				Module1.Release(m_pResultKey);
			m_pResultKey = null;
		}
	}

	public partial class CXEP_Result
	{
		public unsafe double GetValue(uint nMagnitude, uint nIndex) => Module1.GetValue(m_pResult, nMagnitude, nIndex);

		public unsafe uint GetSectionCount() => Module1.GetSectionCount(m_pResult);

		public unsafe uint GetMeshElementCount() => Module1.GetMeshElementCount(m_pResult);

		private void ReleaseOnDispose() => ReleaseOnFinalize();

		private unsafe void ReleaseOnFinalize()
		{
			if (m_pResult != null)
				Module1.Release(m_pResult);
			m_pResult = null;
		}
	}

	public partial class CResultsAPIBind
	{
		public unsafe CResultsAPIBind()
		{
			m_pAPI = Module1.CreateResultsApi();
		}

		private unsafe void ReleaseOnFinalize()
		{
			if (m_pAPI != null)
				Module1.ReleaseResultsApi(m_pAPI);
			m_pAPI = null;
		}

		public unsafe bool Init(string strFolder, byte nProjectID, int nSolverType, int nModelType) =>
			Module1.InitResultsApi(m_pAPI, strFolder, nProjectID, nSolverType, nModelType);

		/// <summary>
		/// returns a dictionary of all load case names and numbers of the loaded model document
		/// </summary>
		public unsafe Dictionary<string, uint> GetLoadCasesDict() =>
			CreateDictionaryFromMap(Module1.GetLoadCaseMap(Module1.azi(m_pAPI)));

		/// <summary>
		/// Returns null when the results hold nothing for the key.
		/// </summary>
		public unsafe CXEP_Result LoadResult(CXEP_ResultKey resultKey, int nFlags)
		{
			CEP_Result* pResult = Module1.LoadResult(m_pAPI, resultKey.GetResultKey(), nFlags);
			return pResult == null ? null : new CXEP_Result(pResult);
		}

		public unsafe CXEP_Result CreateNewResult(CXEP_ResultKey resultKey) =>
			new CXEP_Result(Module1.CreateResult(m_pAPI, resultKey.GetResultKey()));

		public unsafe int SaveResult(CXEP_Result result) => Module1.SaveResult(m_pAPI, result.GetResult());

		/// <summary>
		/// Returns null for an element outside the result's mesh.
		/// </summary>
		public unsafe CXEP_Point3D GetMeshElementPosition(CXEP_Result cResult, uint nElement)
		{
			double x, y, z;
			return Module1.GetMeshElementPosition(m_pAPI, cResult.GetResult(), nElement, &x, &y, &z)
				? new CXEP_Point3D(x, y, z)
				: null;
		}

		private unsafe Dictionary<uint, string> CreateDictionaryFromMap(CEP_NameMap* pMap) => new Dictionary<uint, string>(Module1.MapEntries(pMap));

		private unsafe Dictionary<uint, uint> CreateDictionaryFromMap(CEP_IdMap* pMap) => new Dictionary<uint, uint>(Module1.MapEntries(pMap));

		private unsafe Dictionary<string, uint> CreateDictionaryFromMap(CEP_LoadCaseMap* pMap) => new Dictionary<string, uint>(Module1.MapEntries(pMap));
	}
}
