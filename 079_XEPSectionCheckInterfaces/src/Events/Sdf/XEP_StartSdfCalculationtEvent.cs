using Microsoft.Practices.Prism.Events;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Event should be plussed, when Sdf calculation should start. 
    /// For paylod is passed object which describe, what calculation should compute.
    /// </summary>
    public class XEP_StartSdfCalculationtEvent : CompositePresentationEvent<IXEP_SDFCalculationContext>
    {
    }
}
