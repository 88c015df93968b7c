/*
 * MSTest cases that each compile one or more calculatoid source files (.cls) from the data folder
 * into CLC files in the target folder by calling the compiler's command-line entry point, then
 * load the result into a TMasterCLC, evaluate it and check named values against expected numbers,
 * booleans or strings. Each test follows the same order: Program.Main must return 0, the CLC is
 * opened by its path, any inputs are set through the indexer before Calculate or Draw, outputs are
 * read back by name, and the generated CLC files are deleted last. Most tests also pass the
 * evaluated instance to SF.TestCompiled before deleting. The tests share nothing but the SF
 * folders and the files on disk, so an assertion that fails before File.Delete leaves that test's
 * CLC in the target folder.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Compiler;
using Equations4;

namespace AutoTests {
    [TestClass]
    public partial class CompositeTests {
        /// <summary>
        /// Calculatoid for testing Composite operator +
        /// </summary>
        [TestMethod]
        public void CompositeTest_Plus() {
            // The source path joins SF.DataDir with a leading backslash, while the CLC name is
            // appended straight to SF.TargetDir. The test therefore expects the compiler to write
            // its output into the target folder under the source's base name with a .CLC
            // extension.
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Plus.cls";
            String CLCName = SF.TargetDir + "Composite_Plus.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            // Program.Main is given -CS:1, the source path and the output folder. The folder
            // passed in -dir is SF.TargetDir with its last character cut off, which is the
            // trailing separator the CLC paths above rely on; an empty TargetDir would make
            // Substring throw ArgumentOutOfRangeException. The test stops here on any exit code
            // but 0, before trying to open the CLC.
            Assert.AreEqual(result, 0);

            // TMasterCLC reads the compiled file from disk. Calculate(0) is called with no inputs
            // set through the indexer, so every value asserted below depends on the compiled
            // source alone.
            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // Values are read by name through the indexer and unboxed to Double, so an entry
            // stored as another boxed type, such as an int, would throw InvalidCastException here
            // instead of failing the assertion. The 1e-7 delta absorbs floating-point rounding in
            // the compiled arithmetic.
            Assert.AreEqual((Double)MasterCLC["A"], 3.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], 4.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], 4.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["D"], 7.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E"], 18.0, 0.0000001);

            // SF.TestCompiled is called before the file is deleted, so it runs while the CLC still
            // exists on disk.
            SF.TestCompiled(MasterCLC);
            // Deletion is the last step, so any failing assertion above leaves Composite_Plus.CLC
            // in the target folder.
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Minus() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Minus.cls";
            String CLCName = SF.TargetDir + "Composite_Minus.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // The expected results include negatives (A, C, F) as well as positives, so a sign
            // error gives a difference far larger than the 1e-7 delta and fails at once.
            Assert.AreEqual((Double)MasterCLC["A"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], -3.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["D"], 30.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E"], 130.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["F"], -2.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["G"], 1.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Multiple() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Multiple.cls";
            String CLCName = SF.TargetDir + "Composite_Multiple.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // Every expectation has magnitude 6, 36 or 216, with both signs present, so a wrong
            // sign in the compiled result is off by at least 12 and cannot pass.
            Assert.AreEqual((Double)MasterCLC["A"], 6.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], -6.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], -6.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["D"], 6.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E"], -36.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["F"], 216.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Divide() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Divide.cls";
            String CLCName = SF.TargetDir + "Composite_Divide.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // B and C are written at full double precision: 0.16666666666666666 is 1/6 and
            // 0.041666666666666664 is 1/24 as doubles.
            Assert.AreEqual((Double)MasterCLC["A"], 0.5, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], 0.16666666666666666, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], 0.041666666666666664, 0.0000001);
            // D and E require the compiled division to yield signed IEEE infinities rather than
            // raise an error.
            Assert.AreEqual((Double)MasterCLC["D"], Double.PositiveInfinity, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E"], Double.NegativeInfinity, 0.0000001);
            // F must come out as NaN. It is checked with Double.IsNaN because NaN never equals any
            // value, itself included.
            Assert.AreEqual(Double.IsNaN((Double)MasterCLC["F"]), true);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_AddSubtract() {
            // The source extension is written in upper case here. Windows paths are
            // case-insensitive by default, so this resolves the same way as the lower-case .cls
            // used elsewhere.
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_AddSubtract.CLS";
            String CLCName = SF.TargetDir + "Composite_AddSubtract.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["R1"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["R2"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["R3"], 11.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["R4"], 9.0, 0.0000001);
            // The expected -10 is an int literal and converts implicitly to double for the delta
            // overload.
            Assert.AreEqual((Double)MasterCLC["R5"], -10, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_PMMDEq() {
            // Upper-case .CLS again, as in the AddSubtract test.
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_PMMDEq.CLS";
            String CLCName = SF.TargetDir + "Composite_PMMDEq.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["A"], 15.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], 5.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], 50.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["D"], 2.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Parentheses() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Parentheses.cls";
            String CLCName = SF.TargetDir + "Composite_Parentheses.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // The expected values come in equal pairs: A and B are 14, C and D are 36, E and F are
            // 54. Each pair must give the same result. G and H are fractional; H is 2/3 written at
            // full double precision.
            Assert.AreEqual((Double)MasterCLC["A"], 14.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], 14.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], 36.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["D"], 36.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E"], 54.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["F"], 54.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["G"], 0.2, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["H"], 0.6666666666666666, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Math() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Math.cls";
            String CLCName = SF.TargetDir + "Composite_Math.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // A to D all expect 10, and E0 to E4 expect 8, 8, 16, 25 and 8.
            Assert.AreEqual((Double)MasterCLC["A"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["B"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["C"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["D"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E0"], 8.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E1"], 8.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E2"], 16.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E3"], 25.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["E4"], 8.0, 0.0000001);

            // Each trigonometric expectation is computed with System.Math on the angle in the
            // value's name, turned from degrees into radians as angle / 180 * π. For example,
            // sin30 expects Math.Sin(π/6), about 0.5. Expected and compiled values thus come from
            // the same double arithmetic.
            Assert.AreEqual((Double)MasterCLC["sin0"], Math.Sin(0.0), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin30"], Math.Sin(30.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin45"], Math.Sin(45.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin60"], Math.Sin(60.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin90"], Math.Sin(90.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin135"], Math.Sin(135.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin225"], Math.Sin(225.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["sin315"], Math.Sin(315.0 / 180 * Math.PI), 0.0000001);

            Assert.AreEqual((Double)MasterCLC["cos0"], Math.Cos(0.0), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos30"], Math.Cos(30.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos45"], Math.Cos(45.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos60"], Math.Cos(60.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos90"], Math.Cos(90.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos135"], Math.Cos(135.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos225"], Math.Cos(225.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cos315"], Math.Cos(315.0 / 180 * Math.PI), 0.0000001);

            Assert.AreEqual((Double)MasterCLC["tg0"], Math.Tan(0.0), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["tg30"], Math.Tan(30.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["tg45"], Math.Tan(45.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["tg60"], Math.Tan(60.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["tg135"], Math.Tan(135.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["tg225"], Math.Tan(225.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["tg315"], Math.Tan(315.0 / 180 * Math.PI), 0.0000001);

            // cotg0 expects 1.0 / Math.Tan(0.0), which is 1.0 / 0.0 and so positive infinity. The
            // compiled cotangent at zero must therefore also give +Infinity rather than throw.
            Assert.AreEqual((Double)MasterCLC["cotg0"], 1.0 / Math.Tan(0.0), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cotg30"], 1.0 / Math.Tan(30.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cotg45"], 1.0 / Math.Tan(45.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cotg60"], 1.0 / Math.Tan(60.0 / 180 * Math.PI), 0.0000001);
            // cotg90 uses the literal 0.0. Math.Tan(π/2) in double is about 1.6e16, not infinite,
            // so its reciprocal is about 6e-17 and lies well within the 1e-7 delta of zero.
            Assert.AreEqual((Double)MasterCLC["cotg90"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cotg135"], 1.0 / Math.Tan(135.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cotg225"], 1.0 / Math.Tan(225.0 / 180 * Math.PI), 0.0000001);
            Assert.AreEqual((Double)MasterCLC["cotg315"], 1.0 / Math.Tan(315.0 / 180 * Math.PI), 0.0000001);

            // Both Min entries expect 1 and both Max entries expect 5.
            Assert.AreEqual((Double)MasterCLC["Min1"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Min2"], 1.0, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["Max1"], 5.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Max2"], 5.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Round() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Round.cls";
            String CLCName = SF.TargetDir + "Composite_Round.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // The X, Y and Z groups expect different results for similar magnitudes. For example,
            // X5 is 1.235 while Z4 is 1.234, and X6 is -1.235 while Y5 is -1.234. The 0.001 gap is
            // ten thousand times the 1e-7 delta, so the last kept digit must match exactly.
            Assert.AreEqual((Double)MasterCLC["X0"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X1"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X2"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X3"], 2.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X4"], -2.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X5"], 1.235, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X6"], -1.235, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X7"], 0.031369, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["Y0"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Y1"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Y2"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Y3"], 0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Y4"], 1.235, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Y5"], -1.234, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Y6"], 0.031369, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["Z0"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Z1"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Z2"], 0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Z3"], -1, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Z4"], 1.234, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["Z5"], -1.235, 0.0000001);
            // Z6 expects 0.0313436, which has one more digit than the 0.031369 expected for X7 and
            // Y6.
            Assert.AreEqual((Double)MasterCLC["Z6"], 0.0313436, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Bool() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Boolean.cls";
            String CLCName = SF.TargetDir + "Composite_Boolean.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // Boolean results are unboxed with a (Boolean) cast and compared without a delta, so
            // the compiled value must be stored as a real bool and not as a number.
            Assert.AreEqual((Boolean)MasterCLC["B1"], true);
            Assert.AreEqual((Boolean)MasterCLC["B2"], true);
            Assert.AreEqual((Boolean)MasterCLC["B3"], true);
            Assert.AreEqual((Boolean)MasterCLC["B4"], true);
            Assert.AreEqual((Boolean)MasterCLC["B5"], false);
            Assert.AreEqual((Boolean)MasterCLC["B6"], true);
            Assert.AreEqual((Boolean)MasterCLC["B7"], true);
            Assert.AreEqual((Boolean)MasterCLC["B8"], false);
            Assert.AreEqual((Boolean)MasterCLC["B10"], true);
            Assert.AreEqual((Boolean)MasterCLC["B11"], true);
            Assert.AreEqual((Boolean)MasterCLC["B12"], true);
            Assert.AreEqual((Boolean)MasterCLC["B13"], false);
            Assert.AreEqual((Boolean)MasterCLC["B20"], true);
            Assert.AreEqual((Boolean)MasterCLC["B21"], true);
            Assert.AreEqual((Boolean)MasterCLC["B22"], true);
            Assert.AreEqual((Boolean)MasterCLC["B23"], true);
            Assert.AreEqual((Boolean)MasterCLC["B24"], false);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_IF() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_IF.cls";
            String CLCName = SF.TargetDir + "Composite_IF.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            // Inputs A to D are assigned through the indexer as boxed ints before Calculate. The
            // results are read from the lower-case names a, b and c.
            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC["A"] = 0;
            MasterCLC["B"] = 0;
            MasterCLC["C"] = 0;
            MasterCLC["D"] = 0;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["a"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["b"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["c"], 1.0, 0.0000001);
            // TestCompiled is also called between the two runs, so it sees the instance after the
            // first evaluation.
            SF.TestCompiled(MasterCLC);

            // The same instance is reused. The new inputs overwrite the earlier ones, and a second
            // Calculate must recompute the results from them: c goes from 1 to 3, and a and b from
            // 0 to 1. Values kept from the first run must not carry into the second.
            MasterCLC["A"] = 1;
            MasterCLC["B"] = 1;
            MasterCLC["C"] = 1;
            MasterCLC["D"] = 0;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["a"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["b"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["c"], 3.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_FOR() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_FOR.cls";
            String CLCName = SF.TargetDir + "Composite_FOR.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            // With B set to true, the test expects X to stay 0 and A to be a list with no
            // elements.
            MasterCLC["B"] = true;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["X"], 0.0, 0.0000001);
            // A is read as IList. If it held any other type, the as cast would give null and
            // .Count would throw NullReferenceException. The count is cast to Double only so that
            // the delta overload can be used.
            Assert.AreEqual((Double)(MasterCLC["A"] as IList).Count, 0.0, 0.0000001);
            SF.TestCompiled(MasterCLC);

            // After B is set to false on the same instance, X must become 23, and A must hold at
            // least 11 items with 55 at index 10.
            MasterCLC["B"] = false;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["X"], 23.0, 0.0000001);
            Assert.AreEqual(Convert.ToDouble((MasterCLC["A"] as IList)[10]), 55, 0.0000001);
            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_WHILE() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_WHILE.cls";
            String CLCName = SF.TargetDir + "Composite_WHILE.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            // The same two-run pattern as the FOR test: B true must leave X at 0, and B false on
            // the same instance must give 23.
            MasterCLC["B"] = true;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["X"], 0.0, 0.0000001);
            SF.TestCompiled(MasterCLC);

            MasterCLC["B"] = false;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["X"], 23.0, 0.0000001);
            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_SWITCH() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_SWITCH.cls";
            String CLCName = SF.TargetDir + "Composite_SWITCH.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            // D is a number and S a string, and both inputs change between the two runs. Each run
            // must produce its own pair of results: d of 999 with 5 and "Hi", and d of 10 with 1
            // and "Cau".
            MasterCLC["D"] = 5;
            MasterCLC["S"] = "Hi";
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["d"], 999.0, 0.0000001);
            // The string results are compared by exact, case-sensitive equality, with no trimming.
            Assert.AreEqual((String)MasterCLC["s"], "Nazdar");
            SF.TestCompiled(MasterCLC);

            MasterCLC["D"] = 1;
            MasterCLC["S"] = "Cau";
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["d"], 10.0, 0.0000001);
            Assert.AreEqual((String)MasterCLC["s"], "Cauky");
            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_LinInterp() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_LinInterp.cls";
            String CLCName = SF.TargetDir + "Composite_LinInterp.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // Ten outputs are checked, mixing whole numbers with fractional results such as 0.8,
            // 6.5 and 3.5.
            Assert.AreEqual((Double)MasterCLC["X0"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X1"], 2.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X2"], 6.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X3"], 10.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X4"], 0.8, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X5"], 6.5, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X6"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X7"], 2.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X8"], 3.5, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X9"], 11.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Contains() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Contains.cls";
            String CLCName = SF.TargetDir + "Composite_Contains.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // Only B1 is expected to be true; the other three must be false.
            Assert.AreEqual((Boolean)MasterCLC["B1"], true);
            Assert.AreEqual((Boolean)MasterCLC["B2"], false);
            Assert.AreEqual((Boolean)MasterCLC["B3"], false);
            Assert.AreEqual((Boolean)MasterCLC["B4"], false);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_Compare() {
            String CLSName = SF.DataDir + "\\CompositeTests\\Composite_Compare.cls";
            String CLCName = SF.TargetDir + "Composite_Compare.CLC";

            //  Compile
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + CLSName, "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(CLCName);
            MasterCLC.Calculate(0);

            // Most expectations are -1, 0 or 1, while X13 and X14 both expect 2.
            Assert.AreEqual((Double)MasterCLC["X1"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X2"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X3"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X4"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X5"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X6"], 1.0, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["X61"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X7"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X8"], -1.0, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["X9"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X10"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X11"], -1.0, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["X12"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X13"], 2.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X14"], 2.0, 0.0000001);

            Assert.AreEqual((Double)MasterCLC["X20"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X21"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X22"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X23"], 1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X24"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X25"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X26"], 0.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X27"], -1.0, 0.0000001);
            Assert.AreEqual((Double)MasterCLC["X28"], 1.0, 0.0000001);

            SF.TestCompiled(MasterCLC);
            File.Delete(CLCName);
        }

        [TestMethod]
        public void CompositeTest_ExternCLC_2() {
            // Two sources are compiled one after the other into the same target folder, the extern
            // first and then the master. The exit codes are asserted only after both compilations
            // have run.
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_ExternCLC_Extern.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            var result2= Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_ExternCLC_Master.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);
            Assert.AreEqual(result2, 0);

            // Only the master CLC is loaded. The extern CLC is kept until after Calculate and is
            // deleted together with the master at the end.
            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_ExternCLC_Master.CLC");
            MasterCLC.Calculate(0);

            // This test uses a delta of 0.01, so R32 at 325000 must lie within 0.01 in absolute
            // terms.
            Assert.AreEqual((Double)MasterCLC["R1"], 1.0, 0.01);
            Assert.AreEqual((Double)MasterCLC["R2"], 1.0, 0.01);
            Assert.AreEqual((Double)MasterCLC["R31"], 125.0, 0.01);
            Assert.AreEqual((Double)MasterCLC["R32"], 325000.0, 0.01);
            SF.TestCompiled(MasterCLC);

            File.Delete(SF.TargetDir + @"\Composite_ExternCLC_Extern.CLC");
            File.Delete(SF.TargetDir + @"\Composite_ExternCLC_Master.CLC");
        }

        [TestMethod]
        public void CompositeTest_Class() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_Class.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            var result2 = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_ClassRoot.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);
            Assert.AreEqual(result2, 0);

            // Each CLC gets its own instance and its own inputs: X 10 and Y 20 for
            // Composite_Class, and X 7 and Y 3 for Composite_ClassRoot. Nothing is passed between
            // the two instances here.
            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_Class.CLC");
            MasterCLC["X"] = 10;
            MasterCLC["Y"] = 20;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["R1"], 30.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R2"], 35.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R3"], 30.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R4"], 7.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R5"], 14.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R6"], 30.0, 0.001);
            SF.TestCompiled(MasterCLC);

            TMasterCLC MasterCLC2 = new TMasterCLC(SF.TargetDir + "Composite_ClassRoot.CLC");
            MasterCLC2["X"] = 7;
            MasterCLC2["Y"] = 3;
            MasterCLC2.Calculate(0);

            Assert.AreEqual((Double)MasterCLC2["R1"], 10.0, 0.001);
            Assert.AreEqual((Double)MasterCLC2["R2"], 103.0, 0.001);
            Assert.AreEqual((Double)MasterCLC2["R3"], 100.0, 0.001);
            SF.TestCompiled(MasterCLC2);

            File.Delete(SF.TargetDir + @"Composite_Class.CLC");
            File.Delete(SF.TargetDir + @"Composite_ClassRoot.CLC");
        }

        [TestMethod]
        public void CompositeTest_Class2() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_Class2.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            // With X 5 and Y 8, the four results must be 13, 130, 89 and 8900, each within 0.001.
            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_Class2.CLC");
            MasterCLC["X"] = 5;
            MasterCLC["Y"] = 8;
            MasterCLC.Calculate(0);

            Assert.AreEqual((Double)MasterCLC["R1"], 13.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R2"], 130.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R3"], 89.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["R4"], 8900.0, 0.001);
            SF.TestCompiled(MasterCLC);

            File.Delete(SF.TargetDir + @"Composite_Class2.CLC");
        }

        [TestMethod]
        public void CompositeTest_Functions() {
            // Three sources are compiled in a fixed order (Functions, FunctionsSource,
            // FunctionsRoot), and all three must succeed. FunctionsSource is never loaded here,
            // but its CLC is kept until after both evaluations.
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_Functions.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            var result2 = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_FunctionsSource.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            var result3 = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_FunctionsRoot.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);
            Assert.AreEqual(result2, 0);
            Assert.AreEqual(result3, 0);

            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_Functions.CLC");
            MasterCLC.Calculate(0);

            // X2 expects 15133.3677, whose four decimals fit the 0.001 delta.
            Assert.AreEqual((Double)MasterCLC["X1"], 25.0, 0.001);
            Assert.AreEqual((Double)MasterCLC["X2"], 15133.3677, 0.001);
            Assert.AreEqual((Double)MasterCLC["X3"], 999.0, 0.001);
            Assert.AreEqual((String)MasterCLC["S1"], "Hi CALSAVO");
            Assert.AreEqual((String)MasterCLC["S2"], "Hi Design Forms");
            SF.TestCompiled(MasterCLC);

            TMasterCLC MasterCLC2 = new TMasterCLC(SF.TargetDir + "Composite_FunctionsRoot.CLC");
            MasterCLC2.Calculate(0);
            Assert.AreEqual((String)MasterCLC2["S"], "Hi Demo");
            Assert.AreEqual((Double)MasterCLC2["X"], 29.0, 0.001);

            // Overene naèítání listu jako prvek v calculatoidu
            List<Object> RetObjects = MasterCLC2["Arr"] as List<Object>;
            // Arr must be a List<Object>: the as cast gives null for any other type, and indexing
            // would then throw NullReferenceException. Each element is passed to CF.Compare along
            // with a PointD and the argument 6, and the test expects 0 for both elements, first
            // against (3, 4) and then against (5, 6).
            Assert.AreEqual(CF.Compare(RetObjects[0], new PointD(3.0, 4.0), 6), 0.0, 0.001);
            Assert.AreEqual(CF.Compare(RetObjects[1], new PointD(5.0, 6.0), 6), 0.0, 0.001);

            SF.TestCompiled(MasterCLC2);

            File.Delete(SF.TargetDir + @"Composite_Functions.CLC");
            File.Delete(SF.TargetDir + @"Composite_FunctionsSource.CLC");
            File.Delete(SF.TargetDir + @"Composite_FunctionsRoot.CLC");
        }

        [TestMethod]
        public void CompositeTest_CustomDataTable() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_CustomDataTable.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC CLC = new TMasterCLC(SF.TargetDir + "Composite_CustomDataTable.CLC");
            CLC.Calculate(0);

            // X1 and X2 are expected to match CoverXC1 and CoverXD2, 0.01 and 0.035, within a
            // delta of 1e-6.
            Assert.AreEqual((Double)CLC["CoverXC1"], 0.01, 0.000001);
            Assert.AreEqual((Double)CLC["CoverXD2"], 0.035, 0.000001);
            Assert.AreEqual((Double)CLC["CoverXS3"], 0.04, 0.000001);
            Assert.AreEqual((Double)CLC["X2"], 0.035, 0.000001);
            Assert.AreEqual((Double)CLC["X1"], 0.01, 0.000001);
            SF.TestCompiled(CLC);

            File.Delete(SF.TargetDir + @"Composite_CustomDataTable.CLC");
        }

        [TestMethod]
        public void CompositeTest_FloorCeiling() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_FloorCeiling.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC CLC = new TMasterCLC(SF.TargetDir + "Composite_FloorCeiling.CLC");
            CLC.Calculate(0);

            // For negative results, F goes toward minus infinity and C toward zero: F2 is -13
            // while C2 is -12.
            Assert.AreEqual((Double)CLC["F1"], 12, 0.000001);
            Assert.AreEqual((Double)CLC["F2"], -13, 0.000001);
            Assert.AreEqual((Double)CLC["F3"], 10, 0.000001);
            Assert.AreEqual((Double)CLC["F4"], -15, 0.000001);

            Assert.AreEqual((Double)CLC["C1"], 13, 0.000001);
            Assert.AreEqual((Double)CLC["C2"], -12, 0.000001);
            Assert.AreEqual((Double)CLC["C3"], 15, 0.000001);
            Assert.AreEqual((Double)CLC["C4"], -10, 0.000001);
            SF.TestCompiled(CLC);

            File.Delete(SF.TargetDir + @"Composite_FloorCeiling.CLC");
        }

        [TestMethod]
        public void CompositeTest_XML_Output() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_XML_Output.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            //  Load skutecny a ocekavany vystupni xml
            XmlDocument XmlTrue = new XmlDocument();
            // The expected output is read from a reference file beside the source.
            // XmlDocument.Load drops insignificant whitespace, because PreserveWhitespace is false
            // by default.
            XmlTrue.Load(SF.DataDir + "\\CompositeTests\\Composite_XML_Output.xml");

            XmlDocument XmlTest = new XmlDocument();
            // A fresh document with a single Root element collects the output.
            // Context.XmlOutputNode must be set before Draw(0, 0), which is the only evaluation
            // call in this test.
            XmlTest.AppendChild(XmlTest.CreateElement("Root"));

            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_XML_Output.CLC");
            MasterCLC.Context.XmlOutputNode = XmlTest["Root"];
            MasterCLC.Draw(0, 0);

            // InnerXml is compared as an exact string, so element order, attribute order and
            // formatting must all match. The reference file must therefore hold the same Root
            // wrapper and no XML declaration, since XmlDocument keeps a declaration in InnerXml.
            Assert.AreEqual(XmlTrue.InnerXml, XmlTest.InnerXml);
            File.Delete(SF.TargetDir + @"Composite_XML_Output.CLC");
        }

        [TestMethod]
        public void CompositeTest_Restart() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_Restart.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_Restart.CLC");
            MasterCLC["i"] = 0;
            MasterCLC.Calculate(0);

            Assert.AreEqual(Convert.ToDouble(MasterCLC["X"]), 10, 0.01);
            SF.TestCompiled(MasterCLC);

            File.Delete(SF.TargetDir + @"Composite_Restart.CLC");
        }

        [TestMethod]
        public void CompositeTest_IsFunctions() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_IsFunctions.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_IsFunctions.CLC");
            MasterCLC.Calculate(0);

            // In these assertions the expected value comes first. Each flag is unboxed to Boolean,
            // so a non-bool result throws InvalidCastException.
            Assert.AreEqual(true, (Boolean)MasterCLC["B11"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B12"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B13"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B21"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B22"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B23"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B31"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B32"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B33"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B41"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B42"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B43"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B44"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B51"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B52"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B53"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B54"]);
            SF.TestCompiled(MasterCLC);

            File.Delete(SF.TargetDir + @"Composite_IsFunctions.CLC");
        }

        [TestMethod]
        public void CompositeTest_Structure_TryGetValue() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_Structure_TryGetValue.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_Structure_TryGetValue.CLC");
            MasterCLC.Calculate(0);

            Assert.AreEqual(true, (Boolean)MasterCLC["B1"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B2"]);
            Assert.AreEqual(true, (Boolean)MasterCLC["B3"]);
            Assert.AreEqual(false, (Boolean)MasterCLC["B4"]);
            // V1 is unboxed with an int cast, so it must be stored as a boxed Int32. The assertion
            // then uses the float overload with a delta of 1.
            Assert.AreEqual(1.0f, (int)MasterCLC["V1"], 1);
            Assert.AreEqual("Hello", (String)MasterCLC["V2"]);
            Assert.AreEqual("Child", (String)MasterCLC["V3"]);
            // V4 must come back as null, and (Object) keeps the call on the object overload.
            Assert.AreEqual(null, (Object)MasterCLC["V4"]);
            SF.TestCompiled(MasterCLC);

            File.Delete(SF.TargetDir + @"Composite_Structure_TryGetValue.CLC");
        }

        [TestMethod]
        public void CompositeTest_Properties() {
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\Composite_Properties.cls", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);

            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "Composite_Properties.CLC");
            MasterCLC.Calculate(0);

            // These use the two-argument overload with no delta, so each result must equal exactly
            // 21, 32, 160 and 320 as doubles.
            Assert.AreEqual((Double)21, (Double)MasterCLC["R1"]);
            Assert.AreEqual((Double)32, (Double)MasterCLC["R2"]);
            Assert.AreEqual((Double)160, (Double)MasterCLC["R3"]);
            Assert.AreEqual((Double)320, (Double)MasterCLC["R4"]);
            SF.TestCompiled(MasterCLC);

            File.Delete(SF.TargetDir + @"Composite_Properties.CLC");
        }
    }
}
