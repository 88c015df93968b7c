using System;
using System.Linq;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class Functions : SolverMc.Functions
        {
            public Functions() { }
            /// <summary>
            /// Order matters: the fitting functions load after the spectrum, time and accelerogram
            /// diagrams, and the footfalls load last.
            /// </summary>
            public Functions(solver_input si, VelkaData VD)
            {
                LoadSpectrumDiagrams(si, VD);
                LoadTimeDiagrams(si, VD);
                LoadAccelerograms(si, VD);
                LoadFittingFunctions(VD);
                LoadFootfalls(si, VD);
            }

            public Dictionary<int, Function> time_diagram { get; private set; } = new Dictionary<int, Function>();
            public Dictionary<int, Accelerogram> accelerogram { get; private set; } = new Dictionary<int, Accelerogram>();
            public List<(Function, SpectralAnalysis.e_spectrumType)> spectrum_diagram { get; private set; } = new List<(Function, SpectralAnalysis.e_spectrumType)>();
            public List<Function.FittingFunction> fittingFunctions { get; private set; } = new List<Function.FittingFunction>();
            public Dictionary<int, FootFallFunction> footfall_diagrams { get; private set; } = new Dictionary<int, FootFallFunction>();
            public List<Function> function { get; private set; } = new List<Function>();
            /// <summary>
            /// Kept parallel to spectrum_diagram, one id per entry at the same index.
            /// </summary>
            private List<int> spectrum_diagram_id { get; set; } = new List<int>();

            /// <summary>
            /// Replaces each global parameter name, as a whole word, with its value inside formula
            /// definitions; it changes si in place. Duplicate names after trimming make
            /// ToDictionary throw.
            /// </summary>
            public static void ParametersSubstitution(solver_input si)
            {
                if (si.global_parameters != null)
                {
                    // The order of substitution follows the dictionary order. A value that
                    // contains another parameter's name can therefore be substituted again.
                    var global_parameters = si.global_parameters.ToDictionary(x => x.name.Trim(), value => value.value.ToString()).ToList();

                    if (si.functions?.Length > 0)
                    {
                        for (int i = 0, I = si.functions.Length; i < I; i++)
                        {
                            if (si.functions[i].item is diagram_xy_function dif)
                            {
                                foreach (var gp in global_parameters)
                                {
                                    dif.definition = SolverMc.Functions.ReplaceWholeWordTimeFunction(dif.definition, gp.Key, gp.Value);
                                }
                            }
                            else if (si.functions[i].item is diagram_xy_ref ref2D)
                            {
                                // Global functions may not be references themselves, so a
                                // reference can never point at another reference.
                                throw new Exception($"Global function id = {ref2D.@ref} is reference type, this is not allowed!");
                            }
                        }
                    }

                    // Time diagrams are only substituted; references found here are allowed and
                    // are not checked.
                    if (si.loading?.time_diagram?.Length > 0)
                    {
                        for (int i = 0, I = si.loading.time_diagram.Length; i < I; i++)
                        {
                            if (si.loading.time_diagram[i].item is diagram_xy_function dif)
                            {
                                foreach (var gp in global_parameters)
                                {
                                    dif.definition = SolverMc.Functions.ReplaceWholeWordTimeFunction(dif.definition, gp.Key, gp.Value);
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Resolves a reference into the global function it names, and returns the other
            /// diagram kinds unchanged.
            /// </summary>
            public static diagram_xy_base GetDiagramBase(diagram_xy_base dagramBase, VelkaData VD)
            {
                switch (dagramBase)
                {
                    case diagram_xy dagram_xy:
                        return dagram_xy;
                    case diagram_xy_ref ref2D:
                        return VD.temp.GetGlobalFunction(ConvertUint(ref2D.@ref));
                    case diagram_xy_function dif:
                        return dif;
                    default:
                        throw new Exception("Unsupported descendant of diagram_xy_base! Type: " + dagramBase.GetType());
                }
            }

            /// <summary>
            /// Removes duplicates through Equals: index gets the position of an equal function that
            /// is already stored, unless doNotMerge forces a new entry.
            /// </summary>
            public void AddFunction(Function Ifunction, ref int index)
            {
                if (Ifunction.doNotMerge == false && function.Contains(Ifunction))
                {
                    index = function.IndexOf(Ifunction);
                    return;
                }
                index = function.Count;
                function.Add(Ifunction);
            }

            /// <summary>
            /// Returns the stored equal instance when there is one, so callers should use the
            /// result, not their argument.
            /// </summary>
            public Function.FittingFunction AddFittingFunction(Function.FittingFunction ff)
            {
                Function.FittingFunction result = ff;
                int index = fittingFunctions.FindIndex(x => x.Equals(ff));
                if (index > -1)
                    result = fittingFunctions[index];
                else
                    fittingFunctions.Add(ff);
                return result;
            }
            private void LoadSpectrumDiagrams(solver_input si, VelkaData VD)
            {
                if ((si.loading != null) && (si.loading.response_spectrum_diagram != null))
                {
                    for (int i = 0, I = si.loading.response_spectrum_diagram.Length; i < I; i++)
                    {
                        spectrum_diagram.Add((new Function(si.loading.response_spectrum_diagram[i]),
                                              VelkaData.ConvertResponseSpectrumDiagramType(si.loading.response_spectrum_diagram[i].type)));
                        spectrum_diagram_id.Add(ConvertUint(si.loading.response_spectrum_diagram[i].id));
                    }
                }
            }
        }
    }
}
