/*
 * Table kinds are distinct bits, so they can be combined into one value.
 */
namespace MelnoVex
{
    public enum TableType
    {
        None,
        TableResults = 1,
        TableExplanations = 2,
        TableNotes = 4,

        /// <summary>
        /// The sum is 1 + 2 + 4 = 7, which sets all three bits.
        /// </summary>
        TableResultsExplanationsNotes = TableResults + TableExplanations + TableNotes,
    }
}
