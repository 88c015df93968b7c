/*
 * Same shape as the simple calculator, but the caller chooses the calculation code. It creates a
 * native calculator on the base's document, forwards calls with strings converted to ANSI memory,
 * and closes and deletes the calculator on disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public unsafe class WrapperCalculator : WrapperCalculatorBase
{
	/// <summary>
	/// Native calculator this object owns; it is set to null once released, so a second Dispose
	/// does nothing to it.
	/// </summary>
	private HosterCalculator* m_calculator;

	public WrapperCalculator(Calculation.Code code) : base(code)
	{
		m_calculator = Module1.CreateCalculator(m_document);
	}

	private unsafe void ReleaseCalculator()
	{
		HosterCalculator* ptr = m_calculator;
		if (ptr != null)
		{
			// Closing goes through CxxlibCreateClose here, before the memory is deleted.
			Module1.CxxlibCreateClose(ptr);
			Module1.delete(ptr, 24ul);
		}
		m_calculator = null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool SaveTestDataModelWithOneExtreme(string path, string extremeName)
	{
		HosterCalculator* ptr = m_calculator;
		sbyte* ptr2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
		sbyte* extremeName2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(extremeName);
		bool result = Module1.SaveTestDataModelWithOneExtreme(ptr, ptr2, extremeName2);
		// GC.KeepAlive holds this object alive past the native call, so a finalizer-triggered
		// Dispose cannot delete the calculator mid-call.
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool ConvertInternalForcesToDCESystem(string path)
	{
		sbyte* path2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
		bool result = Module1.ConvertInternalForcesToDCESystem(m_calculator, path2);
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool CreateDocument(string modelPath, string resultsPath, Calculation.Type documentType, [MarshalAs(UnmanagedType.U1)] bool extendedReport, string stringSetup)
	{
		HosterDocument* document = m_document;
		sbyte* modelPath2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(modelPath);
		sbyte* resultsPath2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(resultsPath);
		sbyte* stringSetup2 = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(stringSetup);
		// Unlike the simple calculator, this builds the document through Module1.CreateDocument.
		bool result = Module1.CreateDocument(document, modelPath2, resultsPath2, documentType, extendedReport, stringSetup2);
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
