/*
 * Contract for selection operations, events, reading and setting selected objects by guid list,
 * and IFC export, each reporting success as a bool.
 */
using System.Collections;

namespace TalvoMex.Interface
{
    internal interface INordevanSelection
    {
        bool SetSelectionEvent(object objectWhereIsEvent, string eventName);
        bool SelectObject(ArrayList guids, bool clearSelection);
        bool GetCurrentSelObjects(ref ArrayList guids, ref string projectPath);
        bool ExportSelectionToIfc(string ifcFilePath);
    }
}
