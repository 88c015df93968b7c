/*
 * Text status entry with content, info and colour strings.
 */
using System;

namespace XEP_Interfaces
{
    public class XEP_StatusBarTextItem : XEP_StatusBarBasicItem
    {
        /// <summary>
        /// Only the getter is overridden. Assigning Type writes the inherited value, but this
        /// getter ignores it and always returns eText.
        /// </summary>
        public override XEP_StatusBarBasicItemType Type
        {
            get 
            {
                return XEP_StatusBarBasicItemType.eText; 
            }
        }
        
        public string Content { get; set; }

        public string Info { get; set; }

        public string Background { get; set; }

        public string Foreground { get; set; }
    }
}
