/*
 * Prism event carrying which calculation and combination a check change concerns; the payload
 * starts with -1 for every id and UseCombiID false until a publisher sets values.
 */
namespace XEP_SectionCheckServices.Events
{
    #region using
    using Microsoft.Practices.Prism.Events;
    #endregion

    public class XEP_CheckManagerEventChangeCheck4Combinations : CompositePresentationEvent<XEP_CheckManagerEventChangeCheck4CombinationsPayLoad>
    {
    }

    public class XEP_CheckManagerEventChangeCheck4CombinationsPayLoad
    {
        public XEP_CheckManagerEventChangeCheck4CombinationsPayLoad()
        {
            ClcID = -1;
            CombiID =-1;
            UseCombiID = false;
            ClcID4Owner = -1;
        }

        public int ClcID { get; set; }
        public int ClcID4Owner { get; set; }
        public int CombiID { get; set; }
        public bool UseCombiID { get; set; }
    }
}
