/*
 * Holds the paths and a comparison helper shared by the tests. The static constructor runs before
 * the first use of any SF member and fills DataDir and TargetDir, makes the assembly folder
 * current and appends its dlls subfolder to PATH.
 */
using Equations4;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace AutoTests
{
    /// <summary>
    /// Static Facility
    /// </summary>
    public static class SF
    {
        static SF()
        {
            // TestData is looked up next to the test assembly, not in the working directory.
            DataDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\TestData";
            TargetDir = System.IO.Path.GetTempPath();

            string CurrentDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Directory.SetCurrentDirectory(CurrentDir);

            // Add DLL folders to PATH
            string Path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            Path += $@";{CurrentDir}\dlls";
            Environment.SetEnvironmentVariable("PATH", Path);
        }

        public static string DataDir;
        public static string TargetDir; // Временная папка для подготовки к тестам

        /// <summary>
        /// Reads each result variable from MasterCLC, runs the compiled form, and asserts that
        /// CF.Compare with 6 returns 0 for each pair; results are matched by position, so Compiled
        /// must hold at least as many entries as Precalc.
        /// </summary>
        public static void TestCompiled(TMasterCLC MasterCLC)
        {
            object[] Precalc = MasterCLC.ParentCalc.Results.ResultVariables.Select(V => MasterCLC[V]).ToArray();
            object[] Compiled = MasterCLC.RunCompiled();

            for (int I = 0; I < Precalc.Length; I++)
                Assert.AreEqual(0, CF.Compare(Precalc[I], Compiled[I], 6));
        }
    }
}
