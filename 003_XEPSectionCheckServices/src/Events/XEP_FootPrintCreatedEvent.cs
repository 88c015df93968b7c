/*
 * Prism event announcing a created footprint; its payload carries only a document name, which is
 * empty rather than null unless the publisher sets one.
 */
namespace XEP_SectionCheckServices.Events
{
    using Microsoft.Practices.Prism.Events;

    public class XEP_FootPrintCreatedEvent : CompositePresentationEvent<XEP_FootPrintCreatedEventPayLoad>
    {
    }
    
    public class XEP_FootPrintCreatedEventPayLoad
    {
        #region Constructors

        public XEP_FootPrintCreatedEventPayLoad()
        {
            DocumentName = string.Empty;
        }

        #endregion

        #region Properties

        public string DocumentName { get; set; }

        #endregion
    }
}
