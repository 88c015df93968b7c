/*
 * Reads input for a single add-data repository item.
 */
using GalnoNo.Abstract.Repository;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_CheckEngineInputReader
    {
        void ReadInput(IXEP_RepoAddDataItem item);
    }
}
