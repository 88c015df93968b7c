/*
 * Prism aggregator event passing a Guid payload to subscribers when published.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace XEP_PM_Events
{
    public class SelectNewProjectTypeEvent : CompositePresentationEvent<Guid>
    {
        public SelectNewProjectTypeEvent()
        {
        }
    }
}
