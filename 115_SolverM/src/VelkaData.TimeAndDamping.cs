/*
 * Holds the inputs of a time analysis and turns the chosen damping model into text lines. Time
 * keeps either a time-stepping setup (calculation step, saving step, end time) or a frequency
 * table with an optional period division. Each constructor fills only its own set and leaves the
 * other at its default value, and SetTime can replace the frequency set later. Damping_base is the
 * common type of three damping models, each of which writes its own KEY = value lines through
 * GetIrString, with numbers formatted in the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using verM = SolverMi.XML;
using System.IO;
 
namespace SolverM
{
    public partial class VelkaData
    {
        public partial class TimeAnalysis : AnalysisSettings
        {
            public partial class Time
            {
                /// <summary>
                /// time step for solving t
                /// </summary>
                public double? calculation_time_step { get; private set; }
                /// <summary>
                /// frec = [freq_min, freq_max, amount of samples]
                /// </summary>
                public double[] freq_tab { get; private set; }
                
                /// <summary>
                /// Only read together with a one-entry freq_tab, because FrequencyPeriodAnalysis
                /// needs both.
                /// </summary>
                public int? period_division { get; private set; }

                /// <summary>
                /// Time-stepping setup: freq_tab and period_division stay null, so
                /// FrequencyPeriodAnalysis returns false for such an object.
                /// </summary>
                public Time(double? calculation_time_step, double saving_time_step, double end_time)
                {
                    this.calculation_time_step = calculation_time_step;
                    this.saving_time_step = saving_time_step;
                    this.end_time = end_time;
                }

                /// <summary>
                /// Frequency setup: the time-step values keep their defaults. Omitting
                /// period_division leaves it null.
                /// </summary>
                public Time(double[] freq_tab, int? period_division = null )
                {                   
                    this.freq_tab = freq_tab;                   
                    this.period_division = period_division;
                }

                /// <summary>
                /// True only for a table with exactly one entry and a period division given. A null
                /// table gives a null length, which is not equal to 1, so it falls through to
                /// false. For example, freq_tab = [2.5] with period_division = 20 gives true, while
                /// [1, 10, 50] gives false whatever the division is.
                /// </summary>
                public bool FrequencyPeriodAnalysis()
                {
                    if (this.freq_tab?.Length == 1)
                    {
                        return this.period_division.HasValue;
                    }

                    return false;
                }

                /// <summary>
                /// Replaces both frequency values at once, so passing null for period_division
                /// turns FrequencyPeriodAnalysis off.
                /// </summary>
                public void SetTime(double[] freq_tab, int? period_division)
                {
                    this.freq_tab = freq_tab;
                    this.period_division = period_division;
                }

            }

            [Serializable]
            public class Damping_base
            {
                /// <summary>
                /// Each listed damping type overrides this method, so a call through a Damping_base
                /// reference runs that override directly. An object whose type has no override,
                /// such as a plain Damping_base, matches none of the cases and ends in the throwing
                /// default.
                /// </summary>
                public virtual string GetIrString()
                {
                    var s = string.Empty;

                    switch (this)
                    {
                        case RayleighDamping d:
                            s = d.GetIrString();
                            break;
                        case DampingRatio d:
                            s = d.GetIrString();
                            break;
                        case DampingRatioTable d:
                            s = d.GetIrString();
                            break;

                        default:  throw new Exception("Missing damping conversion!");
                    }

                    return s;
                }
            }

            [Serializable]
            public class RayleighDamping : Damping_base
            {
                /// <summary>
                /// Either coefficient may be null, and a null one writes no line.
                /// </summary>
                public double? alpha { get; private set; }
                public double? beta { get; private set; }

                /// <summary>
                /// Rayleign's damping in the time analysis
                /// </summary>
                public RayleighDamping(double? alpha, double? beta)
                {                   
                    this.alpha = alpha;
                    this.beta = beta;
                }

                /// <summary>
                /// Example: alpha = 0.1 and beta = null give the single line FD_DAMP_ALFA = 0.1,
                /// while both null give an empty string.
                /// </summary>
                public override string GetIrString()
                {
                    string s = string.Empty;

                    // Interpolation uses the invariant culture, so the decimal separator of the
                    // written value is always a point.
                    if (this.alpha != null) s += FormattableString.Invariant($"FD_DAMP_ALFA = {alpha.Value}") + Environment.NewLine;
                    if (this.beta != null) s += FormattableString.Invariant($"FD_DAMP_BETA = {beta.Value}") + Environment.NewLine;

                    return s;
                }

            }

            [Serializable]
            public class DampingRatio : Damping_base
            {
                public double ksi { get; private set; }

                /// <summary>
                /// Unique for all modes
                /// </summary>
                public DampingRatio(double ksi)
                {
                    this.ksi = ksi;
                }

                /// <summary>
                /// Always exactly one line, for example ksi = 0.05 gives FD_DAMP_KSI = 0.05
                /// followed by a newline.
                /// </summary>
                public override string GetIrString()
                {
                    string s = FormattableString.Invariant($"FD_DAMP_KSI = {ksi}") + Environment.NewLine;

                    return s;
                }
            }

            [Serializable]
            public class DampingRatioTable : Damping_base
            {
                /// <summary>
                /// Pairs of mode number and damping ratio, kept in input order; duplicate mode
                /// numbers are kept as they are.
                /// </summary>
                public List<Tuple<int, double>> values { get; private set; } = new List<Tuple<int, double>>();

                /// <summary>
                /// Both lists must have the same length, or the constructor throws. The i-th mode
                /// is paired with the i-th ratio, and empty lists give an empty table.
                /// </summary>
                public DampingRatioTable(List<int> modes, List<double> ratioes)
                {
                    if (modes.Count != ratioes.Count)
                    {
                        throw new Exception("Wrong input for DampingRatioTable, number of modes is different from number of ratioes.");
                    }

                    for (int i = 0; i < ratioes.Count; i++)
                    {
                        this.values.Add(Tuple.Create(modes[i], ratioes[i]));
                    }
                }

                /// <summary>
                /// Writes a count line followed by one line per pair, or nothing for an empty
                /// table. Example: pairs (1, 0.02) and (2, 0.05) give FD_DAMP_TAB_NLINES = 2, then
                /// FD_DAMP_TAB = 1, 0.02 and FD_DAMP_TAB = 2, 0.05, each ended by a newline.
                /// </summary>
                public override string GetIrString()
                {
                    string s = string.Empty;

                    var count = values.Count;
                    if (count > 0)
                    {
                        s += $"FD_DAMP_TAB_NLINES = {count}" + Environment.NewLine;
                        for (int i = 0; i < count; i++)
                        {
                            s += FormattableString.Invariant($"FD_DAMP_TAB = {values[i].Item1}, {values[i].Item2}") + Environment.NewLine;
                        }
                    }

                    return s;
                }

            }
        }
    }
}
