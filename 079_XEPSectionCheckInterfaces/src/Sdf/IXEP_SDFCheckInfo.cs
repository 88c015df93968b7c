/*
 * Describes one check: its ID, clc file path, names, and a dictionary of layouts keyed by int with
 * one active layout. GetLayoutId4Name and GetName4ActiveLayout translate between layout names and
 * IDs.
 */
using System.Collections.Generic;

namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_SDFCheckInfo
    {
        int GetLayoutId4Name(string name);

        string GetName4ActiveLayout();

        // ClcID
        int ID { get; }

        string CheckValueVariableName { get; }

        string ClcFilePath { get; }

        string CheckName { get; }

        int ActiveLayout { get; set; }
        Dictionary<int, IXEP_SDFLayoutInfo> Layouts { get; set; }
    }
}
