/*
 * Extends the item data with a display name, calculated and enabled flags and a check category,
 * and can be cloned.
 */
using System;

using XEP_CheckSelector.Infrastructure.Enums;

namespace XEP_CheckSelector.Abstract.Selector
{
    public interface IXEP_CheckSelectionItem : IXEP_CheckSelectionItemData, ICloneable
    {
        string UserName { get; set; }

        bool Calculated { get; set; }

        bool Enabled { get; set; }

        XEP_eSdfCheckType CheckType { get; set; }        
    }
}
