/*
 * Owns a native simple calculator built at construction on the base's document. It forwards
 * model-saving, force-conversion and document-creation calls to native functions with
 * ANSI-converted string arguments, and frees the calculator before base disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public unsafe class SimpleWrapperCalculator : WrapperCalculatorBase
{
	/// <summary>
	/// Owned native pointer, set to null after ReleaseCalculator, so a repeated release skips the
	/// native calls.
	/// </summary>
	private SimpleHosterCalculator* m_calculator;

	public SimpleWrapperCalculator() : base(Calculation.Code.EN)
	{
		m_calculator = Module1.CreateSimpleCalculator(m_document);
	}

	private unsafe void ReleaseCalculator()
	{
		SimpleHosterCalculator* ptr = m_calculator;
		if (ptr != null)
		{
			// The native closing call runs before the memory is deleted, while the object is still
			// valid.
			Module1.CxxlibCreateClosing(ptr);
			Module1.delete(ptr, 24ul);
		}
		m_calculator = null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool ConvertInternalForcesToDCESystem(string path)
	{
		sbyte* path2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
		bool result = Module1.ConvertInternalForcesToDCESystem(m_calculator, path2);
		// Keeps the wrapper reachable until the native call returns, so finalization cannot
		// release m_calculator while native code is using it.
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool SaveTestDataModelWithOneExtreme(string path, string extremeName)
	{
		SimpleHosterCalculator* ptr = m_calculator;
		sbyte* ptr2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
		sbyte* extremeName2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(extremeName);
		bool result = Module1.SaveTestDataModelWithOneExtreme(ptr, ptr2, extremeName2);
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CreateDocument(string modelPath, string resultsPath, Calculation.Type documentType, [MarshalAs(UnmanagedType.U1)] bool extendedReport, string stringSetup)
	{
		// Document creation uses the base's document, not this class's calculator.
		HosterDocument* document = m_document;
		sbyte* modelPath2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(modelPath);
		sbyte* resultsPath2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(resultsPath);
		sbyte* stringSetup2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(stringSetup);
		bool result = Module1.CreateSimpleDocument(document, modelPath2, resultsPath2, documentType, extendedReport, stringSetup2);
		GC.KeepAlive(this);
		return result;
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		try
		{
			ReleaseCalculator();
		}
		finally
		{
			base.Dispose(disposing);
		}
	}
}
