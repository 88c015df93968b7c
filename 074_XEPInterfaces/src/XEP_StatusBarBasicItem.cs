/*
 * Base status bar entry whose virtual Type lets subclasses report their kind. A plain instance
 * keeps whatever is set, defaulting to eSeparator.
 */
using System;

namespace XEP_Interfaces
{
    public enum XEP_StatusBarBasicItemType
    {
        eSeparator, 
        eText, 
        eHtmlLink
    }

    public class XEP_StatusBarBasicItem
    {
        public virtual XEP_StatusBarBasicItemType Type { get; set; }

        public virtual bool RightAlignment { get; set; }
    }    
}
