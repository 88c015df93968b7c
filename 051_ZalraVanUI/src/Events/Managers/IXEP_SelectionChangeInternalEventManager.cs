/*
 * Contract for a service that publishes selection events. Two properties expose the resolved Prism
 * events, and each Publish method builds a payload for one of them that names the target view. The
 * point, stirrup, layer and layout methods take an index, which the implementation stores on the
 * matching selection model.
 */
using Microsoft.Practices.Prism.Events;
using ZalraVan.UI.Events.Internal;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using XEP_Prism.Interfaces;

namespace ZalraVan.UI.Events.Managers
{
    /// <summary>
    /// provider makes calls to selection within events
    /// which can be invoked by user actions on views
    /// </summary>
    public interface IXEP_SelectionChangeInternalEventManager
    {
        XEP_ConSecPropClearSelectionInTablesInternalEvent ClearSelectionInTables { get; }

        XEP_ConSecPropSelection4DrawChangeInternalEvent Selection4DrawChange { get; }

        /// <summary>
        /// Views named here are listed in the payload as exempt from clearing.
        /// </summary>
        void PublishClearSelectionInTables(params string[] notClearedViews);

        void PublishEmptySelection4Draw(string viewName);

        void PublishPointSelection(string viewName, int index, string nameID, double posY, double posZ, double diam);

        void PublishStirrupSelection(string viewName, int index, IXEP_FreeStirrupProperties stirrup);

        void PublishBarLayerSelection(string viewName, int index);

        void PublishStirrupLayoutSelection(string viewName, int index);
    }
}
