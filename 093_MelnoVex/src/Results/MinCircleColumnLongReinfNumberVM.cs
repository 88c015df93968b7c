using MelnoVex.Document;

namespace MelnoVex.Results
{
    /// <summary>
    /// Check of the minimum number of longitudinal bars in a circular column. Only the bar counts
    /// and the check value carry meaning.
    /// </summary>
    public class MinCircleColumnLongReinfNumberVM : OneDetailingRulesLineVM
    {
        /// <summary>
        /// Value and limit are passed as 0 and the item is a new DetailingItemVM(0), so displays
        /// must read NumberOfBars and MinNumberOfBars instead of the base values.
        /// </summary>
        public MinCircleColumnLongReinfNumberVM(int numberOfBars, int minNumberOfBars, double checkValue)
            : base (0, 0, checkValue, EDetailingRuleCheckType.eMinColumnBarNumber, new DetailingItemVM(0))
        {
            NumberOfBars = numberOfBars;
            MinNumberOfBars = minNumberOfBars;
        }

        /// <summary>
        /// Number of bars for circle column section
        /// </summary>
        public int NumberOfBars { get; set; }

        /// <summary>
        /// Min number of bars for circle column section
        /// </summary>
        public int MinNumberOfBars { get; set; }
    }
}
