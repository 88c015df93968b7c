/*
 * Plain data holder that a caller fills before handing it to IXEP_CheckSelector.Add. The
 * constructor starts Name and ResultID as empty strings and Check as eResponse, so an untouched
 * instance describes a response check with no name.
 */
namespace XEP_CheckSelector.Concrete.Selector
{
    using XEP_CheckSelector.Abstract.Selector;

    using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

    public class XEP_CheckSelectionItemData : IXEP_CheckSelectionItemData
    {
        public XEP_CheckSelectionItemData()
        {
            Name = string.Empty;
            ResultID = string.Empty;
            Check = XEP_eSdfCheck.eResponse;
        }

        public string Name { get; set; }

        public string ResultID { get; set; }

        public XEP_eSdfCheck Check { get; set; }

        public object Clone()
        {
            var result = new XEP_CheckSelectionItem();
            result.Name = Name.Clone() as string;
            result.ResultID = ResultID.Clone() as string;
            return result;
        }
    }
}
