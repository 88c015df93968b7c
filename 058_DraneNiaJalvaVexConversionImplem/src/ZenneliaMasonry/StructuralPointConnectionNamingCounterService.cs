/*
 * Keeps node names unique by counting on from the highest trailing number among the model's
 * structural point connections. LoadStructuralPointConnectionNamingCounter scans the nodes and
 * returns a NamingCounter. GetName makes an "N"-prefixed name from that counter's GetIncrement
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    internal sealed class StructuralPointConnectionNamingCounterService : IStructuralPointConnectionNamingCounterService
    {
        /// <summary>
        /// Captures the run of digits at the very end of a name, so "N12" gives 12 and "N12a" gives
        /// no match.
        /// </summary>
        private readonly Regex regex = new Regex("(\\d+)$", RegexOptions.Compiled);

        private int GetCounterOf(string analysisObjectName)
        {
            var match = regex.Match(analysisObjectName);
            if (match.Captures.Count <= 0)
            {
                // A name with no trailing digits counts as 0, so it never raises the counter.
                return 0;
            }

            return int.Parse(match.Captures[0].Value);
        }

        public string GetName(NamingCounter namingCounter)
        {
            return $"N{namingCounter.GetIncrement()}";
        }

        public NamingCounter LoadStructuralPointConnectionNamingCounter(IReadOnlyCollection<IAnalysisObject> model)
        {
            // The counter starts at 1, so a model with no numbered nodes still gives a
            // NamingCounter of 1. Nodes named "N3", "N12" and "X" give 12.
            var counter = 1;
            foreach (var node in model.OfType<StructuralPointConnection>())
            {
                var currentCounter = GetCounterOf(node.Name);
                counter = System.Math.Max(currentCounter, counter);
            }

            return new NamingCounter(counter);
        }
    }
}
