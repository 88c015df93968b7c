/*
 * Declares two operations on a single add-data repository item: ModifyEmd and RepairIsSelected.
 */
using GalnoNo.Abstract.Repository;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_CheckEngineEmdModifier
    {
        void ModifyEmd(IXEP_RepoAddDataItem item);

        void RepairIsSelected(IXEP_RepoAddDataItem addData);
    }
}
