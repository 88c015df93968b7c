/*
 * Contract for a component that prepares checks for automatic selection and returns whether it
 * succeeded.
 */
namespace XEP_SectionCheckInterfaces.CheckPreparation
{
    public interface IXEP_CheckPreparator
    {
        bool PrepareChecks4AutoSelection();
    }
}
