using System;
using System.Collections.Generic;
using System.Linq;

namespace ExternalResultsAPI
{
	public partial class CXEP_ResultType
	{
		/// <summary>
		/// A result type of no FEM result.
		/// </summary>
		public unsafe CXEP_ResultType() : this(Module1.CreateResultType())
		{
		}

		public unsafe CXEP_ResultType(CEP_ResultType* pType)
		{
			m_pspType = Module1.CreateResultTypeRef(pType);
		}

		public unsafe int GetFemResultType() => Module1.GetFemResultType(Module1.GetResultTypeFromRef(m_pspType));

		public unsafe Guid GetID() => Module1.GetResultTypeID(Module1.GetResultTypeFromRef(m_pspType));

		public unsafe string GetResultName() => Module1.GetResultName(Module1.GetResultTypeFromRef(m_pspType));

		public unsafe int GetMagnitudesCount() => Module1.GetMagnitudeNames(Module1.GetResultTypeFromRef(m_pspType)).Length;

		public unsafe string GetMagnitudeName(int index) => Module1.GetMagnitudeNames(Module1.GetResultTypeFromRef(m_pspType))[index];

		/// <summary>
		/// 0 for a value held as a number, 1 for one held as text (see eValueType).
		/// </summary>
		public unsafe int GetMagnitudeValueType(int index) => Module1.GetMagnitudeValueType(Module1.GetResultTypeFromRef(m_pspType), index);

		/// <summary>
		/// The magnitude of the same meaning in the result type it is read from (each magnitude is its own here).
		/// </summary>
		public int GetConnectedMagnitude(int index) => index;

		public unsafe bool IsFEMResult() => Module1.GetFemResultType(Module1.GetResultTypeFromRef(m_pspType)) > 0;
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

		public unsafe void SetEntityType(uint value) => Module1.SetEntityType(Module1.GetKeyEntity(m_pResultKey), value);

		public unsafe void SetEntityID(uint value) => Module1.SetEntityID(Module1.GetKeyEntity(m_pResultKey), value);

		/// <summary>
		/// The case is an entity kind (3 is a load case) and its number.
		/// </summary>
		public unsafe void SetCase(int caseType, uint caseNumber) => Module1.SetCase(m_pResultKey, (uint)caseType, caseNumber);

		public unsafe CXEP_ResultType GetResultType() => new CXEP_ResultType(Module1.GetKeyResultType(m_pResultKey));

		public unsafe Guid GetResultTypeID() => Module1.GetResultTypeID(Module1.GetKeyResultType(m_pResultKey));

		public unsafe void SetResultType(Guid resultTypeId) => Module1.SetKeyResultType(m_pResultKey, resultTypeId);

		public unsafe string GetTextOutput() => Module1.GetKeyText(m_pResultKey);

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
		/// <summary>
		/// A result with no key and no values.
		/// </summary>
		public unsafe CXEP_Result() : this(Module1.CreateEmptyResult())
		{
		}

		public unsafe double GetValue(uint nMagnitude, uint nIndex) => Module1.GetValue(m_pResult, nMagnitude, nIndex);

		public unsafe int GetSectionCount() => (int)Module1.GetSectionCount(m_pResult);

		public unsafe int GetMeshElementCount() => (int)Module1.GetMeshElementCount(m_pResult);

		public unsafe string GetValueStr(uint nMagnitude, uint nIndex) => Module1.GetValueStr(m_pResult, nMagnitude, nIndex);

		/// <summary>
		/// Returns 1 when the value was written, 0 for a magnitude or index outside the result.
		/// </summary>
		public unsafe int SetValue(uint nMagnitude, uint nIndex, double value) => Module1.SetValue(m_pResult, nMagnitude, nIndex, value);

		public unsafe int SetValueStr(uint nMagnitude, uint nIndex, string value) => Module1.SetValueStr(m_pResult, nMagnitude, nIndex, value);

		public unsafe string GetMagnitudeName(uint nMagnitude) => Module1.GetMagnitudeName(m_pResult, nMagnitude);

		public unsafe CXEP_ResultType GetResultType() => new CXEP_ResultType(Module1.GetResultType(m_pResult));

		/// <summary>
		/// The first and last layer that hold values of the magnitude; false when none does.
		/// </summary>
		public unsafe bool FindMinMaxLayers(uint nMagnitude, ref int layerMin, ref int layerMax) =>
			Module1.FindMinMaxLayers(m_pResult, nMagnitude, ref layerMin, ref layerMax);

		/// <summary>
		/// The result as a text table: its key, then the magnitude names and one line per section, element or node.
		/// </summary>
		public unsafe string GetTextOutput() => Module1.GetTextOutput(m_pResult);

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
			CreateDictionaryFromMap(Module1.GetLoadCaseMap(Module1.GetModelDocument(m_pAPI)));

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

		private unsafe Dictionary<uint, string> CreateDictionaryFromMap(CEP_NameMap* pMap) => Module1.MapEntries(pMap).ToDictionary(p => p.Key, p => p.Value);

		private unsafe Dictionary<uint, uint> CreateDictionaryFromMap(CEP_IdMap* pMap) => Module1.MapEntries(pMap).ToDictionary(p => p.Key, p => p.Value);

		private unsafe Dictionary<string, uint> CreateDictionaryFromMap(CEP_LoadCaseMap* pMap) => Module1.MapEntries(pMap).ToDictionary(p => p.Key, p => p.Value);
	}
}
