/*
 * One combination's result, with read-only identity, load, force and check list, and a settable
 * computed value and flags. Extreme searches its check results, and CreateFrom fills it from a
 * pair of force and load records.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace XEP_CheckManager.Model.Interfaces
{
    public interface IXEP_OneCombiResult
    {
        List<IXEP_OneCheckResult> Items { get; }

        IXEP_Load Load { get; }

        IXEP_Force Force { get; }

        string CombiName { get; }

        int CombiId { get; }

        bool IsCalculated { get; set; }

        bool IsExtreme { get; set; }

        double CheckValue { get; set; }

        IXEP_OneCheckResult Extreme();

        void CreateFrom(IXEP_EmdInternalForcesData force, IXEP_EmdLoadCombiData load);
    }
}
