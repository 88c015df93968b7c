/*
 * Declares internal naming support for structural point connections: one method builds a
 * NamingCounter from a read-only collection of analysis objects, and the other produces a name
 * string from such a counter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="StructuralPointConnectionNamingCounterService"/>.
    /// </summary>
    internal interface IStructuralPointConnectionNamingCounterService
    {
        string GetName(NamingCounter namingCounter);
        NamingCounter LoadStructuralPointConnectionNamingCounter(IReadOnlyCollection<IAnalysisObject> model);
    }
}
