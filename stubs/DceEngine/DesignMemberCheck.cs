// Stand-in for the native DCE concrete design-check engine: its design-check evaluator, which
// checks the section data models of a member one by one, and the results file the EMD converter
// (061) writes its records to. As in DceCalculator, only the torsion check is computed (EN 1992-1-1
// 6.3.2 on the section's model, with the partial factors of its setup); every other check is refused
// with an error in the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DceEngine;
using XEP_CheckStandard.NET.DesignCheckEvaluator;

/// <summary>
/// The results file of a check run (UTF-16 text, one record a line).
/// </summary>
public struct OutputFile
{
    public int Handle;

    public ResultsFile File => DceHost.Get<ResultsFile>(Handle);

    public static OutputFile Create(string path, char decimalSeparator) =>
        new OutputFile { Handle = DceHost.Register(new ResultsFile(path, decimalSeparator)) };

    public void Close()
    {
        File?.Dispose();
        DceHost.Release(Handle);
    }
}

namespace DesignCheckBase
{
    /// <summary>
    /// The checks as the engine's results name them.
    /// </summary>
    public enum ECheckType
    {
        CH_EC_FLEXURE,
        CH_EC_SHEAR,
        CH_EC_TORSION,
        CH_EC_INTERACTION,
        CH_EC_SLS_STRESS_LIMITATION,
        CH_EC_SLS_CRACK_WIDTH,
        CH_EC_SLS_DEFLECTION,
        CH_EC_EFFECTIVE_SLENDERNESS,
        eDesign_EC,
        eStiffness_EC,
    }

    public enum ELoadCaseType
    {
        LCT_SelfWeight,
        LCT_PermanentlyActing,
        LCT_VariableKind1,
        LCT_VariableKind2,
        LCT_VariableKind3,
    }
}

namespace XEP_CheckStandard.NET.DesignCheckEvaluator
{
    /// <summary>
    /// The checks the evaluator runs.
    /// </summary>
    public enum ECheckType
    {
        DCE_FLEXURE,
        DCE_SHEAR,
        DCE_TORSION,
        DCE_INTERACTION,
        DCE_STRESS_LIMITATION,
        DCE_CRACK_WIDTH,
        DCE_DEFLECTION,
        DCE_EFFECTIVE_SLENDERNESS,
        REINFORCEMENT_DESIGN,
        STIFFNESS,
    }

    /// <summary>
    /// The evaluator's check of a member.
    /// </summary>
    public struct IDesignMemberCheck
    {
        public int Handle;

        public DesignMemberCheck Check => DceHost.Get<DesignMemberCheck>(Handle);

        public static IDesignMemberCheck Create() => new IDesignMemberCheck { Handle = DceHost.Register(new DesignMemberCheck()) };
    }

    /// <summary>
    /// The settings of the check an evaluator runs.
    /// </summary>
    public struct ICheckConfiguration
    {
        public int Handle;

        public CheckConfiguration Configuration => DceHost.Get<CheckConfiguration>(Handle);
    }
}

namespace DceEngine
{
    public class CheckConfiguration
    {
        public ECheckType Check { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Angle of the compression struts (rad).
        /// </summary>
        public double Theta { get; set; } = Math.PI / 4;
    }

    /// <summary>
    /// The result of a check for one set of internal forces: its check value and the values it
    /// was computed from (attributes of Values).
    /// </summary>
    public class CheckResult
    {
        public string Combination { get; set; }

        public string Extreme { get; set; }

        public double CheckValue { get; set; }

        public XElement Values { get; set; }
    }

    public class DesignMemberCheck
    {
        private readonly StringBuilder _log = new StringBuilder();
        private readonly Dictionary<ulong, List<CheckResult>> _results = new Dictionary<ulong, List<CheckResult>>();

        public DesignMemberCheck()
        {
            ConfigurationHandle = new ICheckConfiguration { Handle = DceHost.Register(Configuration) };
        }

        public CheckConfiguration Configuration { get; } = new CheckConfiguration();

        public ICheckConfiguration ConfigurationHandle;

        public string Log => _log.ToString();

        /// <summary>
        /// Runs the configured check on every set of internal forces of the section's model.
        /// </summary>
        public bool Execute(ulong section, SectionDataModel model)
        {
            if (Configuration.Check != ECheckType.DCE_TORSION)
            {
                _log.AppendLine($"Error: The engine stand-in does not compute the {Configuration.Check} check.");
                return false;
            }

            var input = DceModel.Parse(model.ToXml('.'));
            var setup = DceSetup.Parse(model.SetupXml());
            _results[section] = input.Forces.Select(forces =>
            {
                var values = DceCalculator.Torsion(input, setup, forces, Configuration.Theta);
                return new CheckResult { Combination = forces.Combination, Extreme = forces.Extreme, CheckValue = DceModel.Number(values, "U"), Values = values };
            }).ToList();
            _log.AppendLine($"Info: {Configuration.Check}: section {section}, {_results[section].Count} set(s) of internal forces checked.");
            return true;
        }

        public IReadOnlyList<CheckResult> Results(ulong section) =>
            _results.TryGetValue(section, out var results) ? results : new List<CheckResult>();
    }

    /// <summary>
    /// A results file: each record a line of tab-separated fields, numbers with the run's decimal
    /// separator.
    /// </summary>
    public class ResultsFile : IDisposable
    {
        private readonly StreamWriter _writer;
        private readonly char _decimalSeparator;

        public ResultsFile(string path, char decimalSeparator)
        {
            _writer = new StreamWriter(path, false, Encoding.Unicode);
            _decimalSeparator = decimalSeparator;
        }

        /// <summary>
        /// A detailed file also gets the values each result was computed from.
        /// </summary>
        public bool Detailed { get; set; }

        public void WriteRecord(params object[] fields) =>
            _writer.WriteLine(string.Join("\t", fields.Select(f => f is double number ? DceModel.Text(number).Replace('.', _decimalSeparator) : Convert.ToString(f))));

        public void Dispose() => _writer.Dispose();
    }
}
