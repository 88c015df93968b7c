/*
 * Empty payload the communicator raises after handling the export-finished message.
 */
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.ApplicationShared.Implementation.Events
{
    public class TortetraModelExportFinishedPayload : ApplicationPayload
    {
    }
}
