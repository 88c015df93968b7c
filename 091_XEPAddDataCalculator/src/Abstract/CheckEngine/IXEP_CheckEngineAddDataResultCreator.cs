/*
 * Builds one add-data result from one add-data repository item.
 */
using GalnoNo.Abstract.Repository;
using GalnoNo.Abstract.Results;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_CheckEngineAddDataResultCreator
    {
        IXEP_AddDataResult CreateAddDataResult(IXEP_RepoAddDataItem addData);
    }
}
