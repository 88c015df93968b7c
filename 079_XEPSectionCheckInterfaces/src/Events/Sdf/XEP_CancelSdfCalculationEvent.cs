using System;
using Microsoft.Practices.Prism.Events;


namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Event should be plussed, when Sdf calculation should be cancled.
    /// </summary>
    public class XEP_CancelSdfCalculationEvent : CompositePresentationEvent<Object>
    {
    }
}
