using ZalraVan.Model.Infrastructure;

namespace ZalraVan.UI.Events.Internal
{
    /// <summary>
    /// Both focus flags start false and the cover type starts as Mechanical.
    /// </summary>
    public class XEP_ConSecPropTextBoxCoverFocusChangeInternalEventPayload
    {
        public XEP_ConSecPropTextBoxCoverFocusChangeInternalEventPayload()
        {
            IsGotFocus = false;
            IsLostFocus = false;
            CoverValueType = XEP_eCoverValueType.eMechanical;
        }
        /// <summary>
        /// true if cover has got focus
        /// </summary>
        public bool IsGotFocus { get; set; }
        /// <summary>
        /// true if focus is lost
        /// </summary>
        public bool IsLostFocus { get; set; }
        /// <summary>
        /// The type is nullable, so a publisher can set it to null to report no cover type even
        /// though the default is Mechanical.
        /// </summary>
        public  XEP_eCoverValueType? CoverValueType { get; set; }
    }
}
