/*
 * Returns a new flow document creator behind its interface, for callers inside this assembly.
 */
using SyteNia.Implementation;
using SyteNia.Interfaces;

namespace SyteNia.Infrastructure
{
    public static class SyteNiaFactory
    {
        internal static IXEP_FlowDocumentCreator CreateFlowDocumentCreator()
        {
            return new OBVOLOR_FlowDocumentCreator();
        }
    }
}
