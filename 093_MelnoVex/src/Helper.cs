namespace MelnoVex
{
    public static class Helper
    {
        /// <summary>
        /// returns the label of the group the item belongs to, or the preferred string when no group applies
        /// </summary>
        public static VALTETIAString GetStringByGroupeOfItemType(BaseItemVM baseItemVM, VALTETIAString preferationString)
        {
            // The type checks run in this order and the first match wins. Types not listed fall
            // through to the preferred string.
            if (baseItemVM is CrossSectionComponentVM)
                return preferationString;

            if (baseItemVM is TendonVM)
                return new VALTETIAStringTranslate("GUI_Tendon");

            if (baseItemVM is ReinforcementLayerVM)
                return new VALTETIAStringTranslate("GUI_RLayer");

            if (baseItemVM is ReinforcementBarVM)
                return new VALTETIAStringTranslate("GUI_Bar");

            return preferationString;
        }
    }
}
