/*
 * Eurocode variant of the internal stress limitation table. It maps each EC check type to a
 * translated material label and an untranslated clause reference. Lines that are not
 * StressLimitationResultsLineECVM get null from the material hook, so the base loop skips them.
 * When the no-tendons flag is set, the e7_2_5_k5 check is also dropped.
 */
using System;
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class StressLimitationInternalResultsECTable : StressLimitationInternalResultsBaseTable
{
    public StressLimitationInternalResultsECTable(DocumentSettings documentSettings, Variables variables, string tableId,
      List<StressLimitationResultsLineVM> resultTable, bool noncSLSCheckStressLimitationNoTendons, VALTETIAString title = null) : base(
      documentSettings, variables, tableId, resultTable, noncSLSCheckStressLimitationNoTendons, title)
    {
    }

    protected override VALTETIAString GetComponentMaterialName(StressLimitationResultsLineVM resultTableLine,
      bool noncSLSCheckStressLimitationNoTendons)
    {
      // Any other line type falls through to the final return null, which makes the base loop skip
      // it.
      var resultTableLineEC = resultTableLine as StressLimitationResultsLineECVM;
      if (resultTableLineEC != null)
      {
        // This test runs before the switch because e7_2_5_k5 otherwise maps to the tendon label;
        // with the flag set, the line yields no row.
        if (resultTableLineEC.CheckType == EStressLimitCheckTypeEC.e7_2_5_k5 && noncSLSCheckStressLimitationNoTendons)
        {
          return null;
        }

        switch (resultTableLineEC.CheckType)
        {
          case EStressLimitCheckTypeEC.e7_2_2_k1:
          case EStressLimitCheckTypeEC.e7_2_3_k2:
          case EStressLimitCheckTypeEC.e5_10_2_2:
            return new VALTETIAStringTranslate("GUI_ConcreteMaterial");
          case EStressLimitCheckTypeEC.e7_2_5_k3:
          case EStressLimitCheckTypeEC.e7_2_5_k4:
            return new VALTETIAStringTranslate("GUI_Reinforcement");
          case EStressLimitCheckTypeEC.e7_2_5_k5:
          case EStressLimitCheckTypeEC.e5_10_2_1:
            return new VALTETIAStringTranslate("GUI_TendonMaterial");
          // A check type without a case here throws, so a new enum member needs a case before
          // lines of that type can be printed.
          default:
            throw new NotImplementedException();
        }
      }


      return null;
    }

    protected override VALTETIAString GetArticle(StressLimitationResultsLineVM resultTableLine)
    {
      var resultTableLineEC = resultTableLine as StressLimitationResultsLineECVM;
      if (resultTableLineEC != null)
      {
        // Clause strings are wrapped as non-translating so they print verbatim. The k3, k4 and k5
        // checks share one clause reference, so their rows differ only in the material label.
        switch (resultTableLineEC.CheckType)
        {
          case EStressLimitCheckTypeEC.e7_2_2_k1:
            return new VALTETIAStringDoesNotTranslate("1-1: 7.2 (2)");
          case EStressLimitCheckTypeEC.e7_2_3_k2:
            return new VALTETIAStringDoesNotTranslate("1-1: 7.2 (3)");
          case EStressLimitCheckTypeEC.e5_10_2_2:
            return new VALTETIAStringDoesNotTranslate("1-1: 5.10.2.2");
          case EStressLimitCheckTypeEC.e7_2_5_k3:
          case EStressLimitCheckTypeEC.e7_2_5_k4:
          case EStressLimitCheckTypeEC.e7_2_5_k5:
            return new VALTETIAStringDoesNotTranslate("1-1: 7.2 (5)");
          case EStressLimitCheckTypeEC.e5_10_2_1:
            return new VALTETIAStringDoesNotTranslate("1-1: 5.10.2.1");
          case EStressLimitCheckTypeEC.e7_2_106_DIN:
            return new VALTETIAStringDoesNotTranslate("DIN 1-1: 7.2 (6)");
          default:
            throw new NotImplementedException();
        }
      }

      return null;
    }
  }
