/*
 * Copies the params array of view names into a new list at construction, so the published list
 * does not share the caller's array.
 */
using System.Collections.Generic;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropClearSelectionInTablesInternalEventPayload
    {
        public XEP_ConSecPropClearSelectionInTablesInternalEventPayload(params string[] notClearedViews)
        {
            NotClearedViews = new List<string>();
            // With no arguments the list is empty, not null; duplicate names are kept.
            foreach (var nv in notClearedViews)
            {
                NotClearedViews.Add(nv);
            }
        }

        public IList<string> NotClearedViews { get; private set; }
    }
}
