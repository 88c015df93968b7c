/*
 * Supplies file dialog filter strings for SAF spreadsheets and for all files. SafFileGeneralUser
 * joins both with "|", which gives a two-entry filter with SAF files listed first.
 */
using DraneNia.SafExchange.Core.Implementation.Application;

namespace DraneNia.SafExchange.Core.Implementation.Infrastructure
{
    internal sealed class SafExchangeConstants : ISafExchangeConstants
    {
        public string SafFileFilter { get; } = "SAF files (*.xls, *.xlsx, *.xlsm)|*.xls;*.xlsx;*.xlsm";
        public string AllFilesFilter { get; } = "All files (*.*)|*.*";

        public string SafFileGeneralUser()
        {
            return SafFileFilter + "|" + AllFilesFilter;
        }
    }
}
