/*
 * Tests that a compiled calculation keeps its variable and instruction counts through a save to
 * string and reload, and that TStructure.Clone runs without throwing while another thread adds and
 * removes keys from the same structure.
 */
using Equations4;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AutoTests
{
    [TestClass]
    public class GeneralTests
    {
        [TestMethod]
        public void Calculation_SerialisationToString()
        {
            string RelFilePath = SF.DataDir + @"\CompositeTests\Composite_Plus.cls";
            string RelCLCPath = SF.TargetDir + @"Composite_Plus.CLC";
            // Runs the compiler in process and expects exit code 0. TargetDir ends with a path
            // separator, so Substring drops the last character for -dir, while RelCLCPath appends
            // the file name directly.
            Assert.AreEqual(Compiler.Program.Main(new string[] { "-CS:1", "-cls:" + RelFilePath, @"-dir:" + SF.TargetDir.Substring(0, SF.TargetDir.Length - 1) }), 0);
            TMasterCLC MasterCLC = new TMasterCLC(RelCLCPath);

            string CLC = MasterCLC.ParentCalc.SaveToString();

            TMasterCLC NewCLC = new TMasterCLC();
            NewCLC.LoadFromString(CLC);

            // The round trip is checked by comparing the variable count and the IL instruction
            // count of both calculations.
            Assert.AreEqual(MasterCLC.ParentCalc.Variables.Count, NewCLC.ParentCalc.Variables.Count);
            Assert.AreEqual(MasterCLC.ParentCalc.Program.IL.Instructions.Length, NewCLC.ParentCalc.Program.IL.Instructions.Length);
        }

        [TestMethod]
        public void TStructure_Clone_Test()
        {
            bool Running = true;
            TStructure S = new TStructure("");
            for (int I = 0; I < 100; I++)
                S[Guid.NewGuid().ToString("N")] = Guid.NewGuid().ToString("N");

            // The background task keeps changing S until Running is cleared; the test passes if
            // none of the 50 Clone calls throws.
            Task.Factory.StartNew(() => 
            {
                while (Running)
                    Modify(S);
            });

            for (int I = 0; I < 50; I++)
                S.Clone();
            Running = false;
        }

        private void Modify(TStructure S)
        {
            Random R = new Random();
            try
            {
                if (R.NextDouble() > 0.5) // add
                    S[Guid.NewGuid().ToString("N")] = Guid.NewGuid().ToString("N");
                else 
                { // remove
                    string[] Keys = S.Keys.Cast<string>().ToArray();
                    // If every key has been removed, Keys.Length is 0, R.Next(0) returns 0 and
                    // Keys[0] throws; the empty catch absorbs this and any error from concurrent
                    // changes, so the loop keeps running.
                    int I = R.Next(Keys.Length);
                    S.Remove(Keys[I]);
                }
            }
            catch { }
        }
    }
}
