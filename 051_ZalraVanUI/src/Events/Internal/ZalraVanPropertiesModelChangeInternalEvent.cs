using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    /// <summary>
    /// (usually) used to propagate eg. discretisation method change to model views and models.
    /// </summary>
    public class ZalraVanPropertiesModelChangeInternalEvent : CompositePresentationEvent<ZalraVanPropertiesModelChangeInternalEventPayload>
    {
        #region Methods
        /// <summary>
        /// All four flags are set, so every handler does its full work: reload, recalculate, write
        /// and redraw.
        /// </summary>
        public void PublishDoAll()
        {
            this.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload() {ReloadAllViews = true, RecalculatePositions = true, WriteEmd = true,Redraw = true });
        }
        #endregion
    }
}
