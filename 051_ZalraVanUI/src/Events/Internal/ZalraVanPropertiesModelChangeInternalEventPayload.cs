using Microsoft.Practices.Prism.Events;

namespace ZalraVan.UI.Events.Internal
{
    /// <summary>
    /// Every flag starts false, so a payload created without setting any of them asks subscribers
    /// to do nothing.
    /// </summary>
    public class ZalraVanPropertiesModelChangeInternalEventPayload
    {
        public ZalraVanPropertiesModelChangeInternalEventPayload()
        {
            this.ReloadAllViews = false;
            this.WriteEmd = false;
            this.RecalculatePositions = false;
            this.Redraw = false;
        }

        public bool Redraw { get; set; }

        /// <summary>
        /// this is representation of functionality needed f.e. when discretization method is changed
        /// </summary>
        public bool ReloadAllViews { get; set; }

        /// <summary>
        /// whether we really need to change model in structural frameworl
        /// </summary>
        public bool WriteEmd { get; set; }

        /// <summary>
        /// whether now concrete section creation is finished so that we can calculate positions of points in concrete sections - however everytude we needed for example
        /// </summary>
        public bool RecalculatePositions { get; set; }

        /// <summary>
        /// when we calculate positions sometimes we must clear results stored earlier
        /// typical events when this method always returns true
        /// 1)new section creation (f.e. known specific section method or general shape method are new to multi placeholders projects)
        /// 2) some reinforcement change
        /// </summary>
        /// <returns></returns>
        public bool ClearResults()
        {
            // Any model write or position recalculation means stored results are out of date; a
            // payload with only Redraw or ReloadAllViews set keeps them.
            return WriteEmd || RecalculatePositions;
        }
    }
}
