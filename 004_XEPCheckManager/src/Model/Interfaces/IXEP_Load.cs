/*
 * Read-only view of a load combination's ID, type, limit state, key and combination type;
 * CreateFrom is the interface's only mutator.
 */
using JalteRex.EmdData.Interface;

namespace XEP_CheckManager.Model.Interfaces
{
    public interface IXEP_Load
    {
        void CreateFrom(IXEP_EmdLoadCombiData load);

        int ID { get; }

        int Type { get; }

        int LimitState { get; }

        string CombiKey { get; }

        int CombiType { get; }
    }
}
