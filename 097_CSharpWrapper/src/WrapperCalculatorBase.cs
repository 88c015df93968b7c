/*
 * Creates a native document handle for a code in its constructor and releases it once, through
 * Dispose or the finalizer. Every call reaches the engine through Module1 with that handle, and
 * each code's calculator supplies the abstract members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// Managed owner of the engine's report provider: runs checks on a model file, reads back the
/// log and the path of the last document, and writes setup files. The calculator itself is held
/// by the derived wrapper.
/// </summary>
public abstract unsafe class WrapperCalculatorBase : IDisposable
{
	protected HosterDocument* m_document;

	protected WrapperCalculatorBase(Calculation.Code code)
	{
		m_document = Module1.CreateHosterDocument(code);
	}

	/// <summary>
	/// Releases the native handle when Dispose was never called.
	/// </summary>
	~WrapperCalculatorBase()
	{
		Dispose(false);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool ExecuteCalculation(string path, List<Calculation.Type> calculationTypes, double theta,
		bool flexureDesign, bool shearDesign, bool torsionDesign, bool crackWidthDesign, bool detailingRulesInDesign,
		bool brittleFailureDesign, bool normalStress, bool principalStress, bool momentResultant,
		bool shortTermStiffness, bool longTermStiffness, string stringSetup)
	{
		// Each check type goes to the engine by its enum name, for example Calculation.Type.Shear
		// as "Shear".
		bool result = Module1.ExecuteCalculation(m_document, path, calculationTypes.Select(t => t.ToString()), theta, stringSetup);
		// Keeps this object alive until the native call returns, so the finalizer cannot free
		// m_document while it is still in use.
		GC.KeepAlive(this);
		return result;
	}

	public string GetLog() => Module1.GetLog(m_document);

	public string GetDocumentPath() => Module1.GetDocumentPath(m_document);

	[return: MarshalAs(UnmanagedType.U1)]
	public bool SaveSetup(string path, bool isUpdate, int annexCode) => Module1.SaveSetup(path, isUpdate, annexCode);

	[return: MarshalAs(UnmanagedType.U1)]
	public abstract bool SaveTestDataModelWithOneExtreme(string path, string extremeName);

	[return: MarshalAs(UnmanagedType.U1)]
	public abstract bool ConvertInternalForcesToDCESystem(string path);

	[return: MarshalAs(UnmanagedType.U1)]
	public abstract bool CreateDocument(string modelPath, string resultsPath, Calculation.Type documentType, bool extendedReport, string stringSetup);

	protected virtual void Dispose(bool disposing)
	{
		HosterDocument* document = m_document;
		if (document != null)
		{
			// The handle is closed before its block is freed.
			Module1.CxxlibCreateClose(document);
			Module1.delete(document, 24ul);
		}
		// Nulling the handle makes a second Dispose, or a later finalizer run, do nothing.
		m_document = null;
	}

	public void Dispose()
	{
		Dispose(true);
		// After an explicit dispose the finalizer is skipped, because the handle is already
		// released.
		GC.SuppressFinalize(this);
	}
}
