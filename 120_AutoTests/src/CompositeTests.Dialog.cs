/*
 * Compiles three CLS files through the compiler's command-line entry, loads the compiled root
 * calculation and wires it to a dialog that holds a steel section library and a custom library
 * bound to the STEEL.EC node. It then sets X from 0 to 5 and recalculates or draws each time,
 * checking s against an expected value. The compiled CLC files are deleted at the end.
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
    public partial class CompositeTests {
        [TestMethod]
        public void CompositeTest_ExternCLC_1() {
            // Each compile must return 0, as the asserts below expect. The -dir value is TargetDir
            // with its last character cut, because TargetDir is joined straight to file names
            // later and so ends in a separator.
            var result = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\ExternCLC_1.CLS", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            var result2 = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\ExternCLC_2.CLS", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            var result3 = Program.Main(new String[] { "-CS:1", "-cls:" + SF.DataDir + "\\CompositeTests\\ExternCLC_Root.CLS", "-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) });
            Assert.AreEqual(result, 0);
            Assert.AreEqual(result2, 0);
            Assert.AreEqual(result3, 0);

            // Reads the CLC file that the third compile writes into TargetDir, so the compiles
            // have to run first.
            TMasterCLC MasterCLC = new TMasterCLC(SF.TargetDir + "ExternCLC_Root.CLC");

            //  STEEL.EC
            ControlsLibrary.TDialog dialog = new ControlsLibrary.TDialog() { MasterCLC = MasterCLC, IgnoreInputChange = true };
            // The controls are added while IgnoreInputChange is still true.
            dialog.Controls.Add(new ControlsLibrary.TSteelSectionLibrary(dialog));

            ControlsLibrary.TLibrary Library06 = new ControlsLibrary.TCustomLibrary(dialog, @"EC_Steel.xml");
            // Binds this library to the STEEL.EC node of the calculation's IO.
            Library06.TargetNodeIO = "STEEL.EC";
            dialog.Controls.Add(Library06);

            dialog.IgnoreInputChange = false;
            // Input changes are enabled again only after both libraries are in place, and only
            // then is UpdateIO called.
            dialog.UpdateIO(MasterCLC.IO);
            //  ~STEEL.EC

            MasterCLC["X"] = 0;
            // Each step sets X, recalculates and compares s with a tolerance of 0.01. For example,
            // at X = 1 the expected value is 10.73, so any s from 10.72 to 10.74 passes.
            MasterCLC.Calculate(0);
            Assert.AreEqual((Double)MasterCLC["s"], 2.15, 0.01);
            SF.TestCompiled(MasterCLC);

            MasterCLC["X"] = 1;
            MasterCLC.Calculate(0);
            Assert.AreEqual((Double)MasterCLC["s"], 10.73, 0.01);
            SF.TestCompiled(MasterCLC);

            MasterCLC["X"] = 2;
            MasterCLC.Calculate(0);
            Assert.AreEqual((Double)MasterCLC["s"], 2.15, 0.01);
            SF.TestCompiled(MasterCLC);

            MasterCLC["X"] = 3;
            // From here on the value comes from Draw instead of Calculate. s still changes between
            // these steps (21.46 at X = 4), so Draw recomputes it too.
            MasterCLC.Draw(0, 0);
            Assert.AreEqual((Double)MasterCLC["s"], 2.15, 0.01);
            SF.TestCompiled(MasterCLC);

            MasterCLC["X"] = 4;
            MasterCLC.Draw(0, 0);
            Assert.AreEqual((Double)MasterCLC["s"], 21.46, 0.01);
            SF.TestCompiled(MasterCLC);

            MasterCLC["X"] = 5;
            // Unlike the two steps before, this one passes 1 as the first argument of Draw.
            MasterCLC.Draw(1, 0);
            Assert.AreEqual((Double)MasterCLC["s"], 5.37, 0.01);
            SF.TestCompiled(MasterCLC);

            // These deletes are reached only when every assertion passed, since a failing Assert
            // throws.
            File.Delete(SF.TargetDir + @"\ExternCLC_1.CLC");
            File.Delete(SF.TargetDir + @"\ExternCLC_2.CLC");
            File.Delete(SF.TargetDir + @"\ExternCLC_Root.CLC");
        }
    }
}
