/*
 * Compiles a dialog definition into a CLC file, loads it into a user project, runs one
 * calculation, and checks the scalar results and the five points of the generated stress–strain
 * diagram against fixed expected values. The compiled CLC file is deleted only after every
 * assertion has passed.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.IO;
using Compiler;
using User;
using System.Collections.Generic;
using System;
using Equations4;

namespace AutoTests
{
	[TestClass]
	public class TCustomLibraryTests
	{
		[TestMethod()]
		public void CustomLibraryTest1()
		{
			string ClsPath = SF.DataDir + @"\DialogTests\CustomLibrary.cls";
			string ClcPath = SF.TargetDir + @"CustomLibrary.CLC";

			// ClcPath appends the file name directly to TargetDir, so TargetDir ends with a
			// separator, and that last character is cut off before it is passed as -dir. A nonzero
			// return stops the test before any project is built.
			if (Compiler.Program.Main(new string[] { "-CS:1", $"-cls:{ClsPath}", $"-dir:{SF.TargetDir.Substring(0, SF.TargetDir.Length - 1)}" }) != 0)
				throw new Exception("Compiler failed!");
			var Project1 = new TProjectItem(new TUserProject(), ClcPath);
			Project1.Dialog.UpdateIO();
			Project1.MasterCLC.Calculate(0);
			Assert.AreEqual(Project1.MasterCLC["C"], "B");
			Assert.AreEqual(Project1.MasterCLC["Category"], "Inclined top branch");
			Assert.AreEqual(Project1.MasterCLC["Inclined"], true);
			// The expected values agree with each other: eps_ud is 0.9 × 0.05 = 0.045, and ftk is
			// k × fyk = 1.08 × 4.0E+08 = 4.32E+08.
			Assert.AreEqual((double)Project1.MasterCLC["eps_uk"], 5.00000E-02, 1.00000E-06);
			Assert.AreEqual((double)Project1.MasterCLC["eps_ud"], 4.50000E-02, 1.00000E-06);
			Assert.AreEqual((double)Project1.MasterCLC["ftk"], 4.32000E+08, 1.00000E-06);
			Assert.AreEqual((double)Project1.MasterCLC["fyd"], 3.47830E+08, 1.00000E-06);
			Assert.AreEqual((double)Project1.MasterCLC["fyk"], 4.00000E+08, 1.00000E-06);
			Assert.AreEqual((double)Project1.MasterCLC["k"], 1.08000E+00, 1.00000E-06);
			// The as-cast gives null when the entry is not a List<object>. In that case
			// Points.Count throws instead of failing an assertion.
			var Points = Project1.MasterCLC.IO["Diagram.Point", false] as List<object>;
			Assert.AreEqual(Points.Count, 5);
			// The points run in ascending strain (-0.05, -0.0017, 0, 0.0017, 0.05) and are
			// point-symmetric about the origin. Strains are checked to 1E-07 and stresses to an
			// absolute 1.
			Assert.AreEqual((double)(Points[0] as TStructure)["eps"], -5.00000E-02, 1.00000E-07);
			Assert.AreEqual((double)(Points[0] as TStructure)["sig"], -3.76510E+08, 1);
			Assert.AreEqual((double)(Points[1] as TStructure)["eps"], -1.70000E-03, 1.00000E-07);
			Assert.AreEqual((double)(Points[1] as TStructure)["sig"], -3.47830E+08, 1);
			Assert.AreEqual((double)(Points[2] as TStructure)["eps"], 0.00000E+00, 1.00000E-07);
			Assert.AreEqual((double)(Points[2] as TStructure)["sig"], 0.00000E+00, 1);
			Assert.AreEqual((double)(Points[3] as TStructure)["eps"], 1.70000E-03, 1.00000E-07);
			Assert.AreEqual((double)(Points[3] as TStructure)["sig"], 3.47830E+08, 1);
			Assert.AreEqual((double)(Points[4] as TStructure)["eps"], 5.00000E-02, 1.00000E-07);
			Assert.AreEqual((double)(Points[4] as TStructure)["sig"], 3.76510E+08, 1);

			File.Delete(ClcPath);
		}
	}
}
