/*
 * Default selection item. The constructor sets every string to empty, both flags to false, the
 * category to eUlsCheck and the check to eResponse, which is the same pair Convert yields for
 * eResponse, so a new item starts consistent and with non-null strings.
 */
using XEP_CheckSelector.Abstract.Selector;
using XEP_CheckSelector.Infrastructure.Enums;

namespace XEP_CheckSelector.Concrete.Selector
{
    using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

    public class XEP_CheckSelectionItem : IXEP_CheckSelectionItem
    {
        public XEP_CheckSelectionItem()
        {
            UserName = string.Empty;
            Name = string.Empty;
            ResultID = string.Empty;
            Calculated = false;
            Enabled = false;
            CheckType = XEP_eSdfCheckType.eUlsCheck;
            Check = XEP_eSdfCheck.eResponse;
        }

        public string UserName { get; set; }

        public string Name { get; set; }

        public string ResultID { get; set; }

        public bool Calculated { get; set; }

        public bool Enabled { get; set; }

        public XEP_eSdfCheckType CheckType { get; set; }

        public XEP_eSdfCheck Check { get; set; }

        /// <summary>
        /// Copies all seven properties into a new instance. String Clone returns the same
        /// reference, which is fine because strings are immutable, but a property set to null
        /// throws NullReferenceException here.
        /// </summary>
        public object Clone()
        {
            var result = new XEP_CheckSelectionItem();
            result.Name = Name.Clone() as string;
            result.ResultID = ResultID.Clone() as string;
            result.UserName = UserName.Clone() as string;
            result.Calculated = Calculated;
            result.Enabled = Enabled;
            result.CheckType = CheckType;
            result.Check = Check;
            return result;
        }
    }
}
