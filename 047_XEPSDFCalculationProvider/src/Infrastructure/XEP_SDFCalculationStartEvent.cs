/*
 * Prism event that the calculation worker publishes, with a bare object payload, when a
 * calculation starts.
 */
using Microsoft.Practices.Prism.Events;

namespace XEP_SDFCalculationProvider.Infrastructure
    {
    public class XEP_SDFCalculationStartEvent : CompositePresentationEvent<object>
        {
        }
    }
