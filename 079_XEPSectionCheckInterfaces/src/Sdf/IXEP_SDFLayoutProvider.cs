using System.Collections.Generic;

namespace XEP_SectionCheckInterfaces.Sdf
{
    /// <summary>
    /// Reads the layouts stored in a clc file.
    /// </summary>
    public interface IXEP_SDFLayoutProvider
    {
        // Gets all layouts in clc file
        List<IXEP_SDFLayoutInfo> GetClcLayouts(string clcPath);
    }
}
