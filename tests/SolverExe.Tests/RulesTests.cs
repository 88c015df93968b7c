/*
 * Checks how the solver's public types read command lines, .PRO settings files and the string
 * table. The tests compare tuples of fields, so one assertion covers several parsed values at
 * once. Parse runs both steps that InputArguments needs before its fields are filled:
 * construction, then Make. The string-table test sets the shared static LibGlob.Arguments before
 * it builds any ManagerStrings.
 */
using System;
using System.IO;
using Solver;
using Solver.JSON;
using Solver.XML;
using Xunit;

namespace SolverExe.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// The constructor alone does not fill the fields; Make does the parsing and is the call
        /// that throws on a bad caller, as the named-line test shows.
        /// </summary>
        private static InputArguments Parse(params string[] args)
        {
            InputArguments arguments = new InputArguments(args);
            arguments.Make();
            return arguments;
        }

        [Fact]
        public void HostsPositionalCommandLinesGiveCallerLanguageSpecAndWindow()
        {
            // Positional form is file, language, then spec or window handle. "CZ" is expected to
            // read as eLang.CSY and "SPRUT" as eSpec.sprut, with no handle giving 0. In the second
            // line "1234" is the handle and "solver" the spec.
            InputArguments esa = Parse("/p/5.EE$", "CZ", "SPRUT");
            InputArguments rfem = Parse("/p/RSTAB1.EE$", "DEU", "1234", "solver");

            Assert.Equal((eCaller.ESA, eSystem.ESA, "/p/5.EE$", eLang.CSY, eSpec.sprut, 0L), (esa.caller, esa.system, esa.file_ee, esa.lang, esa.spec, esa.get_parent_hwnd_Int64()));
            Assert.Equal((eCaller.RFEM, eSystem.RFEM, "/p/RSTAB1.EE$", eLang.DEU, eSpec.solver, 1234L), (rfem.caller, rfem.system, rfem.file_ee, rfem.lang, rfem.spec, rfem.get_parent_hwnd_Int64()));
            // A lone RESTART argument is expected to select the developer caller.
            Assert.Equal(eCaller.DEVE, Parse("RESTART").caller);
        }

        [Fact]
        public void NamedCommandLineReadsItsKeysAndDefaultsTheRest()
        {
            // The trailing "-name" has no value, so the name is expected to keep its default
            // "Data", as do the keys not given.
            InputArguments manager = Parse("-caller", "manager", "-port", "5000", "-scale_progress", "0.2:0.6", "-spec", "SOILIN_SM", "-name");
            // Make is left to the Throws below, so the unknown caller "PLUGIN" fails there; caller
            // is still expected to read MANAGER afterwards.
            InputArguments unknown = new InputArguments(new[] { "-caller", "PLUGIN" });

            Assert.Equal((eCaller.MANAGER, 5000, 0.2f, 0.6f, eSpec.soilin_sm), (manager.caller, manager.int_port, manager.scale_progress.from, manager.scale_progress.to, manager.spec));
            Assert.Equal(("Data", eLang.ENU, eSystem.RFEM, 0, IntPtr.Zero), (manager.name, manager.lang, manager.system, manager.no_dlg, manager.parent_hwnd_IntPtr));
            Assert.Throws<ArgumentException>(() => unknown.Make());
            Assert.Equal(eCaller.MANAGER, unknown.caller);
        }

        [Fact]
        public void ProFileSkipsCommentsJoinsContinuedLinesAndKeepsOnlyUnitNamesAsWritten()
        {
            string file = Path.Combine(Path.GetTempPath(), "solver-" + Guid.NewGuid().ToString("N") + ".PRO");
            // The first line is commented out with "!", so SYSTEM comes from the second line.
            // "NCOMB = 1," continues onto "  2,3" and is expected back as "1,2,3".
            File.WriteAllLines(file, new[] { "! system = esa", "system = nexis", "NCOMB = 1,", "  2,3", "GRAPH_UNIT_U_NAME = [mm]" });
            LibFilePro pro = new LibFilePro();

            pro.Read(file, eLang.ENU);

            // Keys are asked in upper case though the file writes "system", and the value comes
            // back upper-cased as "NEXIS". The unit name keeps its brackets. The missing NINCR
            // yields the given default "1".
            Assert.Equal(("NEXIS", "1,2,3", "[mm]", "1"), (pro.ReadPRO("SYSTEM", ""), pro.ReadPRO("NCOMB", ""), pro.ReadPRO("GRAPH_UNIT_U_NAME", ""), pro.ReadPRO("NINCR", "1")));
            // The out overload reports a missing key by returning false.
            Assert.False(pro.ReadPRO("NINCR", out string value, false));
        }

        [Fact]
        public void StringTableFindsLongNamesFallsBackToEnglishAndMarksMissingTexts()
        {
            LibGlob.Arguments = Parse("-caller", "DEVE", "-lang", "DEU");
            ManagerStrings czech = new ManagerStrings(eSystem.ESA, eLang.CSY);
            ManagerStrings german = new ManagerStrings(eSystem.RFEM, eLang.DEU);

            // The number 20093 is expected to find the same entry as BSOLV_IDS_X_0093. German has
            // no text for it and falls back to the English "Yes".
            Assert.Equal(("Ano", "Ano", "Yes"), (czech.LoadString(eSolverStringsXml.BSOLV_IDS_X_0093), czech.LoadString(20093), german.LoadString(20093)));
            // An unknown number and a name with no text both come back as "?".
            Assert.Equal(("?", "?"), (czech.LoadString(20999), german.LoadString(eSolverStringsXml.BSOLV_IDS_E_63)));
            Assert.Equal(eErrorType.ERROR, czech.LoadErrorType(10000));
        }
    }
}
