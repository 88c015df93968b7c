/*
 * Runs regression tests against a calculation: a source (.CLS) file is compiled if needed, and the
 * compiled (.CLC) file is loaded into a shared TMasterCLC and its dialog. Each TTest then has its
 * inputs pushed into that calculation, which is calculated or drawn. The results are compared with
 * the expected values, the compiled run, sample graphics and collision checks, and everything is
 * written to the test's own log. RunTest and RunMultiTest temporarily switch on the calculation
 * context's extended info and XML output node and always restore them afterwards. Pass or fail is
 * taken from TTest.TestResult, which goes false once an error is traced.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Equations4;
using ControlsLibrary;
using Parser;

namespace CalcEditor
{
	public class TTestExecutor
	{
		/// <summary>
		/// Static, so it is shared by every executor; the file-based constructor only creates one
		/// when none exists yet.
		/// </summary>
		public static TCalcEditor CalcEditor;
		public TDialog Dialog;

		public TMasterCLC MasterCLC = new TMasterCLC();
		public List<TTest> Tests = new List<TTest>();

		public string FileName = "";    //the source file (.CLS)
		public string CLC = "";         //the compiled file (.CLC)

		public TLog TestsLog = new TLog();
						
		/// <summary>
		/// Used for command-line style runs: the executor gets its own MasterCLC and TDialog, and
		/// Initialize must be called before any test is run.
		/// </summary>
		public TTestExecutor(string _FileName)
		{
			if (CalcEditor == null)
			{
				CalcEditor = new TCalcEditor();
			}
			FileName = _FileName;
			// The compiled file always sits beside the source with a .CLC extension, which is also
			// where Compile saves it.
			CLC = Path.ChangeExtension(FileName, ".CLC");
			Dialog = new TDialog();
			Dialog.MasterCLC = MasterCLC;
		}

		/// <summary>
		/// Reuses the editor's already-loaded calculation and main dialog, so tests run against
		/// what is open in the editor instead of a file.
		/// </summary>
		public TTestExecutor(TCalcEditor _CalcEditor)
		{
			CalcEditor = _CalcEditor;
			MasterCLC = CalcEditor.MasterCLC;

			//use the main dialog and its eventual custom controls
			Dialog = CalcEditor.DialogBuilder.MainDialog;
		}

		public void Initialize()
		{
			//Load the calc source file
			if (Path.GetExtension(FileName).ToUpper() == ".CLS")
			{
				// Only .CLS sources are compiled; any other extension is expected to already be a
				// compiled .CLC file at the same path.
				if (!Compile(FileName))
				{
					throw new InvalidOperationException("Source file '" + FileName + "' could not be compiled.");
				}
			}

			//Load the compiled calc
			TLoadContext Context = new TLoadContext(MasterCLC);
			Context.BR = new BinaryReader(File.OpenRead(CLC));
			// The stream order is fixed: a version integer first, then the calculation, then the
			// dialog. Both loaders read from the same context, so this order must match how the
			// file was saved.
			Context.Version = Context.BR.ReadInt32();

			MasterCLC.FileName = CLC;
			MasterCLC.ParentCalc.LoadFromStream(Context);
			Dialog.LoadFromStream(Context, true);
			Context.BR.Close();
		}

		public IEnumerable<TTest> ReadTestIOFile(string FileIO)
		{
			TTestCollection TestCollection = new TTestCollection(FileIO);

			Tests.AddRange(TestCollection.Tests);

			return TestCollection.Tests;
		}

		public bool RunTests(List<TTest> Tests)
		{
			bool Res = true;
			foreach (TTest Test in Tests)
			{
				try
				{
					// The &= keeps the overall result false once any single test fails, while the
					// loop still runs the rest.
					Res &= RunTest(Test);
					// Skipped if RunTest throws, so in that case the test's lines are not copied
					// into TestsLog.
					TestsLog.Lines.AddRange(Test.GeneratedLog.Lines);
				}
				catch (Exception ex)
				{
					Test.GeneratedLog.TraceRuntimeError(ex.Message);
					Res = false;
				}
			}
			return Res;
		}

		public bool RunTest(TTest Test)
		{
			// Saved so the finally block can restore the caller's setting even when the test
			// throws.
			bool OldExtendedInfo = MasterCLC.Context.ExtendedInfo;
			MasterCLC.Context.ExtendedInfo = true;

			//Create output xml
			XmlDocument XmlDoc = new XmlDocument();
			// A fresh root per test collects the XML the calculation writes; it is compared with
			// the sample output in LogGraphicalTest.
			MasterCLC.Context.XmlOutputNode = XmlDoc.AppendChild(XmlDoc.CreateElement("Root"));

			try
			{
				//Clear Errors
				Test.Clear();

				Test.GeneratedLog.TraceInfo("Test: " + Test.Description + " {");
				Test.GeneratedLog.Indent();

				//Load Inputs from file
				LoadInput(Test);

				//Calculate
				if (Test.IsGraphical)
				{
					// Graphical tests draw a single layout, while data tests only calculate, in
					// the language selected by LangCode.
					MasterCLC.Draw(Test.Layout, MasterCLC.GetLanguageIndex(Test.LangCode));
				}
				else
				{
					MasterCLC.Calculate(MasterCLC.GetLanguageIndex(Test.LangCode ?? ""));
				}

				//Import the Sample results
				Test.GeneratedMF = MasterCLC.Context.MF.GetMF(1f);
				Test.GeneratedXMLOutput = MasterCLC.Context.XmlOutput;
				Test.GeneratedTrace = MasterCLC.Context.Trace.ToString(eTraceDetail.errors);

				foreach (TRuntimeError RE in MasterCLC.Context.Trace.RuntimeErrors)
				{
					Test.Errors.Add("RuntimeError: " + RE.Message);
				}

				//Start logging

				//Input Assignment
				LogInputs(Test);

				//Results
				LogNumericResults(Test);
				// The compiled comparison is run only when the calculation holds a compiled form.
				if (MasterCLC.IsCompiled) LogCompiledResults(Test);

				//MF, XML, Trace
				if (Test.IsGraphical)
				{
					LogGraphicalTest(Test);
				}

				//Collision
				if (Test.DetectCollisions)
				{
					CollisionDetection(Test);
				}

				LogWarnings(Test);	//all warnings, trace, syntactic and semantic
				LogErrors(Test);	//trace errors: runtime, syntactic, semantic

				// TestResult at this point reflects every error traced by the steps above.
				Test.GeneratedLog.TraceInfo((Test.TestResult ? "" : "ERROR: ") + "Test \"" + Test.Description + "\" " + (Test.TestResult ? "PASSED." : "FAILED!"));

				Test.GeneratedLog.Unindent();
				Test.GeneratedLog.TraceInfo("}");

			}
			catch (Exception ex)
			{
				Test.TraceError(ex.Message);
			}
			finally
			{
				// Set even on failure, so callers can tell a test has been attempted.
				Test.IsCalculated = true;

				MasterCLC.Context.ExtendedInfo = OldExtendedInfo;
				MasterCLC.Context.XmlOutputNode = null;
			}
			return Test.TestResult;
		}

		/// <summary>
		/// Draws every active layout with the same inputs and collects each layout's XML output
		/// under its own Layout element, identified by index and first name. It returns null if
		/// anything throws, with the message traced on the test.
		/// </summary>
		public XmlDocument RunMultiTest(TTest Test, string LangCode)
		{
			bool OldExtendedInfo = MasterCLC.Context.ExtendedInfo;
			MasterCLC.Context.ExtendedInfo = true;

			try
			{
				Test.Clear();

				//Draw every active layout into its own output node
				XmlDocument XmlDoc = new XmlDocument();
				XmlNode RootNode = XmlDoc.AppendChild(XmlDoc.CreateElement("Root"));
				for (int l = 0; l < MasterCLC.ParentCalc.Layouts.Count; l++)
				{
					if (MasterCLC.ParentCalc.Layouts[l].Active)
					{
						XmlElement LayoutNode = RootNode.AppendChild(XmlDoc.CreateElement("Layout")) as XmlElement;
						LayoutNode.SetAttribute("Index", l.ToString());
						LayoutNode.SetAttribute("Name", MasterCLC.ParentCalc.Layouts[l].Name[0]);
						MasterCLC.Context.XmlOutputNode = LayoutNode;

						// Inputs are reloaded before each layout, so drawing one layout cannot
						// leave changed values for the next.
						LoadInput(Test);
						MasterCLC.Draw(l, MasterCLC.GetLanguageIndex(LangCode));
					}
				}
				return XmlDoc;
			}
			catch (Exception ex)
			{
				Test.TraceError(ex.Message);
				return null;
			}
			finally
			{
				MasterCLC.Context.ExtendedInfo = OldExtendedInfo;
				MasterCLC.Context.XmlOutputNode = null;
			}
		}

		internal void LoadInput(TTest Test)
		{
			if (Test.IO != null)
			{
				// Legacy tests carry a whole IO set that replaces the calculation's IO; this still
				// works but adds a warning.
				MasterCLC.IO = Test.IO;
				Test.Warnings.Add("TestIO format is obsolete. Please update test in DesignForms Builder.");
			}

			foreach (TVariable Var in MasterCLC.ParentCalc.Variables.Values)
			{
				object o;
				// Only variables that have an entry in Test.Inputs are assigned; the others keep
				// their current values.
				if (Test.Inputs.TryGetValue(Var.Name, out o))
				{
					MasterCLC[Var] = o;
					// The compiled calculation gets the same inputs, so LogCompiledResults
					// compares both runs on identical data.
					if (MasterCLC.IsCompiled)
						MasterCLC.CompiledCLC[Var.Name] = o;
				}
			}

			if (Test.DialogNode != null)
			{
				// Loading values into the dialog touches Windows Forms controls, so the call is
				// marshalled to the dialog's UI thread when the test runs on another thread.
				if (Dialog.InvokeRequired)
				{
					Dialog.Invoke(new System.Action(() => Dialog.LoadValuesFromXML(Test.DialogNode, true)));
				}
				else
				{
					Dialog.LoadValuesFromXML(Test.DialogNode, true);
				}
			}
		}

		private void LogInputs(TTest Test)
		{
			Test.GeneratedLog.TraceInfo("IO: {");
			Test.GeneratedLog.Indent();
			// Sorted by key so the logs of different runs can be compared line by line.
			foreach (var KeyValue in MasterCLC.IO.OrderBy(KV => KV.Key))
			{
				Test.GeneratedLog.TraceInfo(KeyValue.Key + "=" + KeyValue.Value);
			}
			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");

			Test.GeneratedLog.TraceInfo("Variable values (Initial -> Final): {");
			Test.GeneratedLog.Indent();

			foreach (TVariable Var in MasterCLC.ParentCalc.Variables.Values)
			{
				object o;
				if (Test.Inputs.TryGetValue(Var.Name, out o))
				{
					// The value is shown as given in the test and then as it is after calculation.
					Test.GeneratedLog.TraceInfo(Var.Name + ": " + o + "  ->  " + MasterCLC[Var]);
				}
				else if (!Test.Results.ContainsKey(Var.Name))
				{
					// A missing input is reported only for number and text variables that
					// are also not expected results.
					if (IsValueType(Var))
						Test.TraceWarning("Missing input value for variable '" + Var.Name + "'.");
				}
			}
			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");
		}

		private void LogNumericResults(TTest Test)
		{
			//Data Tests
			Test.GeneratedLog.TraceInfo("Numeric results (Calculated ?= Expected): {");
			Test.GeneratedLog.Indent();
			// Each result variable must have an expected value. A mismatch under CF.Compare is an
			// error, while a missing expectation is only a warning.
			foreach (TVariable Var in MasterCLC.ParentCalc.Results.ResultVariables)
			{
				object SampleValue;
				if (Test.Results.TryGetValue(Var.Name, out SampleValue))
				{
					//Find the expected result in the list of results
					//Compare the results
					if (CF.Compare(MasterCLC[Var], SampleValue) == 0)
					{
						Test.GeneratedLog.TraceInfo(Var.Name + ": " + MasterCLC[Var] + " == " + SampleValue);
					}
					else
					{
						Test.TraceError(Var.Name + ": " + MasterCLC[Var] + " != " + SampleValue);
					}
				}
				else
				{
					Test.TraceWarning("Missing result value for variable '" + Var.Name + "'.");
				}
			}

			// The reverse check: every expected result must still exist and still be a result
			// variable, judged case-insensitively by an ESA_ID starting with RESULT.
			foreach (var v in Test.Results)
			{
				TVariable Var;
				if (MasterCLC.ParentCalc.Variables.TryGetValue(v.Key, out Var))
				{
					if (!Var.ESA_ID.ToUpper().StartsWith("RESULT."))
					{
						Test.TraceError("Variable '" + Var.Name + "' is no longer the result variable!");
					}
				}
				else
				{
					Test.TraceError("Variable '" + v.Key + "' is missing!");  //Result variable is missing!
				}
			}
			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");
		}

		private void LogCompiledResults(TTest Test)
		{
			int i = 0;
			//Try to compile and calculate immediate code
			Test.GeneratedLog.TraceInfo("Results of compiled calculation (Standard ?= Compiled): {");
			Test.GeneratedLog.Indent();
			try
			{
				// Values come back in the same order as ResultVariables, which is why a running
				// index pairs them.
				object[] Values = MasterCLC.RunCompiled();
				foreach (TVariable Var in MasterCLC.ParentCalc.Results.ResultVariables)
				{
					if (CF.Compare(MasterCLC[Var], Values[i], 4.0) == 0)
					{
						Test.GeneratedLog.TraceInfo(Var.Name + ": " + CF.ObjectToString(MasterCLC[Var], default(eOpType)) + " == " + CF.ObjectToString(Values[i], default(eOpType)));
					}
					else
					{
						Test.TraceError(Var.Name + ": " + CF.ObjectToString(MasterCLC[Var], default(eOpType)) + " != " + CF.ObjectToString(Values[i], default(eOpType)));
					}
					i++;
				}
			}
			catch (TNotCompiledException ex)
			{
				Test.GeneratedLog.TraceInfo(ex.Message);
			}
			catch (Exception ex)
			{
				Test.TraceError(ex.Message);
			}
			finally
			{
				Test.GeneratedLog.Unindent();
				Test.GeneratedLog.TraceInfo("}");
			}
		}

		private void LogGraphicalTest(TTest Test)
		{
			double CorrelCoef;
			int DifferentPixels;
			CompareBMPs(MetaFiles.ConvertToBMP(Test.SampleMF), MetaFiles.ConvertToBMP(Test.GeneratedMF), out CorrelCoef, out DifferentPixels);
			// Both thresholds must hold for the images to count as equal.
			bool Equal = (CorrelCoef > MinCorrel) && (DifferentPixels < MaxDifferentPixels);

			Test.GeneratedLog.TraceInfo("Graphical output: {");
			Test.GeneratedLog.Indent();

			if (Test.SampleXMLOutput == Test.GeneratedXMLOutput)
			{
				Test.GeneratedLog.TraceInfo("XML output serialization is OK.");
			}
			else
			{
				Test.TraceError("XML serialization is different.");
			}

			// The coefficient is the share of identical bytes, so it must exceed 0.999 to pass.
			if (CorrelCoef > MinCorrel)
			{
				Test.GeneratedLog.TraceInfo("Correlation coef. = " + CorrelCoef.ToString("0.0000"));
			}
			else
			{
				Test.TraceError("Correlation coef. = " + CorrelCoef.ToString("0.0000"));
			}

			if (DifferentPixels < MaxDifferentPixels)
			{
				Test.GeneratedLog.TraceInfo("Different pixels = " + DifferentPixels.ToString());
			}
			else
			{
				Test.TraceError("Different pixels = " + DifferentPixels.ToString());
			}

			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");
		}

		private void CollisionDetection(TTest Test)
		{
			Test.GeneratedLog.TraceInfo("Collision detection {");
			Test.GeneratedLog.Indent();
			foreach (TLanguage Lang in MasterCLC.ParentCalc.Header.Languages.Values)
			{
				// Returns one list of overlapping rectangles per layout; any layout with at least
				// one collision makes the test fail.
				List<RectangleF>[] Collision = MasterCLC.DetectCollisions(MasterCLC.GetLanguageIndex(Lang.Code));
				Test.GeneratedLog.TraceInfo("Language: " + Lang.Code);
				for (int l = 0; l < Collision.Length; l++)
				{
					string s = "  Layout " + l.ToString() + ": " + Collision[l].Count.ToString() + " collision(s)";
					if (Collision[l].Count == 0)
						Test.GeneratedLog.TraceInfo(s);
					else
						Test.TraceError(s);
				}
			}
			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");
		}

		private void LogWarnings(TTest Test)
		{
			Test.GeneratedLog.TraceInfo("Warnings: {");
			Test.GeneratedLog.Indent();
			foreach (string Warning in Test.Warnings)
			{
				Test.GeneratedLog.TraceInfo(Warning);
			}
			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");
		}

		private void LogErrors(TTest Test)
		{
			Test.GeneratedLog.TraceInfo("Errors: {");
			Test.GeneratedLog.Indent();
			foreach (string Err in Test.Errors)
			{
				Test.GeneratedLog.TraceInfo(Err);
			}
			Test.GeneratedLog.Unindent();
			Test.GeneratedLog.TraceInfo("}");
		}

		/// <summary>
		/// Loads the source into the shared editor and compiles it. On success it saves the .CLC
		/// beside the source, which is the file Initialize then opens; on failure every compiler
		/// error goes to TestsLog and false is returned.
		/// </summary>
		private bool Compile(string CLS)
		{
			CalcEditor.LoadCLS(CLS, null);
			List<TError> Errors = CalcEditor.Compile(false, false);
			if (Errors.Count == 0)
			{
				CalcEditor.FileName = Path.ChangeExtension(CLS, ".CLC");
				CalcEditor.SaveCLC(false);
				TestsLog.TraceInfo("Compilation finished successfully");
				return true;
			}
			else
			{
				TestsLog.TraceRuntimeError(Errors.Count.ToString() + " error(s) occured in source file:");
				foreach (TError Err in Errors)
				{
					TestsLog.TraceRuntimeError("  " + Err.Message);
				}
				return false;
			}
		}

		/// <summary>
		/// Pass thresholds used by LogGraphicalTest: correlation must be above this value and the
		/// different-pixel count below MaxDifferentPixels.
		/// </summary>
		static double MinCorrel = 0.999;
		static double MaxDifferentPixels = 100.0;

		/// <summary>
		/// Compares raw pixel bytes. If either bitmap is null the coefficient is 0, and if size or
		/// pixel format differ it is -1, so in both cases the correlation check fails. Example: a
		/// 100x100 image at 32 bits has pixelSize 4 and nbBytes 40000; if 800 bytes differ,
		/// DifferentPixels = 200 and CorrelCoef = 39200 / 40000 = 0.98.
		/// </summary>
		private void CompareBMPs(Bitmap BMP1, Bitmap BMP2, out double CorrelCoef, out int DifferentPixels)
		{
			if (BMP1 == null || BMP2 == null)
			{
				CorrelCoef = 0;
				DifferentPixels = 0;
				return;
			}

			if (!BMP1.Size.Equals(BMP2.Size) || !BMP1.PixelFormat.Equals(BMP2.PixelFormat))
			{
				CorrelCoef = -1;
				DifferentPixels = 0;
				return;
			}

			// Get the number of bytes per pixel
			int pixelSize = Image.GetPixelFormatSize(BMP1.PixelFormat) / 8;

			// Get the total number of bytes in the image
			int nbBytes = BMP1.Width * BMP1.Height * pixelSize;

			// Create byte arrays to hold the pixel data of both images
			byte[] Pixels1 = new byte[nbBytes];
			byte[] Pixels2 = new byte[nbBytes];

			// Get the pixel data of both images
			BitmapData BmpData1 = BMP1.LockBits(new Rectangle(0, 0, BMP1.Width, BMP1.Height), ImageLockMode.ReadOnly, BMP1.PixelFormat);
			BitmapData BmpData2 = BMP2.LockBits(new Rectangle(0, 0, BMP2.Width, BMP2.Height), ImageLockMode.ReadOnly, BMP2.PixelFormat);

			Marshal.Copy(BmpData1.Scan0, Pixels1, 0, nbBytes);
			Marshal.Copy(BmpData2.Scan0, Pixels2, 0, nbBytes);

			int Total = 0;

			for (int i = 0; i <= nbBytes - 1; i++)
			{
				if (Pixels1[i] != Pixels2[i])
					Total++;
			}

			BMP1.UnlockBits(BmpData1);
			BMP2.UnlockBits(BmpData2);

			// Counts differing bytes divided by bytes per pixel, so this is a byte-based estimate
			// rather than a count of distinct pixels.
			DifferentPixels = Total / pixelSize;
			CorrelCoef = ((double)(nbBytes - Total)) / ((double)nbBytes);
		}

		/// <summary>
		/// Only number and text variables are reported by LogInputs when their input is missing.
		/// </summary>
		private bool IsValueType(TVariable V)
		{
			return V.VariableType == eOpType.otNumeric || V.VariableType == eOpType.otString;
		}
	}
}
