/*
 * Each entry point turns a native handle into the engine calculator behind it and forwards the
 * call, converting ANSI string pointers to managed strings along the way. A document handle is
 * created around a new calculator for one code. Calculator handles share that document, so all of
 * them reach the same calculator.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DceEngine;

/// <summary>
/// The wrapper's native entry points, here forwarding to the engine stand-in (stubs/DceEngine):
/// every native object is a handle to the engine's calculator of one wrapper.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Reads a zero-terminated ANSI string at the pointer. A null pointer gives null.
	/// </summary>
	private static string Text(sbyte* text) => Marshal.PtrToStringAnsi((System.IntPtr)text);

	private static DceCalculator Engine(void* block) => DceHost.Get<DceCalculator>(block);

	/// <summary>
	/// The name of the Calculation.Code value, such as "EC23", selects the code the engine
	/// calculator works with.
	/// </summary>
	internal static HosterDocument* CreateHosterDocument(Calculation.Code code) => DceHost.Create<HosterDocument>(new DceCalculator(code.ToString()));

	/// <summary>
	/// The new handle shares the document's block, so Engine resolves it to the same calculator.
	/// </summary>
	internal static HosterCalculator* CreateCalculator(HosterDocument* document) => DceHost.Share<HosterCalculator>(document);

	internal static SimpleHosterCalculator* CreateSimpleCalculator(HosterDocument* document) => DceHost.Share<SimpleHosterCalculator>(document);

	internal static void CxxlibCreateClose(void* calculator) => DceHost.Close(calculator);

	internal static void CxxlibCreateClosing(SimpleHosterCalculator* calculator) => DceHost.Close(calculator);

	internal static void delete(void* block, ulong size) => DceHost.Free(block);

	internal static bool ExecuteCalculation(HosterDocument* document, string path, IEnumerable<string> checks, double theta, string setup) =>
		Engine(document).Execute(path, checks, theta, setup);

	/// <summary>
	/// A handle that resolves to no calculator gives an empty string instead of null.
	/// </summary>
	internal static string GetLog(HosterDocument* document) => Engine(document)?.Log ?? string.Empty;

	internal static string GetDocumentPath(HosterDocument* document) => Engine(document)?.DocumentPath ?? string.Empty;

	internal static bool SaveSetup(string path, bool isUpdate, int annexCode) => DceSetup.Save(path, isUpdate, annexCode);

	internal static bool SaveTestDataModelWithOneExtreme(void* calculator, sbyte* path, sbyte* extremeName) =>
		Engine(calculator).SaveTestDataModelWithOneExtreme(Text(path), Text(extremeName));

	internal static bool ConvertInternalForcesToDCESystem(void* calculator, sbyte* path) =>
		Engine(calculator).ConvertInternalForcesToDCESystem(Text(path));

	/// <summary>
	/// The report type reaches the engine as its enum name, for example Calculation.Type.Deflection
	/// as "Deflection".
	/// </summary>
	internal static bool CreateDocument(HosterDocument* document, sbyte* modelPath, sbyte* resultsPath, Calculation.Type documentType, bool extendedReport, sbyte* setup) =>
		Engine(document).CreateDocument(Text(modelPath), Text(resultsPath), documentType.ToString(), extendedReport, Text(setup));

	/// <summary>
	/// Same call as CreateDocument, with the same arguments.
	/// </summary>
	internal static bool CreateSimpleDocument(HosterDocument* document, sbyte* modelPath, sbyte* resultsPath, Calculation.Type documentType, bool extendedReport, sbyte* setup) =>
		CreateDocument(document, modelPath, resultsPath, documentType, extendedReport, setup);
}
