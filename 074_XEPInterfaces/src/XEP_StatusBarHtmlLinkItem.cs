/*
 * Text status entry that also carries an ICommand.
 */
using System;
using System.Windows.Input;

namespace XEP_Interfaces
{
    public class XEP_StatusBarHtmlLinkItem : XEP_StatusBarTextItem
    {
        /// <summary>
        /// Only the getter is overridden. Assigning Type still uses the base setter, but reads
        /// always return eHtmlLink.
        /// </summary>
        public override XEP_StatusBarBasicItemType Type
        {
            get
            {
                return XEP_StatusBarBasicItemType.eHtmlLink;
            }
        }
        
        public ICommand HtmlCommand { get; set; }
    }
}
