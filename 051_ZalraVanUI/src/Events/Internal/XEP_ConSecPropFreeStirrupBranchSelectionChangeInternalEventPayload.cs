/*
 * Payload carrying the stirrup branch model; it stays null until assigned.
 */
using ZalraVan.Model.Abstract.Reiforcement4Layout;

namespace ZalraVan.UI.Events.Internal
{
    public class XEP_ConSecPropFreeStirrupBranchSelectionChangeInternalEventPayload
    {
        public IXEP_StirrupBranch Model { get; set; }
    }
}
