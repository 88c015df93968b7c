/*
 * Names the user message that the communicator maps to the export-start pipe message.
 */
namespace DraneNia.Kernel.ApplicationShared.Implementation.Communicator
{
    public class SafExchangeApplicationMessages
    {
        public const string SafExport = "SafExport";
    }
}
