/*
 * Payload for XEP_StartRecalculationEvent: three flags, all false after construction, that a
 * publisher sets to tell subscribers what to do.
 */
namespace XEP_SectionCheckInterfaces.Events.AutoRefresh
{
    public class XEP_StartRecalculationEventPayLoad
    {
        public XEP_StartRecalculationEventPayLoad()
        {
            Recalculate = false;
            IsModelChanged = false;
            DisableSave = false;
        }

        public bool Recalculate { get; set; }

        public bool IsModelChanged { get; set; }

        public bool DisableSave { get; set; }
    }
}
