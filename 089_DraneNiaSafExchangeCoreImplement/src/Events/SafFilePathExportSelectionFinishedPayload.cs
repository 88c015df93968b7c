/*
 * Event payload that holds the user's export file selection as a settable string.
 */
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.SafExchange.Core.Implementation.Events
{
    public class SafFilePathExportSelectionFinishedPayload : ApplicationPayload
    {
        public string UserFileSelection { get; set; } = "...";
    }
}
