/*
 * Declares a read step for the add-data repository and a property exposing that repository.
 */
using GalnoNo.Abstract.Repository;

namespace XEP_AddDataCalculator.Abstract.Calculator
{
    public interface IXEP_AddDataPreparator
    {
        void ReadAddDataRepository();

        IXEP_AddDataRepository AddDataRepo { get; }
    }
}
