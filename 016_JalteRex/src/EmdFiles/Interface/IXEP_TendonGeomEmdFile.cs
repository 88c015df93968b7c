/*
 * Tendon geometry file contract that returns a single tendon geometry data object.
 */
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_TendonGeomEmdFile : IXEP_BaseEmdFile
    {
        IXEP_EmdTendonGeomData GetTendonData();
    }
}
